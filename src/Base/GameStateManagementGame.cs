/*
 * Sets up the game window, the update rate and the screen manager, and starts loading high scores
 * from storage; on exit it starts saving them. Trial and store handling goes through Guide. A
 * static switch can replace the real trial state with a simulated one. When the player leaves
 * trial mode, a network component is created once and hooked to online high-score notifications.
 * Draw only clears the screen; screens draw through the screen manager component.
 */
using System;
using System.Linq;

using Controls;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

using Highscores2;

namespace Base
{
    /// <summary>
    /// GameStateManagement game base class. Handles instantiation and updating of GameScreens,
    /// and delegates input to them. The game then performs drawing of the entire UI,
    /// giving each visible screen a chance to put its own elements onscreen.
    /// </summary>
    public class GameStateManagementGame : Game
    {
        #region Fields

        /// <summary>
        /// Graphics Manager.
        /// </summary>
        protected GraphicsDeviceManager graphics;

        /// <summary>
        /// game screen manager handle in which mobile element is drawn
        /// </summary>
        protected static ScreenManager screenManager;
        #endregion

        #region Initialization

        /// <summary>
        /// Initialisation of game.
        /// </summary>
        public GameStateManagementGame(EFps a_ePhoneFps)
        {
            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);

            // A 1280x720 back buffer in a window.
            graphics.PreferredBackBufferWidth = Helper.DefaultResolutionWidth;
            graphics.PreferredBackBufferHeight = Helper.DefaultResolutionHeight;
            graphics.IsFullScreen = false;

            // 166666 ticks of 100 ns make about 16.7 ms per update, roughly 60 updates a second.
            TargetElapsedTime = TimeSpan.FromTicks( 166666L );

            // Create the screen manager component.
            screenManager = CreateScreenManager(this);

            // Added as a component, so the game calls its Update and Draw each frame. The virtual
            // factory above runs inside this constructor, before any subclass constructor body.
            Components.Add( screenManager );

            // Any failure while attaching or starting the load is recorded and otherwise ignored,
            // so the game runs on without high-score storage.
            ExceptionHandler.TRY_CATCH( delegate
            {
                Highscores2.Storage iStorage = AttachStorage( this, false );
                //Attach an event handler to the storage, which is called when highscores are changed (locally (currently pulled from local storage) or online)
                iStorage.HighscoresChanged += new EventHandler( HighscoresChanged );
                //Attach an event handler to the storage to handle the situation that the user denies storage
                iStorage.UserRefusedStorage += delegate( Object g, EventArgs args )
                {
                };
                // Loading starts only after both handlers are attached.
                iStorage.StartLoading();
            }, delegate( Exception ex )
            {
            }, string.Empty );
        }

        /// <summary>
        /// True uses the real Guide trial state and store; false switches both to simulation.
        /// </summary>
        private static bool isReal = true;
        protected virtual ScreenManager CreateScreenManager( Game game )
        {
            return new ScreenManager( this );
        }

        /// <summary>
        /// attach highscore storage to manage online highscore
        /// </summary>
        protected virtual Highscores2.Storage AttachStorage(Game a_game, bool a_autosave)
        {
            // Attaches this game with autosave off; subclasses can override to attach differently.
            return Highscores2.Storage.Attach( this, false );
        }

        /// <summary>
        /// When a user exits the trial mode
        /// </summary>
        public static void OnExitingTrialMode(Game a_game)
        {
            // Only a call that finds no network instance creates one and subscribes to new online
            // high scores.
            if ( Network.Instance == null )
            {
                ExceptionHandler.TRY_CATCH( delegate
                {
                    //Create the network component with the correct user.
                    PlayerIndex iIndex = ScreenManager.GamerServices.Gamer.PlayerIndex;
                    Network.Create( new DoNothingNetworkGameComponent( a_game ), iIndex );
                }, delegate
                {
                }, string.Empty );
                // Routes new online high scores to the screen manager.
                Storage.Instance.NewOnlineHighscoreFound += new HighscoreEventHandler( ScreenManager.NewOnlineHighscoreFound );
            }
        }
        #endregion

        #region HighscoreManagement
        public void HighscoresChanged( Object sender, EventArgs e )
        {
        }
        #endregion

        #region Update and Draw

        /// <summary>
        /// Initialize the game and its audio.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            // Audio is set up after the base initialization has run.
            BaseAudio.Initialize( Content );
        }

        /// <summary>
        /// save highscore
        /// </summary>
        protected override void OnExiting( Object sender, ExitingEventArgs args )
        {
            // Save the high scores
            Storage.Instance.StartSaving();

            // High-score saving has been started before the base exit handling runs.
            base.OnExiting( sender, args );
        }

        #region actual market place
        protected void SetRealMarketPlace( bool a_bool )
        {
            isReal = a_bool;
            // Trial mode is simulated exactly when the real store is off.
            Guide.SimulateTrialMode = !a_bool;
        }

        public static bool IsTrialMode()
        {
            if ( isReal == true )
            {
                return Guide.IsTrialMode;
            }
            else
            {
                return Guide.SimulateTrialMode;
            }
        }

        public static void ShowMarketplace( PlayerIndex a_playerIndex )
        {
            if ( isReal == true )
            {
                Guide.ShowMarketplace( a_playerIndex );
            }
            else
            {
                // In simulation, opening the store acts as an instant purchase by leaving trial
                // mode.
                Guide.SimulateTrialMode = false;
            }
        }
        #endregion

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Clears to black each frame before the screen manager draws.
            graphics.GraphicsDevice.Clear(Color.Black);

            // The real drawing happens inside the screen manager component.
            base.Draw(gameTime);
        }
        #endregion
    }
}
