using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace Controls
{
    /// <summary>
    /// State handed down the control tree while it is drawn. DrawOffset is where the control being
    /// drawn has its top left corner; Control.Draw moves it to each child in turn.
    /// </summary>
    public class DrawContext
    {
        public GraphicsDevice Device;
        public GameTime GameTime;
        public SmartSpriteBatch SpriteBatch;
        public Vector2 DrawOffset;
    }
}
