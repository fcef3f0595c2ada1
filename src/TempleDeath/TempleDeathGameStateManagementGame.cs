/*
 * Builds and runs the game: Main creates the game at 60 fps and disposes it once Run returns.
 * Initialize runs the base setup first, then progression, the game singleton, marketplace and
 * trial-mode handling, the completion-enum creator and static tuning values. It then assigns the
 * ending-screen images and finally adds a background screen followed by the main menu. On exit,
 * progression is notified after the base exit handling.
 */
using System;
using Base;
using PlatformanceBase;
using PlatformBase;
using TempleDeath;

namespace TempleDeath {
    public class TempleDeathGameStateManagementGame : PlatformanceBaseGame {
        public TempleDeathGameStateManagementGame() : base(EFps.E_FPS60) {
        }
        /// <summary>
        /// Create Screen Manager
        /// </summary>
        protected override ScreenManager CreateScreenManager(Microsoft.Xna.Framework.Game game)
        {
            // Passes this game object to the screen manager rather than the game parameter.
            return new ScreenManagerTempleDeath(this);
        }
        protected override void Initialize() {
            base.Initialize();
            // Runs after base.Initialize and before the singleton is set up from screenManager and
            // Content.
            GamerProgression.OnEnteringGame();
            TempleDeathSingleton.Initialize(screenManager, Content);
            SetRealMarketPlace(true);
            // The exit-trial callback is only invoked when the game is not in trial mode.
            if (GameStateManagementGame.IsTrialMode() == false)
            {
                GameStateManagementGame.OnExitingTrialMode(this);
            }
            PlatformanceCompletionEnum.m_Creator = new TempleDeathCompletionEnumCreator();
            SetStaticVars();
            // Set images for Game over and Demo over
            string[] gameOverPictureArray = new string[12];
            gameOverPictureArray[0] = "textures/backgrounds/ends/gameOver/Ghost";
            gameOverPictureArray[1] = "textures/backgrounds/ends/gameOver/leaveActress";
            gameOverPictureArray[2] = "textures/backgrounds/ends/gameOver/snakeRoom";
            gameOverPictureArray[3] = "textures/backgrounds/ends/gameOver/lavaSprings";

            gameOverPictureArray[4] = "textures/backgrounds/ends/gameOver/tower";
            gameOverPictureArray[5] = "textures/backgrounds/ends/gameOver/mineDigger";
            gameOverPictureArray[6] = "textures/backgrounds/ends/gameOver/poolWheel";
            gameOverPictureArray[7] = "textures/backgrounds/ends/gameOver/poolDoor";
            
            gameOverPictureArray[8] = "textures/backgrounds/ends/gameOver/platforms";
            gameOverPictureArray[9] = "textures/backgrounds/ends/gameOver/boulder";
            gameOverPictureArray[10] = "textures/backgrounds/ends/gameOver/circus";
            gameOverPictureArray[11] = "textures/backgrounds/ends/gameOver/leaveActress";
            EndingScreen.m_GameOverPictures = gameOverPictureArray;
            EndingScreen.m_DemoOverPicture = "textures/backgrounds/ends/demoOver/demoOver";
            // The background screen is added before the main menu screen.
            screenManager.AddScreen(new TempleDeathBackgroundScreen(), null);
            AddMainMenuScreen();
        }
        private void SetStaticVars() {
            ClusterSet.NbClusterizableByCluster_s = 20;
            Collider.NeutralZoneOffset_s = 2;
        }
        protected override Highscores2.Storage AttachStorage(Microsoft.Xna.Framework.Game a_game, bool a_autosave)
        {
            // Autosave is passed as false whatever a_autosave holds.
            return TempleDeathStorage.Attach(this, false);
        }
        protected override void OnExiting(object sender, Microsoft.Xna.Framework.ExitingEventArgs args) {
            base.OnExiting(sender, args);
            // Progression is told about the exit only after base.OnExiting has run.
            GamerProgression.OnExitingGame();
        }
        private void AddMainMenuScreen() {
            IMenuEntriesLayouter layout;
            // Both branches build a 6-wide grid with 150 by 150 spacing; only the icon position
            // table differs, six icons in trial mode and five otherwise.
            if(GameStateManagementGame.IsTrialMode() == true) {
                layout = new GridMenuLayouter(6, 150, 150
                    , TempleDeathLayoutPositions.With6IconsPos);
            }
            else {
                layout = new GridMenuLayouter(6, 150, 150
                    , TempleDeathLayoutPositions.With5IconsPos);
            }
            screenManager.AddScreen(new MainMenuScreen(layout)
                , (null));
            // Play title theme
            if (BaseAudio.MediaPlayerIsPlaying() == false
                && BaseAudio.MediaPlayerIsPaused() == false) {
                BaseAudio.Instance.PlayMusic(0);
                GamerProgression.SetOptionsParams();
            }
        }
    }
}

namespace TempleDeath {
    static class Program {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main() {
            // The using block disposes the game when Run returns.
            using (TempleDeathGameStateManagementGame game = new TempleDeathGameStateManagementGame())
            {
                game.Run();
            }
        }
    }
}
