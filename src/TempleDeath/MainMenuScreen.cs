/*
 * Title menu with five icon entries. Each shows its text only while selected. Selecting an entry
 * adds a screen on top with its own layouter: the difficulty menu in Game mode, the difficulty
 * menu in LocalScores mode, the flop board, the settings menu, or the debug menu. The constructor
 * stops any music, and the first Update starts the main-menu theme. Cancel asks for confirmation
 * before the game exits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using PlatformanceBase;

namespace TempleDeath
{
    public class MainMenuScreen : BuyGameMenuScreen
    {
        /// <summary>
        /// False until the first Update has started the title music, which keeps the music from
        /// being restarted on every frame.
        /// </summary>
        bool m_firstUpdateDone;

        public MainMenuScreen(IMenuEntriesLayouter a_layouter)
            : base(a_layouter)
        {
            m_firstUpdateDone = false;
            // Stops whatever was playing when the menu is built; the title theme starts later, in
            // the first Update.
            PlatformanceBaseAudio.Instance.StopMusic();
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Create our menu entries.
            MenuEntryIconWithText playGameMenuEntry = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Menu/Icons/scroll"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                "Select Level", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                TempleDeathLayoutPositions.IconTextPos);
            // All five entries share these settings: text only on the selected entry, half font
            // scale, white when selected.
            playGameMenuEntry.TextOnlyIfSelected = true;
            playGameMenuEntry.FontScale = 0.5f;
            playGameMenuEntry.SelectedColor = Color.White;

            MenuEntryIconWithText leaderBoardMenuEntry = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Menu/Icons/podium2"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                "HighScores", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                TempleDeathLayoutPositions.IconTextPos);
            leaderBoardMenuEntry.TextOnlyIfSelected = true;
            leaderBoardMenuEntry.FontScale = 0.5f;
            leaderBoardMenuEntry.SelectedColor = Color.White;

            MenuEntryIconWithText achievementsMenuEntry = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Menu/AchievementStars"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                "Achievements", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                TempleDeathLayoutPositions.IconTextPos);
            achievementsMenuEntry.TextOnlyIfSelected = true;
            achievementsMenuEntry.FontScale = 0.5f;
            achievementsMenuEntry.SelectedColor = Color.White;
            
            MenuEntryIconWithText optionsMenuEntry = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Menu/Icons/setting"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                "Options", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                TempleDeathLayoutPositions.IconTextPos);
            optionsMenuEntry.TextOnlyIfSelected = true;
            optionsMenuEntry.FontScale = 0.5f;
            optionsMenuEntry.SelectedColor = Color.White;

            MenuEntryIconWithText flopMenuEntry = new MenuEntryIconWithText(
                Content.Load<Texture2D>("Menu/Icons/flop"),
                Content.Load<Texture2D>("Menu/Squares/blackBallonsquare"),
                "Flopwards", Content.Load<SpriteFont>("Fonts/MenuEntryFont"),
                TempleDeathLayoutPositions.IconTextPos);
            flopMenuEntry.TextOnlyIfSelected = true;
            flopMenuEntry.FontScale = 0.5f;
            flopMenuEntry.SelectedColor = Color.White;

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            leaderBoardMenuEntry.Selected += LeaderBoardMenuEntrySelected;
            // The Achievements entry opens the debug menu, not an achievements screen.
            achievementsMenuEntry.Selected += DebugMenuEntrySelected;
            flopMenuEntry.Selected += FlopMenuEntrySelected;
            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            // The order of adding differs from the order of building. The selection order is
            // Select Level, HighScores, Flopwards, Options, Achievements.
            MenuEntries.Add(leaderBoardMenuEntry);
            MenuEntries.Add(flopMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(achievementsMenuEntry);
        }

        private void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Play and high scores build the same grid layout, so the difficulty menu looks the
            // same in both; only the mode passed to it differs.
            IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 
                150,
                TempleDeathLayoutPositions.With3IconsPos);

            ScreenManager.AddScreen(new DifficultyMenuScreen(
                EDifficultyMenuScreen.Game, layouter),
                e.PlayerIndex);
        }

        private void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The settings menu gets a one-column grid at a fixed position, unlike the shared
            // layout positions used by the other entries.
            IMenuEntriesLayouter layouter = new GridMenuLayouter(1, 100, 164,
                new Vector2(384f, 467.99997f));

            ScreenManager.AddScreen(new SettingsMenuScreen(
               layouter),
               e.PlayerIndex);
        }

        private void LeaderBoardMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150, 150,
                TempleDeathLayoutPositions.With3IconsPos);

            // LocalScores sends DifficultyMenuScreen to its else branch, which opens that
            // difficulty's high-score table instead of starting a game.
            ScreenManager.AddScreen(new DifficultyMenuScreen(
                EDifficultyMenuScreen.LocalScores, layouter),
                e.PlayerIndex);
        }

        private void DebugMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The debug menu gets a neutral layouter instead of a grid.
            IMenuEntriesLayouter layouter = new NeutralMenuLayouter();

            ScreenManager.AddScreen(new DebugMenuScreen(layouter),
                e.PlayerIndex);
        }

        private void FlopMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The flop board uses the same grid sizes as the difficulty menus but a different
            // start position.
            IMenuEntriesLayouter layouter = new GridMenuLayouter(6, 150,
                150, TempleDeathLayoutPositions.FlopPos);

            ScreenManager.AddScreen(new FlopMenuScreen(layouter),
                e.PlayerIndex);
        }

        protected void OnBuyGame(object sender, PlayerIndexEventArgs e)
        {
            // Hands the purchase request to the base class's BuyGame for the player who made the
            // selection.
            BuyGame(e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Cancel does not leave directly. It adds a confirmation box, and only accepting that
            // box ends the game.
            MessageMenuScreen messageBox =
                new MessageMenuScreen("Outta The Tomb?", "Fonts/MenuEntryFont");

            messageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(messageBox, playerIndex);
        }

        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Exits the whole game, not just this screen.
            ScreenManager.Game.Exit();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Base update runs first, then the one-time music start.
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Runs on the first Update only. After that the flag stays true, so a later return to
            // this menu does not restart the theme from here.
            if (!m_firstUpdateDone)
            {
                // Plays the music at index MainMenu of BaseAudio.Instance's music list.
                BaseAudio.Instance.PlayMusic((int)EAudioTitleGame.MainMenu);
                m_firstUpdateDone = true;
            }
        }
    }
}
