/*
 * Checks the highscore tables. Scores added to Storage.Instance are ranked by
 * Storage.CompareBestFirst, shown by HighScoreScreen through the main and scores menus, saved to
 * and loaded from highscores.dat, and recovered from a truncated file. The screen's table is read
 * back as text through the non-public RootControl of SingleControlScreen. The constructor copies
 * highscores.dat as it stood, and Dispose writes that copy back, or leaves no file if there was
 * none, then reloads. The last test buys through the simulated store and checks that one network
 * component is made and that no network session may start while a gameplay screen is up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Base;
using Controls;
using Highscores2;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    /// <summary>
    /// Each test keeps the test store's highscores.dat as it was and reloads the scores from it at the end.
    /// </summary>
    [Collection("Game")]
    public class HighScoreTests : IDisposable
    {
        const string FileName = "highscores.dat";
        /// <summary>
        /// A fixed date, so saved and loaded scores compare equal on Date and the shown date text
        /// is known.
        /// </summary>
        static readonly DateTime Day = new DateTime(2020, 1, 2, 3, 4, 5);
        readonly GameFixture m_game;
        /// <summary>
        /// The file's bytes from before the test, or null when there was no file.
        /// </summary>
        readonly byte[] m_savedFile;

        public HighScoreTests(GameFixture a_game)
        {
            m_game = a_game;
            m_savedFile = ReadFile();
        }

        public void Dispose()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Any file the test wrote is removed first, so when none existed before, the store
                // is left without one.
                if (store.FileExists(FileName))
                    store.DeleteFile(FileName);
            }
            if (m_savedFile != null)
                WriteFile(m_savedFile);
            // Reloading makes the in-memory tables match the file just put back.
            Storage.Instance.StartLoading();
        }

        static byte[] ReadFile()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Null for a missing file, which the damaged file test uses to see that the file
                // was deleted.
                if (!store.FileExists(FileName))
                    return null;
                using (MemoryStream copy = new MemoryStream())
                using (Stream stream = store.OpenFile(FileName, FileMode.Open, FileAccess.Read))
                {
                    stream.CopyTo(copy);
                    return copy.ToArray();
                }
            }
        }

        static void WriteFile(byte[] a_bytes)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            using (Stream stream = store.CreateFile(FileName))
                stream.Write(a_bytes, 0, a_bytes.Length);
        }

        /// <summary>
        /// The texts of the shown table, one array per row: rank, gamertag, hits, time, date.
        /// </summary>
        static List<string[]> Rows(GameScreen a_screen)
        {
            // RootControl is non-public on SingleControlScreen, so it is read by reflection. Each
            // child of the panel is a row whose children must all be TextControls, or the cast
            // throws.
            Control panel = (Control)typeof(SingleControlScreen).GetField("RootControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_screen);
            List<string[]> rows = new List<string[]>();
            for (int i = 0; i < panel.ChildCount; i++)
                rows.Add(Enumerable.Range(0, panel[i].ChildCount).Select(j => ((TextControl)panel[i][j]).Text).ToArray());
            return rows;
        }

        List<string[]> Table(EGamerLevel a_level, EDifficultyMenuScreen a_mode)
        {
            // The screen is added, stepped once so it builds its table, read, and removed again,
            // leaving the stack as before.
            HighScoreScreen screen = new HighScoreScreen(PlayerIndex.One, a_level, a_mode);
            m_game.Screens.AddScreen(screen, PlayerIndex.One);
            m_game.Step();
            List<string[]> rows = Rows(screen);
            m_game.Screens.RemoveScreen(screen);
            return rows;
        }

        void Back(int a_screens)
        {
            for (int i = 0; i < a_screens; i++)
            {
                // Escape closes the top screen, and forty steps let it leave before the next
                // press.
                GameFixture.Press(m_game.Top, Keys.Escape);
                m_game.Step(40);
            }
        }

        [Fact]
        public void MainMenuHighScoresShowsTheLocalTableOfTheChosenDifficultyOnly()
        {
            Storage.Instance.AddLocalHighscore(new Highscore(Day, "EasyOne", "Easy", -3, -30, 1, string.Empty));
            Storage.Instance.AddLocalHighscore(new Highscore(Day, "MediumOne", "Medium", -9, -90, 1, string.Empty));
            MainMenuScreen menu = Assert.IsType<MainMenuScreen>(m_game.Top);

            // Right then Enter picks the main menu's high score entry, which opens the difficulty
            // menu; Right then Enter there picks Medium.
            GameFixture.Press(menu, Keys.Right);
            GameFixture.Press(menu, Keys.Enter);
            DifficultyMenuScreen difficulty = Assert.IsType<DifficultyMenuScreen>(m_game.Top);
            GameFixture.Press(difficulty, Keys.Right);
            GameFixture.Press(difficulty, Keys.Enter);
            m_game.Step();

            List<string[]> rows = Rows(Assert.IsType<HighScoreScreen>(m_game.Top));
            // The gamertag column lists exactly the Medium local scores, in their stored order.
            Assert.Equal(Storage.Instance.GetLocalHighscores("Medium").Select(s => s.Gamertag), rows.Select(r => r[1]));
            Assert.Contains(rows, r => r[1] == "MediumOne");
            Assert.DoesNotContain(rows, r => r[1] == "EasyOne");

            // Back closes the table and the difficulty menu, and Left puts the main menu's
            // selection back where it was.
            Back(2);
            GameFixture.Press(menu, Keys.Left);
            Assert.Same(menu, m_game.Top);
        }

        [Fact]
        public void ScoresMenuOnlineShowsTheDefaultOnlineScoresOfTheChosenDifficulty()
        {
            // ScoresMenuScreen is looked up by name in the game assembly, made with a grid
            // layouter and pushed with no controlling player.
            Type scoresMenu = typeof(MainMenuScreen).Assembly.GetType("ScoresMenuScreen");
            m_game.Screens.AddScreen((GameScreen)Activator.CreateInstance(scoresMenu, new GridMenuLayouter(6, 150, 150, TempleDeathLayoutPositions.With3IconsPos)), null);
            // Right then Enter picks the online scores; Enter on the difficulty menu takes its
            // first entry, Easy.
            GameFixture.Press(m_game.Top, Keys.Right);
            GameFixture.Press(m_game.Top, Keys.Enter);
            GameFixture.Press(Assert.IsType<DifficultyMenuScreen>(m_game.Top), Keys.Enter);
            m_game.Step();

            // Easy holds the defaults 0 to 11 of TempleDeathStorage; the best is 11: 89 hits in 445 s.
            List<string[]> rows = Rows(Assert.IsType<HighScoreScreen>(m_game.Top));
            Assert.Equal(12, rows.Count);
            // The 445 seconds show as 00:07:25 and the 89 hits as 89, at rank 1.
            Assert.Equal(new[] { "1", "apetha", "89", "00:07:25", new DateTime(2011, 4, 1, 12, 34, 56).ToString() }, rows[0]);
            Assert.Equal("emartz", rows[11][1]);

            // Three screens to close: the table, the difficulty menu and the scores menu.
            Back(3);
            Assert.IsType<MainMenuScreen>(m_game.Top);
        }

        [Fact]
        public void ARecordedScoreIsRankedInItsDifficultyAndShownAsHitsAndTime()
        {
            bool changed = false;
            // Subscribed only around the add, so no handler is left on the shared storage.
            EventHandler onChanged = delegate { changed = true; };
            Storage.Instance.HighscoresChanged += onChanged;
            Highscore recorded = new Highscore(Day, "Recorded", "HardCore", -42, -95, 1, string.Empty);
            Storage.Instance.AddLocalHighscore(recorded);
            Storage.Instance.HighscoresChanged -= onChanged;

            Assert.True(changed);
            // The rank is the score's place in the HardCore list plus one, and table row rank
            // minus one shows it: -42 as 42 hits and -95 as 95 seconds, 00:01:35.
            int rank = Storage.Instance.GetLocalHighscores("HardCore").IndexOf(recorded) + 1;
            Assert.Equal(new[] { rank.ToString(), "Recorded", "42", "00:01:35", Day.ToString() }, Table(EGamerLevel.HardCore, EDifficultyMenuScreen.LocalScores)[rank - 1]);
        }

        [Fact]
        public void FewerHitsComeFirstThenLessTimeThenMoreCompletionThenTheOlderScore()
        {
            // Score and duration are stored negated, so -10 means 10 hits and beats -20. Among b
            // to e, all with 20 hits, b's 100 s beats 200 s, c's completion 2 beats 1, and d's
            // earlier date beats e's.
            Highscore a = new Highscore(Day, "a", "Easy", -10, -300, 1, string.Empty);
            Highscore b = new Highscore(Day, "b", "Easy", -20, -100, 1, string.Empty);
            Highscore c = new Highscore(Day, "c", "Easy", -20, -200, 2, string.Empty);
            Highscore d = new Highscore(Day, "d", "Easy", -20, -200, 1, string.Empty);
            Highscore e = new Highscore(Day.AddDays(1), "e", "Easy", -20, -200, 1, string.Empty);
            List<Highscore> scores = new List<Highscore> { e, c, a, d, b };

            scores.Sort(Storage.CompareBestFirst);

            Assert.Equal(new[] { a, b, c, d, e }, scores);
        }

        [Fact]
        public void SavedScoresAreThereAgainAfterLoading()
        {
            // The online count is taken first, to show that loading local scores leaves the online
            // table alone.
            int online = Storage.Instance.GetOnlineHighscores("Easy").Count;
            Storage.Instance.AddLocalHighscore(new Highscore(Day, "Saved", "Easy", -5, -50, 2, "note"));

            // Saving then loading round-trips every field of the score, the note included, and
            // keeps it in its own difficulty.
            Storage.Instance.StartSaving();
            Storage.Instance.StartLoading();

            Assert.Contains(Storage.Instance.GetLocalHighscores("Easy"), s => s.Gamertag == "Saved" && s.Date == Day && s.Score == -5 && s.Duration == -50 && s.Completion == 2 && s.Note == "note");
            Assert.DoesNotContain(Storage.Instance.GetLocalHighscores("Medium"), s => s.Gamertag == "Saved");
            Assert.Equal(online, Storage.Instance.GetOnlineHighscores("Easy").Count);
        }

        [Fact]
        public void ADamagedFileKeepsTheScoresReadBeforeTheDamageAndIsDeleted()
        {
            Storage.Instance.AddLocalHighscore(new Highscore(Day, "Kept", "Medium", -5, -50, 1, string.Empty));
            Storage.Instance.AddLocalHighscore(new Highscore(Day, "Damaged", "Medium", -6, -60, 1, string.Empty));
            Storage.Instance.StartSaving();
            byte[] bytes = ReadFile();
            // Cutting the last ten bytes damages the end of the file, while the score read before
            // the damage stays readable.
            WriteFile(bytes.Take(bytes.Length - 10).ToArray());

            Storage.Instance.StartLoading();

            Assert.Contains(Storage.Instance.GetLocalHighscores("Medium"), s => s.Gamertag == "Kept");
            // Easy still has its twelve online defaults, and the damaged file is gone afterwards.
            Assert.Equal(12, Storage.Instance.GetOnlineHighscores("Easy").Count);
            Assert.Null(ReadFile());
        }

        [Fact]
        public void BuyingFromTheMenuThroughTheSimulatedStoreDropsTheBuyEntryAndCreatesTheNetworkOnceWithNoSessionDuringPlay()
        {
            MainMenuScreen menu = Assert.IsType<MainMenuScreen>(m_game.Top);
            // The simulated store is on for the test; finally switches it back and undoes the
            // network setup.
            m_game.SetRealMarketPlace(false);
            try
            {
                Assert.Null(Network.Instance);
                // Opening entry 5 buys through the simulated store and leaves the main menu on
                // top, out of trial mode and down to five entries, the buy entry gone.
                Assert.Same(menu, MenuTests.Open(m_game, menu, 5));
                Assert.False(GameStateManagementGame.IsTrialMode());
                Assert.Equal(5, StartTests.Entries(menu).Count);

                // The instance made by the purchase is kept so later frames can be shown not to
                // replace it or add a second component.
                Network network = Network.Instance;
                m_game.Step(10);
                m_game.Game.RunOneFrame();

                Assert.NotNull(network);
                Assert.Same(network, Network.Instance);
                Assert.Single(m_game.Game.Components.OfType<Network>());
                // The online Easy table starts with the same default best score as in the online
                // scores test.
                Assert.Equal("apetha", Table(EGamerLevel.Easy, EDifficultyMenuScreen.OnlineScores)[0][1]);

                GameplayScreen gameplay = new GameplayScreen(EGamerLevel.Easy);
                m_game.Screens.AddScreen(gameplay, PlayerIndex.One);
                // A gameplay screen on the stack forbids network session creation, and removing it
                // allows it again.
                Assert.False(m_game.Screens.NetworkSessionCreationIsAllowed());
                m_game.Screens.RemoveScreen(gameplay);
                Assert.True(m_game.Screens.NetworkSessionCreationIsAllowed());
            }
            finally
            {
                m_game.SetRealMarketPlace(true);
                m_game.Step();
                // Five presses of Left walk the menu selection back after entry 5 was opened.
                for (int i = 0; i < 5; i++)
                    GameFixture.Press(menu, Keys.Left);
                // Removes the network component, clears its instance and its non-public static
                // storage field, and unhooks the screen manager's online score handler, so later
                // tests start without a network.
                m_game.Game.Components.Remove(Network.Instance);
                Network.Instance = null;
                typeof(Network).GetField("storage", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Storage.Instance.NewOnlineHighscoreFound -= ScreenManager.NewOnlineHighscoreFound;
            }
        }
    }
}
