using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;
using PlatformanceBase;

namespace TempleDeath
{
    /// <summary>
    /// Shows the picture of how the game ended, over the menus it goes back to: the demo-over
    /// picture when the trial ended the game, else the game-over picture of the zone the hero
    /// reached. Select or cancel leaves it.
    /// </summary>
    public class EndingScreen : GameScreen
    {
        public static string[] m_GameOverPictures;
        public static string m_DemoOverPicture;

        protected EGamerLevel m_gamerLevel;
        protected Hero m_hero;
        Texture2D m_picture;

        public EndingScreen(EGamerLevel a_gamerLevel, Hero a_hero)
        {
            m_gamerLevel = a_gamerLevel;
            m_hero = a_hero;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public string PictureName
        {
            get
            {
                if (m_hero.GameStatus == EGameStatus.GameIsPurchaseTrial)
                    return m_DemoOverPicture;
                return m_GameOverPictures[m_hero.Completion.GetValue()];
            }
        }

        public override void LoadContent()
        {
            base.LoadContent();
            m_picture = Content.Load<Texture2D>(PictureName);
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex playerIndex;
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex) || input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            byte fade = TransitionAlpha;

            spriteBatch.Begin();
            spriteBatch.ScaledDraw(m_picture, new Rectangle(0, 0, Helper.DefaultResolutionWidth, Helper.DefaultResolutionHeight), new Color(fade, fade, fade));
            spriteBatch.End();
        }
    }
}
