using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Controls;

namespace TempleDeath
{
    public class HighScorePanel : Control
    {
        public HighScorePanel(GraphicsDevice a_graphicsDevice, ContentManager a_content, SpriteFont a_font, PlayerIndex a_playerIndex, EGamerLevel a_gamerLevel, EDifficultyMenuScreen a_scoreMode, float a_titleHeight)
        {
        }
    }
}
