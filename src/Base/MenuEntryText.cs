/*
 * A menu entry drawn as a line of text at 1.5 times the font size plus a selection pulse. The size
 * reports apply the same 1.5 factor, so layout matches the drawn text, and the hit rectangle
 * extends the text height by the padding above and below.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class MenuEntryText : MenuEntry
    {
        private string m_text;
        public string Text
        {
            get { return m_text; }
            set { m_text = value; }
        }
        public MenuEntryText(string text, SpriteFont a_entryFont, int a_entryPadding)
        {
            m_text = text;
            m_entryFont = a_entryFont;
            m_entryPadding = a_entryPadding;
        }

        private SpriteFont m_entryFont;
        private int m_entryPadding;

        /// <summary>
        /// Example with ratio 1, Position (40,100), padding 5 and a line spacing of 20: the height
        /// is 30, so the rectangle is (40, 95, half the viewport width, 40).
        /// </summary>
        public override Rectangle GetMenuEntryHitBounds(ScreenManager screenManager)
        {
            float ratio = Helper.GetResolutionRatio(screenManager.GraphicsDevice.Viewport);
            return new Rectangle((int)((Position.X) * ratio), (int)((Position.Y - m_entryPadding) * ratio), (int)((screenManager.GraphicsDevice.Viewport.Width * 0.5f)), (int)((GetHeight(screenManager) + m_entryPadding * 2) * ratio));
        }
        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            base.Draw(screen, isSelected, gameTime);

            // With no pulse the text is drawn at 1.5; the pulse adds Pulsate × 0.05 ×
            // SelectionFade on top of that.
            float scale = 1.5f + Pulsate * 0.05f * SelectionFade;

            // Modify the alpha to fade text out during transitions.
            Color color = new Color((int)(this.Color.R * (screen.TransitionAlpha / 255f)), (int)(this.Color.G * (screen.TransitionAlpha / 255f)), (int)(this.Color.B * (screen.TransitionAlpha / 255f)), (int)screen.TransitionAlpha);

            // Draw text.
            ScreenManager screenManager = screen.ScreenManager;
            SmartSpriteBatch spriteBatch = screenManager.SpriteBatch;

            // Center the text vertically in relation to the entry.
            Vector2 origin = new Vector2(0, m_entryFont.LineSpacing * .5f);

            spriteBatch.ScaledDrawString(m_entryFont, m_text, Position, color, 0.0f, origin, scale, SpriteEffects.None, 0.0f);
           
        }


        public override int GetHeight(ScreenManager a_screenManager)
        {
            return (int)(m_entryFont.LineSpacing * 1.5f);
        }
        public override int GetWidth(ScreenManager a_screenManager)
        {
            // Measures the unscaled string and multiplies by 1.5 to match the base draw scale,
            // without the pulse.
            return (int)(m_entryFont.MeasureString(Text).X * 1.5f);
        }
    }
}
