/*
 * Menu background screen that layers two charm particle emitters around a temple image and a
 * flipped dark overlay, all faded by the screen transition. LoadContent must run before Update or
 * Draw because it creates both emitters. Update keeps the emitters animating even when other
 * screens cover this one. Draw stacks the clear colour, back charms, temple, front charms, overlay
 * and version text, in that order.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using PlatformanceBase;
using Base;
using PlatformBaseDataTypes;

namespace TempleDeath
{
    public class TempleDeathBackgroundScreen : BaseBackgroundScreen
    {
        /// <summary>
        /// Draw passes this as both position and origin, so the two cancel and the temple texture's
        /// top-left corner lands at (0,0).
        /// </summary>
        Vector2 ms_halfScreen = new Vector2(640, 360);

        TextureEmitorFX m_emitorCharms0;

        Texture2D m_backGroundDark;

        Texture2D m_charmTex;
        TextureEmitorFX m_emitorCharms;

        public TempleDeathBackgroundScreen()
            : base()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Reuses an existing content manager; otherwise creates one rooted at Content.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");

            backgroundTexture = content.Load<Texture2D>("MenuBackGroundTemple");
            m_backGroundDark = content.Load<Texture2D>("Menu/MenuBackGroundDark");
            m_charmTex = content.Load<Texture2D>("Menu/Charm1b");
            Texture2D charmTex2 = content.Load<Texture2D>("Menu/Charm2");

            m_emitorCharms0 = new TextureEmitorFX(charmTex2
                , 30, Animation.PlayMode.Forever, 
                Animation.Interpolation.Linear, 
                new Vector2(200, 300), new Vector2(1080, 300), new Vector2(200, -300), new Vector2(1080, -300), 
                3000, 6000, true, false, true, 13 );

            m_emitorCharms = new TextureEmitorFX(m_charmTex
               , 50, Animation.PlayMode.Forever,
               Animation.Interpolation.Linear,
               new Vector2(300, 420), new Vector2(980, 420), new Vector2(300, 920), new Vector2(980, 920),
               2000, 4500, true, false, true, 17);
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen, so the base never treats this background as
            // covered.
            base.Update(gameTime, otherScreenHasFocus, false);
            m_emitorCharms0.Update(gameTime);
            m_emitorCharms.Update(gameTime);

        }

        public override void Draw(GameTime gameTime)
        {
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            byte fade = TransitionAlpha;
            Color color = new Color(fade, fade, fade);

            spriteBatch.Begin();
            // The clear colour is scaled by fade/255. For example, TransitionAlpha 128 gives about
            // half of (127,199,194).
            ScreenManager.GraphicsDevice.Clear(
                new Color(127, 199, 194) *
                    (fade / (float)byte.MaxValue));

            m_emitorCharms0.Draw(color, spriteBatch);


            spriteBatch.ScaledDraw(backgroundTexture, Vector2.Zero + ms_halfScreen, null, color, 0f, ms_halfScreen, Vector2.One, SpriteEffects.None, 0f);

            m_emitorCharms.Draw(color, spriteBatch);

            // With the origin at half width and the top edge, the overlay is centred horizontally
            // on x 640 with its top at y 365.
            spriteBatch.ScaledDraw(m_backGroundDark, new Vector2(640, 365), null, color, 0f, new Vector2(m_backGroundDark.Width * .5f, 0), Vector2.One, SpriteEffects.FlipHorizontally, 0f);

            DrawVersionNumber(spriteBatch, Assembly.GetExecutingAssembly(),
                new Vector2(720, 255), new Color(86, 55, 95),
                new Color(45, 27, 57), 0.5f);

            spriteBatch.End();
        }
    }
}
