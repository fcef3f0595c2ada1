/*
 * Adds a text label to an icon menu entry and draws it after the icon, so the label sits on top.
 * The label either follows the entry at an offset from its Position or stays at a fixed screen
 * point. It can also be limited to the selected state, and its colour is the entry's Color faded
 * by the screen transition.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;


namespace Base
{
    public class MenuEntryIconWithText : MenuEntryIcon
    {
        public MenuEntryIconWithText(Texture2D a_iconTex, Texture2D a_selectionHalo, string a_iconText, SpriteFont a_entryFont, Vector2 a_textPosition)
            : base(a_iconTex, a_selectionHalo)
        {
            m_iconText = a_iconText;
            m_entryFont = a_entryFont;
            m_textPosition = a_textPosition;
        }
        private string m_iconText;
        public string IconText
        {
            get { return m_iconText; }
            set { m_iconText = value; }
        }

        private SpriteFont m_entryFont;
        private Vector2 m_textPosition;

        private float m_fontScale = 1.0f;
        public float FontScale
        {
            get { return m_fontScale; }
            set { m_fontScale = value; }
        }

        /// <summary>
        /// When set, the label is drawn only while the entry is selected; the icon itself is drawn
        /// regardless.
        /// </summary>
        private bool m_drawText_onlyIfSelected;
        public bool TextOnlyIfSelected
        {
            get { return m_drawText_onlyIfSelected; }
            set { m_drawText_onlyIfSelected = value; }
        }
        /// <summary>
        /// Draw checks only OffestFromIcon and TopLeft, so any other value draws no text.
        /// </summary>
        public EntryTextPositionType TextPositionType = EntryTextPositionType.OffestFromIcon;

        /// <summary>
        /// The icon is drawn first through the base. Each text RGB channel is then multiplied by
        /// TransitionAlpha/255 and alpha is set to TransitionAlpha, so a channel of 200 at a
        /// TransitionAlpha of 128 becomes 100.
        /// </summary>
        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            base.Draw(screen, isSelected, gameTime);

            // Modify the alpha to fade text out during transitions.
            Color color = new Color((int)(this.Color.R * (screen.TransitionAlpha / 255f)), (int)(this.Color.G * (screen.TransitionAlpha / 255f)), (int)(this.Color.B * (screen.TransitionAlpha / 255f)), (int)screen.TransitionAlpha);

            // Draw text if always or it's selected
            if ((m_drawText_onlyIfSelected == false) || isSelected == true)
            {
                // Draw text.
                ScreenManager screenManager = screen.ScreenManager;
                SmartSpriteBatch spriteBatch = screenManager.SpriteBatch;

                // Center the text vertically in relation to the entry.
                Vector2 origin = new Vector2(0, m_entryFont.LineSpacing * .5f);

                // The origin's y of half the line spacing centres the text vertically on its
                // target point. OffestFromIcon adds m_textPosition to the entry's Position, so the
                // label moves with layout and transition offsets.
                if (TextPositionType == EntryTextPositionType.OffestFromIcon)
                {
                    spriteBatch.ScaledDrawString(m_entryFont, m_iconText, this.Position + m_textPosition, color, 0.0f, origin, m_fontScale, SpriteEffects.None, 0.0f);
                }
                // TopLeft treats m_textPosition as an absolute screen point, so the label stays
                // put while the entry slides.
                if (TextPositionType == EntryTextPositionType.TopLeft)
                {
                    spriteBatch.ScaledDrawString(m_entryFont, m_iconText, this.m_textPosition, color, 0.0f, origin, m_fontScale, SpriteEffects.None, 0.0f);
                }
            }
        }
    }
}
