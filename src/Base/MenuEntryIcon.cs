/*
 * A menu entry drawn as a single texture, with a halo texture drawn behind it while the entry is
 * selected. Both are centred on the icon's middle, so the pulse scale grows them about that point.
 * IsScaledDrawing chooses between the batch's ScaledDraw and plain Draw, and the same flag decides
 * whether the hit rectangle is scaled by the resolution ratios. Size reports use the raw texture
 * dimensions.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class MenuEntryIcon : MenuEntry
    {
        public MenuEntryIcon(Texture2D a_iconTex, Texture2D a_selectionHalo)
        {
            m_iconTex = a_iconTex;
            m_selectionHalo = a_selectionHalo;
        }
        private Texture2D m_iconTex;
        public Texture2D IconTex
        {
            get { return m_iconTex; }
            set { m_iconTex = value; }
        }
        private Texture2D m_selectionHalo;

        /// <summary>
        /// Scales position and texture size separately on each axis: Position (100,50), a 64x64
        /// icon and ratios of 1.5 and 2 give (150,100,96,128). Without scaled drawing both ratios
        /// are forced to 1, so the rectangle is the unscaled icon area.
        /// </summary>
        public override Rectangle GetMenuEntryHitBounds(ScreenManager screenManager)
        {
            float widthRatio = Helper.GetWidthResolutionRatio(screenManager.GraphicsDevice.Viewport);
            float heightRatio = Helper.GetHeightResolutionRatio(screenManager.GraphicsDevice.Viewport);
            if (!IsScaledDrawing)
            {
                widthRatio = 1.0f;
                heightRatio = 1.0f;
            }
            return new Rectangle( (int)(this.Position.X*widthRatio), (int)(this.Position.Y*heightRatio), (int)(m_iconTex.Width*widthRatio), (int)(m_iconTex.Height*heightRatio));
        }

        public override void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            base.Draw(screen, isSelected, gameTime);
            // The pulse grows the icon by Pulsate × 0.05, weighted by SelectionFade; with Pulsate
            // and SelectionFade both at 1 the scale is 1.05.
            float scale = 1.0f + Pulsate * 0.05f * SelectionFade;
            //ignore selection fade if pulsing
            if (this.IsPulsing == true)
            {
                scale = 1.0f + Pulsate * 0.05f;
            }

            // Modify the alpha to fade the icon out during transitions.
            Color color = new Color((int)screen.TransitionAlpha, (int)screen.TransitionAlpha,(int)screen.TransitionAlpha, (int)screen.TransitionAlpha);

            // Draw icon.
            ScreenManager screenManager = screen.ScreenManager;
            SmartSpriteBatch spriteBatch = screenManager.SpriteBatch;
            // Drawing at Position + iconOrigin with the origin at the texture centre keeps
            // Position as the icon's top-left corner, while the scale expands the sprite around
            // its middle.
            Vector2 iconOrigin = new Vector2(m_iconTex.Width * 0.5f, m_iconTex.Height * 0.5f);
            if (isSelected)
            {
                // The halo uses its own centre as origin, so a halo of any size is centred on the
                // icon. It is given layer depth 1.0, against the icon's 0.0.
                Vector2 haloOrigin = new Vector2(m_selectionHalo.Width * 0.5f, m_selectionHalo.Height * 0.5f);
                if (IsScaledDrawing)
                {
                    spriteBatch.ScaledDraw(m_selectionHalo, (Position+iconOrigin), null, color, 0.0f, haloOrigin, new Vector2(scale, scale), SpriteEffects.None, 1.0f );
                }
                else
                {
                    spriteBatch.Draw(m_selectionHalo, (Position + iconOrigin), null, color, 0.0f, haloOrigin, new Vector2(scale, scale), SpriteEffects.None, 1.0f);
                }
            }

            if (IsScaledDrawing)
            {
                spriteBatch.ScaledDraw(m_iconTex, (Position + iconOrigin), null, color, 0.0f, iconOrigin, new Vector2(scale, scale), SpriteEffects.None, 0.0f);
            }
            else
            {
                spriteBatch.Draw(m_iconTex, (Position + iconOrigin), null, color, 0.0f, iconOrigin, new Vector2(scale, scale), SpriteEffects.None, 0.0f);
            }
           
        }

        /// <summary>
        /// Reports the unscaled texture height and ignores the pulse scale and the resolution
        /// ratios.
        /// </summary>
        public override int GetHeight(ScreenManager a_screenManager)
        {
            return m_iconTex.Height;
        }
        public override int GetWidth(ScreenManager a_screenManager)
        {
            return m_iconTex.Width;
        }
    }
}
