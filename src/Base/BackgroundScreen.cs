/*
 * Draws a full-viewport background plus two horizontally scrolling layers, all tinted by the
 * screen's transition alpha so they fade together. LoadContent builds the layers, Update advances
 * their scrolling, and Draw renders everything in one batch, back to front.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;


namespace Base
{
    public class BackgroundScreen : BaseBackgroundScreen
    {
        ScrollingBackdrop m_backGround1;
        ScrollingBackdrop m_backGround2;

        Color m_backgroundColor = Color.Black;

        Rectangle m_background = Rectangle.Empty;

        public BackgroundScreen()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Creates a content manager only if none is set yet.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("background");

            Texture2D backGround1Texture1 = content.Load<Texture2D>("mountain1");
            // The same asset is loaded twice, so the first layer tiles one image against itself.
            Texture2D backGround1Texture2 = content.Load<Texture2D>("mountain1");
            // The second layer gets a higher speed (0.2 against 0.15) and a different vertical
            // position (500 against 432).
            m_backGround1 = new ScrollingBackdrop(backGround1Texture1, backGround1Texture2, 0.15f, 432);

            Texture2D backGround2Texture1 = content.Load<Texture2D>("mountain_3");
            Texture2D backGround2Texture2 = content.Load<Texture2D>("orage");

            m_backGround2 = new ScrollingBackdrop(backGround2Texture1, backGround2Texture2, 0.2f, 500);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen, so the base update always treats this screen
            // as uncovered.
            base.Update(gameTime, otherScreenHasFocus, false);

            // Scroll the background
            m_backGround1.Update(gameTime);
            m_backGround2.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            // Get some stuff that we'll need for drawing
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
                      

            // X and Y stay 0 from Rectangle.Empty, so the rectangle covers the whole viewport.
            m_background.Width = viewport.Width;
            m_background.Height = viewport.Height;

            byte fade = TransitionAlpha;

            // Copying alpha into R, G and B gives a grey tint: 0 draws black and 255 draws full
            // color. A stays 255 from Color.Black.
            m_backgroundColor.R = fade;
            m_backgroundColor.G = fade;
            m_backgroundColor.B = fade;

            spriteBatch.Begin();

            // Draw order sets layering: the background first, then the first layer's two tiles,
            // then the second layer's tiles on top.
            spriteBatch.Draw(backgroundTexture, m_background, m_backgroundColor);
            spriteBatch.ScaledDraw(m_backGround1.getSource1, m_backGround1.Position1, m_backgroundColor);
            spriteBatch.ScaledDraw(m_backGround1.getSource2, m_backGround1.Position2, m_backgroundColor);
            spriteBatch.ScaledDraw(m_backGround2.getSource1, m_backGround2.Position1, m_backgroundColor);
            spriteBatch.ScaledDraw(m_backGround2.getSource2, m_backGround2.Position2, m_backgroundColor);

            spriteBatch.End();
        }
    }
}
