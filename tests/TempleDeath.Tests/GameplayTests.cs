/*
 * Drives the real gameplay through the shared GameFixture. Play loads a GameplayScreen through the
 * loading screen. Isolate takes the level's own objects out of reach and paints a floor. Put,
 * Paint and Drop then build each scene before the tests step frames and check the hero,
 * checkpoints, screens and progression counters. Hold and GameFixture.Press feed keyboard input,
 * Top samples the hero's height, and reflection reads the level's private difficulty. The
 * constructor snapshots every reward and flopward value, and Dispose writes them back, saves,
 * reloads scores and returns to the main menu.
 */
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;
using BaseDataTypes;
using Highscores2;
using PlatformBase;
using PlatformanceBase;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    /// <summary>
    /// Plays the real GameplayScreen, Level and hero. The placeholder art is blank, so each test
    /// takes the level's objects out of reach (a fresh cluster set), paints its own collision
    /// pixels into the level's collision array and places objects of its own. Rewards,
    /// flopwards and local scores are put back after each test, and the main menu comes back.
    /// </summary>
    [Collection("Game")]
    public class GameplayTests : IDisposable
    {
        /// <summary>
        /// The one game shared by the "Game" collection; its screens and progression carry from one
        /// test to the next.
        /// </summary>
        readonly GameFixture m_game;
        /// <summary>
        /// Closures that each put one reward or flopward field back to its value from before the
        /// test; Dispose runs them in order.
        /// </summary>
        readonly List<Action> m_restore = new List<Action>();

        public GameplayTests(GameFixture a_game)
        {
            m_game = a_game;
            // Snapshots every public field of Rewards and Flopwards that is a BoolClass or an
            // IntClass; a field of any other type gives null for both casts and is skipped.
            foreach (object group in new object[] { GamerProgression.ms_gamerProgression.Rewards, GamerProgression.ms_gamerProgression.Flopwards })
            {
                foreach (FieldInfo field in group.GetType().GetFields())
                {
                    BoolClass flag = field.GetValue(group) as BoolClass;
                    IntClass count = field.GetValue(group) as IntClass;
                    // The value is copied into a fresh local on each pass, so every closure
                    // restores its own field's old value rather than what the field holds when
                    // Dispose runs.
                    if (flag != null) { bool value = flag.MyBool; m_restore.Add(() => flag.MyBool = value); }
                    if (count != null) { int value = count.MyInt; m_restore.Add(() => count.MyInt = value); }
                }
            }
        }

        public void Dispose()
        {
            // Restores before saving, so the saved progression holds the values from before the
            // test, not the ones the test earned.
            m_restore.ForEach(a => a());
            GamerProgression.Save();
            // Reloads the highscores from storage so the next test starts from the stored tables.
            Storage.Instance.StartLoading();
            // The main menu is loaded only when the test left another screen on top, with seventy
            // steps for the change to settle.
            if (!(m_game.Top is MainMenuScreen))
            {
                GameplayScreen.LoadMainMenu(m_game.Screens, null);
                m_game.Step(70);
            }
        }

        GameplayScreen Play(EGamerLevel a_level)
        {
            // Queues a fresh GameplayScreen for a_level through the loading screen; the loop below
            // steps until it is on top.
            LoadingScreen.Load(m_game.Screens, true, PlayerIndex.One, string.Empty, StringResources.DecodeString(-481213283), new GameplayScreen(a_level));
            // Steps at most 100 times waiting for the gameplay screen; if it never comes, IsType
            // fails the test instead of letting it hang.
            for (int i = 0; i < 100 && !(m_game.Top is GameplayScreen); i++)
                m_game.Step();
            return Assert.IsType<GameplayScreen>(m_game.Top);
        }

        /// <summary>
        /// The level of a_gameplay with none of its own objects in reach and a white floor at
        /// y 600-609 from x 0 to 299; the hero is dropped at a_heroPosition.
        /// </summary>
        static Level Isolate(GameplayScreen a_gameplay, Vector2 a_heroPosition)
        {
            Level level = a_gameplay.CurrentLevel;
            level.GlobalClusterSet = new ClusterSetObject(10, 12, 128, 60);
            Paint(level, new Rectangle(0, 600, 300, 10), Color.White);
            Drop(level.CurrentHero, a_heroPosition);
            return level;
        }

        static void Paint(Level a_level, Rectangle a_area, Color a_color)
        {
            // Writes straight into the row-major collision array at index y times the texture
            // width plus x, so a_area has to lie inside the collision texture. With a 1000-wide
            // texture, for example, pixel (5, 600) is entry 600005.
            for (int y = a_area.Top; y < a_area.Bottom; y++)
                for (int x = a_area.Left; x < a_area.Right; x++)
                    a_level.CollisionColorArray[y * a_level.CollisionTex.Width + x] = a_color;
        }

        static void Drop(Movable a_movable, Vector2 a_position)
        {
            // Clearing Parent first detaches the movable from whatever carries it, such as the
            // platform in the riding test, before the new position is set.
            a_movable.Parent = null;
            a_movable.LocalPosition = a_position;
        }

        /// <summary>
        /// Puts one of the level's objects (or one made here) in the level's cluster set at a_position.
        /// </summary>
        static T Put<T>(T a_object, Level a_level, Vector2 a_position) where T : Clusterizable
        {
            // The cluster set and position are set before CleanAddBusyCells, so the busy cells are
            // worked out at a_position in the level's current set, which after Isolate is the
            // fresh one.
            a_object.CommonClusterSet = a_level.GlobalClusterSet;
            a_object.LocalPosition = a_position;
            a_object.CleanAddBusyCells();
            return a_object;
        }

        static Color[] Fill(int a_count, Color a_color)
        {
            // Collision arrays hold one colour per pixel, so a_count is width times height, e.g.
            // 256 for a 32 by 8 sprite.
            return Enumerable.Repeat(a_color, a_count).ToArray();
        }

        Texture2D Solid(int a_width, int a_height)
        {
            // Made on the fixture's graphics device and filled white, giving a sprite of the given
            // size for the objects the tests build.
            Texture2D texture = new Texture2D(m_game.Game.GraphicsDevice, a_width, a_height);
            texture.SetData(Fill(a_width * a_height, Color.White));
            return texture;
        }

        /// <summary>
        /// Holds a_keys down for a_frames frames.
        /// </summary>
        void Hold(GameScreen a_screen, int a_frames, params Keys[] a_keys)
        {
            for (int i = 0; i < a_frames; i++)
            {
                // A fresh input each frame, with the same keys as both current and last keyboard
                // state, so the keys look held since the previous frame.
                InputState input = new InputState();
                input.CurrentKeyboardStates[0] = new KeyboardState(a_keys);
                input.LastKeyboardStates[0] = new KeyboardState(a_keys);
                // Input goes to the screen before the frame is stepped, so that step acts on it.
                a_screen.HandleInput(input);
                m_game.Step();
            }
        }

        /// <summary>
        /// The highest the hero goes in a_frames frames.
        /// </summary>
        int Top(Hero a_hero, int a_frames)
        {
            // Screen Y grows downward, so the highest point is the smallest Y; the start counts
            // too, so the result is never below where the hero began.
            int top = a_hero.WorldPosition.Y;
            for (int i = 0; i < a_frames; i++)
            {
                m_game.Step();
                top = Math.Min(top, a_hero.WorldPosition.Y);
            }
            return top;
        }

        /// <summary>
        /// The difficulty the level of a_gameplay was built for.
        /// </summary>
        static object DifficultyOf(GameplayScreen a_gameplay)
        {
            // Reads the level's non-public field level_m by reflection and returns it boxed, so
            // callers compare it with an EGamerLevel through Equals.
            return typeof(Level).GetField("level_m", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_gameplay.CurrentLevel);
        }

        static CheckPoint CheckPointOf(Hero a_hero, ECompletion a_completion)
        {
            // Single throws, failing the test, unless exactly one checkpoint carries a_completion.
            return a_hero.CurrentCheckPointManager.CheckPointList.Single(c => c.Completion.GetValue() == (int)a_completion);
        }

        [Theory]
        [InlineData(EGamerLevel.Easy)]
        [InlineData(EGamerLevel.Medium)]
        [InlineData(EGamerLevel.HardCore)]
        public void EachDifficultyOfTheSelectLevelMenuStartsTheLevelWithTheHeroOnTheFirstCheckpoint(EGamerLevel a_level)
        {
            // Main menu entry 0 opens the difficulty menu, whose entry index equals the
            // EGamerLevel value, so the theory picks each difficulty in turn.
            MenuScreen difficulties = Assert.IsType<DifficultyMenuScreen>(MenuTests.Open(m_game, m_game.Screens.GetScreens().OfType<MainMenuScreen>().Single(), 0));
            GameplayScreen gameplay = Assert.IsType<GameplayScreen>(MenuTests.Open(m_game, difficulties, (int)a_level));

            Assert.Equal(a_level, DifficultyOf(gameplay));
            Hero hero = gameplay.CurrentLevel.CurrentHero;
            // X 525 is where the first checkpoint puts the hero; the hit test expects the same
            // point when the hero is sent back.
            Assert.Equal(525, hero.WorldPosition.X);
            Assert.Same(hero.CurrentCheckPointManager.CheckPointList[0], hero.CurrentCheckPointManager.ActiveCheckPoint);
            // Nothing but the gameplay screen remains on the stack, and no near object is listed
            // twice.
            Assert.Single(m_game.Screens.GetScreens());
            Assert.Equal(gameplay.CurrentLevel.NearDynamicObjects.Count, gameplay.CurrentLevel.NearDynamicObjects.Distinct().Count());

            // A 900 ms hitch is longer than several animations' whole loop.
            gameplay.CurrentLevel.Update(new GameTime(TimeSpan.FromSeconds(10), TimeSpan.FromMilliseconds(900)));
        }

        [Fact]
        public void TheHeroFallsOnWhitePixelsRunsJumpsSpringsUpAndRidesAPlatform()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Easy);
            Level level = Isolate(gameplay, new Vector2(40, 500));
            Hero hero = level.CurrentHero;

            // Dropped at Y 500 over a floor that starts at Y 600, the hero falls and comes to rest
            // within sixty steps; Y 566 to 569 is its resting place on that floor.
            m_game.Step(60);
            Assert.InRange(hero.WorldPosition.Y, 566, 569);
            // Thirty frames of Right walk the hero from X 40 to somewhere between 60 and 100.
            Hold(gameplay, 30, Keys.Right);
            Assert.InRange(hero.WorldPosition.X, 60, 100);

            // A jump; then a spring on the floor throws the hero higher.
            Hold(gameplay, 5, Keys.Space);
            // A plain jump from rest peaks between Y 520 and 550 within twenty frames, and forty
            // more steps bring the hero back to the floor.
            Assert.InRange(Top(hero, 20), 520, 550);
            m_game.Step(40);
            Assert.InRange(hero.WorldPosition.Y, 566, 569);

            // The 32 by 8 spring at Y 592 sits on the floor's top edge at 600. Its push is 1.6
            // times the hero's jump speed, and it is negative because up is negative Y.
            Spring spring = Put(new Spring(m_game.Game.Content, Solid(32, 8), Solid(32, 8), Fill(256, Color.White), null, hero, new Vector2(0, -1.6f * hero.JumpSpeed)), level, new Vector2(150, 592));
            level.NearDynamicObjects.Add(spring);
            Drop(hero, new Vector2(150, 540));
            // Getting above Y 500 beats the plain jump's highest point of 520, so the spring threw
            // the hero higher than a jump.
            Assert.True(Top(hero, 40) < 560 - 60);

            // A moving platform, anchor (yellow) on top, carries the hero along.
            Platform platform = Put(new Platform(m_game.Game.Content, Solid(32, 8), Solid(32, 8), Fill(256, Color.Yellow), null, hero), level, new Vector2(220, 500));
            // The updater moves the platform between X 220 and X 280 at Y 500. The hero, dropped
            // 40 pixels above it, lands on it within twenty steps and becomes its child.
            platform.PositionUpdater = new LinearPositionUpdater(new Vector2(220, 500), 30, new Vector2(220, 500), new Vector2(280, 500), true);
            level.NearDynamicObjects.Add(platform);
            Drop(hero, new Vector2(220, 460));
            m_game.Step(20);
            Assert.Same(platform, hero.Parent);
            int x = hero.WorldPosition.X;
            m_game.Step(60);
            Assert.Same(platform, hero.Parent);
            // Over sixty more steps the hero stays parented to the platform, and its world X moves
            // 25 to 35 pixels with it.
            Assert.InRange(hero.WorldPosition.X - x, 25, 35);
        }

        [Fact]
        public void BluePixelsAndBulletsSendTheHeroBackToTheActiveCheckpointAndCountTheHits()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Medium);
            Level level = Isolate(gameplay, new Vector2(40, 560));
            Hero hero = level.CurrentHero;
            // Hit100 keeps counting across play, so only its rise during the test is checked.
            int hit100 = GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt;
            // A blue patch 40 pixels wide, from X 100 to 139, lies just above the floor in the
            // hero's path to the right.
            Paint(level, new Rectangle(100, 590, 40, 10), Color.Blue);

            // Walks right one frame at a time, at most 80, and stops at the first hit so the hero
            // is not pushed on after being sent back.
            for (int i = 0; i < 80 && hero.NbHits == 0; i++)
                Hold(gameplay, 1, Keys.Right);
            Assert.Equal(1, hero.NbHits);
            // (525, 105) is the active checkpoint, still the first one, since no other was
            // reached.
            Assert.Equal(new Point(525, 105), hero.WorldPosition);
            // The hero stays hidden for a while after a hit and shows again within forty steps.
            Assert.False(hero.Visible);
            m_game.Step(40);
            Assert.True(hero.Visible);

            Drop(hero, new Vector2(40, 560));
            // The 8 by 8 bullet at (50, 570) overlaps the hero dropped at (40, 560), so one step
            // is enough for the second hit.
            Put(new Bullet(m_game.Game.Content, Solid(8, 8), Solid(8, 8), Fill(64, Color.White), null, hero), level, new Vector2(50, 570));
            m_game.Step();
            Assert.Equal(2, hero.NbHits);
            Assert.Equal(new Point(525, 105), hero.WorldPosition);
            // Both hits, from the blue pixels and from the bullet, were counted on Hit100.
            Assert.Equal(hit100 + 2, GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt);
        }

        [Fact]
        public void TheGhostKillsTheHeroAndTheGameOverPictureOfTheReachedZoneShowsOverTheMenus()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Medium);
            Level level = Isolate(gameplay, new Vector2(40, 560));
            Hero hero = level.CurrentHero;
            int ghosted = GamerProgression.ms_gamerProgression.Flopwards.Ghost10.MyInt;
            // The active pool wheel checkpoint sets the zone that both the game over picture and
            // the score's completion come from; the seven hits become the score.
            hero.CurrentCheckPointManager.SetAsActive(CheckPointOf(hero, ECompletion.PoolWheel), hero);
            hero.NbHits = 7;
            m_game.Step(10);

            // The ghost is made visible and put on the hero's spot in the fresh cluster set, so
            // the next step has them meet.
            hero.CurrentGhost.Visible = true;
            Put(hero.CurrentGhost, level, new Vector2(40, 560));
            m_game.Step();
            Assert.False(hero.Visible);
            Assert.True(hero.CurrentDieFx.Visible);
            // 220 steps cover the death effect and the move to the ending screen.
            m_game.Step(220);

            EndingScreen ending = Assert.IsType<EndingScreen>(m_game.Top);
            // The picture path follows the completion of the active checkpoint, here the pool
            // wheel.
            Assert.Equal("textures/backgrounds/ends/gameOver/poolWheel", ending.PictureName);
            Assert.Equal(ghosted + 1, GamerProgression.ms_gamerProgression.Flopwards.Ghost10.MyInt);
            // Scores are kept negated: seven hits are stored as -7, and the duration as minus the
            // played seconds, hence at most 0.
            Highscore score = Storage.Instance.GetLocalHighscores("Medium").Single(s => s.Score == -7 && s.Completion == (int)ECompletion.PoolWheel);
            Assert.True(score.Duration <= 0);

            // Enter on the ending returns to the main menu within forty steps.
            GameFixture.Press(ending, Keys.Enter);
            m_game.Step(40);
            Assert.IsType<MainMenuScreen>(m_game.Top);
        }

        [Fact]
        public void ThePrincessEndsTheLevelWithTheRewardOfTheHitCountThenTheLevelMenuStartsTheBoardAgain()
        {
            // The simulated store is switched on here and back off in finally, even when an
            // assertion fails.
            m_game.SetRealMarketPlace(false);
            try
            {
                // Buying through the simulated store takes the game out of trial mode before the
                // level starts.
                GameStateManagementGame.ShowMarketplace(PlayerIndex.One);
                Assert.False(GameStateManagementGame.IsTrialMode());
                // Cleared first so that finding it set below can only come from this run; Dispose
                // restores its old value.
                GamerProgression.ms_gamerProgression.Rewards.EternalStar.MyBool = false;
                GameplayScreen gameplay = Play(EGamerLevel.HardCore);
                Princess princess = gameplay.CurrentLevel.NearDynamicObjects.OfType<Princess>().Single();
                // The princess is found at her place in the level. She is then moved into the
                // isolated scene with an all-white 32 by 32 collision array so her pixels meet the
                // hero's.
                Assert.Equal(new Point(836, 235), princess.WorldPosition);
                Level level = Isolate(gameplay, new Vector2(40, 540));
                princess.CollisionColorArray = Fill(32 * 32, Color.White);
                // At (40, 568) she stands right under the hero, dropped at (40, 540), so they
                // touch within ten steps.
                Put(princess, level, new Vector2(40, 568));

                m_game.Step(10);
                // With no hits taken, finishing sets the eternal star reward and records a
                // HardCore score of 0 at the end completion.
                Assert.Equal(EGameStatus.CompletedLevel, level.CurrentHero.GameStatus);
                Assert.Equal((int)ECompletion.TheEnd, level.CurrentHero.Completion.GetValue());
                Assert.True(GamerProgression.ms_gamerProgression.Rewards.EternalStar.MyBool);
                Assert.Single(Storage.Instance.GetLocalHighscores("HardCore"), s => s.Score == 0 && s.Completion == (int)ECompletion.TheEnd);
                // The level menu's type is checked by name rather than with typeof.
                Assert.Equal("LevelMenuScreen", m_game.Top.GetType().Name);

                // Enter on the level menu starts the same difficulty again as a new gameplay
                // screen, alone on the stack.
                GameFixture.Press(m_game.Top, Keys.Enter);
                m_game.Step(70);
                GameplayScreen again = Assert.IsType<GameplayScreen>(m_game.Screens.GetScreens().Single());
                Assert.Equal(EGamerLevel.HardCore, DifficultyOf(again));
            }
            finally
            {
                m_game.SetRealMarketPlace(true);
            }
        }

        [Fact]
        public void PauseStopsThePlayAndTheClockResumeGoesOnAndQuitCountsARageQuitAndGoesToTheMainMenu()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Easy);
            // Dropped at Y 300, far above the floor at 600, the hero is still falling when the
            // pause comes, so movement after resuming shows.
            Hero hero = Isolate(gameplay, new Vector2(40, 300)).CurrentHero;
            int rageQuits = GamerProgression.ms_gamerProgression.Flopwards.RageQuit10.MyInt;

            // Escape opens the pause menu as a popup over the gameplay screen.
            GameFixture.Press(gameplay, Keys.Escape);
            MenuScreen pause = Assert.IsAssignableFrom<MenuScreen>(m_game.Top);
            Assert.True(pause.IsPopup);
            Point position = hero.WorldPosition;
            long time = Time.GetTotalPlayedTime();
            // Thirty steps under the pause move neither the hero nor the played-time clock.
            m_game.Step(30);
            Assert.Equal(position, hero.WorldPosition);
            Assert.Equal(time, Time.GetTotalPlayedTime());
            // Neither reading the clock nor calling Time.Pause after a 50 ms sleep adds the paused
            // time to the total.
            Time.Get(out int hours, out int minutes, out int seconds);
            System.Threading.Thread.Sleep(50);
            Time.Pause();
            Assert.Equal(time, Time.GetTotalPlayedTime());

            // Enter on the first pause entry resumes play, and the falling hero's Y grows again.
            GameFixture.Press(pause, Keys.Enter);
            m_game.Step(30);
            Assert.Same(gameplay, m_game.Top);
            Assert.True(hero.WorldPosition.Y > position.Y);

            GameFixture.Press(gameplay, Keys.Escape);
            pause = (MenuScreen)m_game.Top;
            m_game.Step(30);
            // Right moves to the quit entry; the rage quit counter rises as soon as Enter is
            // pressed, before the screens change.
            GameFixture.Press(pause, Keys.Right);
            GameFixture.Press(pause, Keys.Enter);
            Assert.Equal(rageQuits + 1, GamerProgression.ms_gamerProgression.Flopwards.RageQuit10.MyInt);
            m_game.Step(70);
            // After the transition only the background and the main menu remain.
            Assert.Equal(new[] { typeof(TempleDeathBackgroundScreen), typeof(MainMenuScreen) }, m_game.Screens.GetScreens().Select(s => s.GetType()));
        }

        [Fact]
        public void TheGhostFollowsTheCheckpointsUpToTheLastOneWhenTheHeroIsThere()
        {
            Hero hero = Play(EGamerLevel.Medium).CurrentLevel.CurrentHero;
            CheckPointManager checkPoints = hero.CurrentCheckPointManager;
            // The hero is put on the last checkpoint, and the ghost starts two checkpoints behind
            // it.
            int last = checkPoints.CheckPointList.Count - 1;
            checkPoints.CurrentCheckPointIndex = last;
            // 600 pixels a second moves the ghost about ten pixels a frame.
            CheckPointsPathPositionUpdater ghost = new CheckPointsPathPositionUpdater(checkPoints, last - 2, 600, 0, Vector2.Zero, hero);
            // Each update is fed a 16 ms frame, so at 600 pixels a second the ghost moves 9.6
            // pixels per update.
            GameTime frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));
            // At most 3000 updates, about 28,800 pixels of travel, before the assertion reports
            // the ghost stuck short of the last checkpoint.
            for (int i = 0; i < 3000 && ghost.CurrentCheckPointIndex != last; i++)
                ghost.Update(frame);
            Assert.Equal(last, ghost.CurrentCheckPointIndex);
        }

        [Fact]
        public void InTheTrialReachingTheActressCheckpointEndsTheDemoWithTheDemoOverPicture()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Easy);
            Level level = Isolate(gameplay, new Vector2(40, 520));
            CheckPointManager checkPoints = level.CurrentHero.CurrentCheckPointManager;
            // The store checkpoint is the last one in the list and carries the actress completion.
            CheckPoint actress = checkPoints.MarketPlaceCheckPoint;
            Assert.Same(checkPoints.CheckPointList.Last(), actress);
            Assert.Equal((int)ECompletion.Actress, actress.Completion.GetValue());

            // Given a white collision array and put under the hero, it is reached within sixty
            // steps, which in the trial ends the demo.
            actress.CollisionColorArray = Fill(32 * 32, Color.White);
            Put(actress, level, new Vector2(40, 568));
            m_game.Step(60);

            EndingDemoScreen ending = Assert.IsType<EndingDemoScreen>(m_game.Top);
            Assert.Equal(EndingScreen.m_DemoOverPicture, ending.PictureName);
            // The main menu sits under the demo ending on the stack.
            Assert.Contains(m_game.Screens.GetScreens(), s => s is MainMenuScreen);
            // After a TimerClock is made with 0 and one more step runs, the demo ending is still
            // on top.
            new TimerClock(0);
            m_game.Step();
            Assert.Same(ending, m_game.Top);
        }

        [Fact]
        public void TheSavedScreenStackBringsBackTheLevelTheHeroPlaceHitsCheckpointsCompletionAndPlayedTime()
        {
            GameplayScreen gameplay = Play(EGamerLevel.Medium);
            // Forty steps settle the hero on the floor before its place is recorded.
            Hero hero = Isolate(gameplay, new Vector2(60, 540)).CurrentHero;
            m_game.Step(40);
            Point position = hero.WorldPosition;
            hero.NbHits = 4;
            CheckPointManager checkPoints = hero.CurrentCheckPointManager;
            // The snake room's zone, then a shown checkpoint past it that names no zone.
            CheckPoint snakeRoom = CheckPointOf(hero, ECompletion.SnakeRoom);
            checkPoints.SetAsActive(snakeRoom, hero);
            // The first shown checkpoint after the snake room is the one the restored hero must
            // come back to, both as active and as current.
            int reached = checkPoints.CheckPointList.First(c => c.Index > snakeRoom.Index && c.Visible).Index;
            checkPoints.SetCurrentCheckpoint(checkPoints.CheckPointList[reached], hero);
            // Played time is set to 90 seconds in ticks; the restored total may grow by up to ten
            // seconds during the steps that follow.
            Time.Set(TimeSpan.FromSeconds(90).Ticks);
            // The screen stack is written to storage and then replaced by the main menu, so
            // restoring has to rebuild the gameplay screen.
            m_game.Screens.SerializeState();
            GameplayScreen.LoadMainMenu(m_game.Screens, null);
            m_game.Step(70);

            try
            {
                // DeserializeState returns true when it brought a stack back; the restored
                // gameplay screen is a new instance carrying the saved level, place, hits,
                // checkpoints, completion and time.
                Assert.True(m_game.Screens.DeserializeState());
                GameplayScreen restored = Assert.IsType<GameplayScreen>(m_game.Top);
                Assert.NotSame(gameplay, restored);
                Hero restoredHero = restored.CurrentLevel.CurrentHero;
                Assert.Equal(EGamerLevel.Medium, DifficultyOf(restored));
                Assert.Equal(position, restoredHero.WorldPosition);
                Assert.Equal(4, restoredHero.NbHits);
                Assert.Equal(reached, restoredHero.CurrentCheckPointManager.ActiveCheckPoint.Index);
                Assert.Equal(reached, restoredHero.CurrentCheckPointManager.CurrentCheckPointIndex);
                // Completion stays the snake room's because the reached checkpoint names no zone.
                Assert.Equal((int)ECompletion.SnakeRoom, restoredHero.Completion.GetValue());
                Assert.InRange(Time.GetTotalPlayedTime(), TimeSpan.FromSeconds(90).Ticks, TimeSpan.FromSeconds(100).Ticks);
            }
            finally
            {
                // The state files are deleted even on failure, so no later run restores this
                // stack.
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    store.DeleteFile(@"State\File.dat");
                    store.DeleteFile(@"State\File0.dat");
                }
            }
        }

        [Fact]
        public void EachForsterBoardCalledIsThrownFromTheConveyorsEndAndOnlyTheLastStaysInTheLevel()
        {
            Level level = Isolate(Play(EGamerLevel.Medium), new Vector2(40, 560));
            // The call for the board is the contact trigger of the simple collision actor placed
            // at (1134, 118) among the far dynamic objects.
            ContactTrigger call = level.FarDynamicObjects.OfType<SimpleCollisionActor>().Single(a => a.LocalPosition == new Vector2(1134, 118)).CurrentContactTrigger;
            // Counted before any call, to show at the end that only one board stays.
            int objects = level.NearDynamicObjects.Count;

            // The board runs along the conveyor, then is thrown at its end; then it can be called again.
            List<Platform> boards = new List<Platform>();
            for (int k = 0; k < 3; k++)
            {
                // A call succeeds and adds a board last among the near objects; a second call at
                // once is refused while that board is on its way.
                Assert.True(call.TryDo(level.CurrentHero, new CollisionStruct()));
                Platform board = (Platform)level.NearDynamicObjects.Last();
                Assert.False(call.TryDo(level.CurrentHero, new CollisionStruct()));
                // Steps, at most 300 times, until the board's updater becomes a
                // GravityPositionUpdater, the sign that it was thrown; it must then be within 10
                // pixels of (543, 206), the conveyor's end.
                for (int i = 0; i < 300 && !(board.PositionUpdater is GravityPositionUpdater); i++)
                    m_game.Step();
                Assert.InRange(board.WorldPosition.X, 533, 553);
                Assert.InRange(board.WorldPosition.Y, 196, 216);
                boards.Add(board);
            }
            // After three calls the near objects hold one board more than before, and that board
            // is the third.
            Assert.Equal(objects + 1, level.NearDynamicObjects.Count);
            Assert.Same(boards[2], level.NearDynamicObjects.Last());
        }

        [Fact]
        public void ACheckpointActivationOnlyMovesForwardAndSetsTheCompletionOfItsZone()
        {
            Hero hero = Play(EGamerLevel.Easy).CurrentLevel.CurrentHero;
            CheckPointManager checkPoints = hero.CurrentCheckPointManager;
            CheckPoint snakeRoom = CheckPointOf(hero, ECompletion.SnakeRoom);

            // The second activation, of the checkpoint at index 3, leaves the snake room active
            // and its completion set.
            checkPoints.SetAsActive(snakeRoom, hero);
            checkPoints.SetAsActive(checkPoints.CheckPointList[3], hero);
            Assert.Same(snakeRoom, checkPoints.ActiveCheckPoint);
            Assert.Equal((int)ECompletion.SnakeRoom, hero.Completion.GetValue());
            // A hit sends the hero to the active checkpoint, the snake room's at (395, 408).
            hero.HandleHit(null);
            Assert.Equal(new Point(395, 408), hero.WorldPosition);
        }
    }
}
