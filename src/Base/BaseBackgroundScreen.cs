using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// Base of the screens drawn behind the menus. Subclasses load their own content through the
    /// content field.
    /// </summary>
    public class BaseBackgroundScreen : GameScreen
    {
        protected ContentManager content;
        protected Texture2D backgroundTexture;

        public BaseBackgroundScreen()
        {
            TransitionOnTime = System.TimeSpan.FromSeconds(0.5);
            TransitionOffTime = System.TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Draws the assembly's version with a shadow; the sprite batch must already be begun.
        /// </summary>
        protected void DrawVersionNumber(SmartSpriteBatch a_spriteBatch, Assembly a_assembly, Vector2 a_position, Color a_color, Color a_shadowColor, float a_scale)
        {
            string version = "v" + a_assembly.GetName().Version.ToString();

            a_spriteBatch.ScaledDrawString(ScreenManager.Font, version, a_position + Vector2.One, a_shadowColor, 0f, Vector2.Zero, a_scale, SpriteEffects.None, 0f);
            a_spriteBatch.ScaledDrawString(ScreenManager.Font, version, a_position, a_color, 0f, Vector2.Zero, a_scale, SpriteEffects.None, 0f);
        }
    }
}
