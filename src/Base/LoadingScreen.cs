/*
 * Sits between the screens being closed and the screens being opened. Load tells every current
 * screen to exit and then adds a loading screen. Each Draw checks whether the loading screen has
 * become the only screen. Once it has, the next Update adds the queued screens, removes the
 * loading screen and resets elapsed game time. When loadingIsSlow is set, a message that fades
 * with the transition is drawn as well. Present draws that message once, immediately, outside the
 * normal update and draw cycle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace Base
{
    /// <summary>
    /// The loading screen coordinates transitions between the menu system and the
    /// game itself. Normally one screen will transition off at the same time as
    /// the next screen is transitioning on, but for larger transitions that can
    /// take a longer time to load their data, we want the menu system to be entirely
    /// gone before we start loading the game. This is done as follows:
    /// 
    /// - Tell all the existing screens to transition off.
    /// - Activate a loading screen, which will transition on at the same time.
    /// - The loading screen watches the state of the previous screens.
    /// - When it sees they have finished transitioning off, it activates the real
    ///   next screen, which may take a long time to load its data. The loading
    ///   screen will be the only thing displayed while this load is taking place.
    /// </summary>
    public class LoadingScreen : GameScreen
    {
        #region Fields

        private string m_message1;
        private string m_message2;
        private Vector2 m_messagePosition;
        /// <summary>
        /// Controls only whether the message is drawn. The queued screens are added either way.
        /// </summary>
        private bool loadingIsSlow;
        /// <summary>
        /// Set in Draw and read in Update, so the queued screens are added only after a frame has
        /// been drawn without the old screens.
        /// </summary>
        private bool otherScreensAreGone;

        /// <summary>
        /// Added in array order once the old screens are gone. Null entries are skipped.
        /// </summary>
        private GameScreen[] screensToLoad;
        private SpriteFont m_loadingFont;
        private string m_loadingFontName;
        #endregion

        #region Initialization

        /// <summary>
        /// Private, so instances come only from Load, which also makes the old screens exit and
        /// registers the new loading screen.
        /// </summary>
        private LoadingScreen(ScreenManager screenManager, bool loadingIsSlow, GameScreen[] screensToLoad, string a_message1, string a_message2, Vector2 a_messagePosition, string a_loadingFontName)
        {
            m_message1 = a_message1;
            m_message2 = a_message2;
            m_messagePosition = a_messagePosition;
            m_loadingFontName = a_loadingFontName;
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;            
            // The loading screen fades in over half a second while the old screens fade out.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }
        public string Message1
        {
            set
            {
                m_message1 = value;
            }
        }
        public string Message2
        {
            set
            {
                m_message2 = value;
            }
        }
        /// <summary>
        /// Draws and presents one frame at once. This needs LoadContent to have loaded the font and
        /// needs ScreenManager to be set. The text appears only when loadingIsSlow is true, and the
        /// Start sound plays on every call.
        /// </summary>
        public void Present(string a_message1, string a_message2)
        {
            Message1 = a_message1;
            Message2 = a_message2;
            ScreenManager.GraphicsDevice.Clear(Color.Black);
            Draw(new GameTime());
            ScreenManager.GraphicsDevice.Present();
            BaseAudio.Instance.PlaySoundEffect(Enums.MenuSoundEffects.Start);
            
        }


        /// <summary>
        /// Activates the loading screen.
        /// loadingIsSlow affects if the load screen should be displayed or not
        /// screensToLoad are the screens to load
        /// </summary>
        public static LoadingScreen Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, string a_message1, string a_loadingFontName, params GameScreen[] screensToLoad)
        {
            // Passes an empty second message and a zero position, which makes Draw centre the
            // text.
            return Load(screenManager, loadingIsSlow, controllingPlayer, a_message1, string.Empty, Vector2.Zero, a_loadingFontName, screensToLoad);
        }

        /// <summary>
        /// Activates the loading screen.
        /// </summary>
        public static LoadingScreen Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, string a_message1, string a_message2, Vector2 a_messagePosition, string a_loadingFontName, params GameScreen[] screensToLoad)
        {
            // Tell all the current screens to transition off.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();

            // Create and activate the loading screen.
            LoadingScreen loadingScreen = new LoadingScreen(screenManager, loadingIsSlow, screensToLoad, a_message1, a_message2, a_messagePosition, a_loadingFontName);


            // The old screens were only asked to exit, so they stay in the manager while they
            // transition off. Draw waits until they are gone.
            screenManager.AddScreen(loadingScreen, controllingPlayer);
            return loadingScreen;
        }

        #endregion

        #region Overrideable


        public override void LoadContent()
        {
            base.LoadContent(); 
            // Creates a ContentManager when the base class did not supply one. UnloadContent then
            // releases the font through it.
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
	        m_loadingFont = Content.Load<SpriteFont>(m_loadingFontName);
        }

        public override void UnloadContent()
        {
            Content.Unload();
        }

        /// <summary>
        /// Updates the loading screen.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // The base update advances the transition state that Draw checks for Active.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);



            // If all the previous screens have finished transitioning
            // off, it is time to actually perform the load.
            if (otherScreensAreGone)
            {
                foreach (GameScreen screen in screensToLoad)
                {
                    if (screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }

                // Once the load has finished, we use ResetElapsedTime to tell
                // the  game timing mechanism that we have just finished a very
                // long frame, and that it should not try to catch up.
                ScreenManager.RemoveScreen(this);

                // The same Update removes the loading screen and resets timing, so the frame that
                // added the queued screens is not caught up afterwards.
                ScreenManager.Game.ResetElapsedTime();
            }
        }


        /// <summary>
        /// Draws the loading screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // If we are the only active screen, that means all the previous screens
            // must have finished transitioning off. We check for this in the Draw
            // method, rather than in Update, because it isn't enough just for the
            // screens to be gone: in order for the transition to look good we must
            // have actually drawn a frame without them before we perform the load.
            if ((ScreenState == ScreenState.Active) &&
                (ScreenManager.GetScreens().Length == 1))
            {
                // Requires the loading screen to be fully on, with ScreenState Active, and to be
                // the only screen left.
                otherScreensAreGone = true;

            }

            // The gameplay screen takes a while to load, so we display a loading
            // message while that is going on, but the menus load very quickly, and
            // it would look silly if we flashed this up for just a fraction of a
            // second while returning from the game to the menus. This parameter
            // tells us how long the loading is going to take, so we know whether
            // to bother drawing the message.
            if (loadingIsSlow)
            {
                SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
                string message = m_message1 + m_message2;

                // Center the text in the viewport.
                Vector2 viewportSize = new Vector2(Helper.DefaultResolutionWidth, Helper.DefaultResolutionHeight);
                Vector2 textSize;


                // A zero position means "centre". The centred result is stored back into
                // m_messagePosition, so it is measured only from the first message drawn. Later
                // Message1 or Message2 changes keep that position.
                if (m_messagePosition == Vector2.Zero)
                {
                    textSize = m_loadingFont.MeasureString(message);
				    // Centres the text in the 1280 by 720 reference space. Text measuring 200 by
				    // 30, for example, is placed at (540, 345).
				    m_messagePosition = (viewportSize - textSize) / 2;
                }

                // The text is drawn in white, but with an alpha value that changes
                // depending on the transition state of the loading screen.
                Color color = new Color(255,255,255, (int)TransitionAlpha);

                // Draw the text.
                spriteBatch.Begin();
                spriteBatch.ScaledDrawString(m_loadingFont, message,
                                       m_messagePosition, color);
                spriteBatch.End();
            }
        }


        #endregion
    }
}
