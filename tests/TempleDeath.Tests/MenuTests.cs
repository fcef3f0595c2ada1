/*
 * Drives the main menu of a shared game through keyboard presses and made-up gamepad frames, then
 * checks which screen ends up on top after each transition. The constructor finds the single main
 * menu in the fixture's screen stack, and Dispose resets its selection, because every class in the
 * "Game" collection reuses that same game and expects the first entry to be selected. Menus are
 * reached by index through Open. Pad input is built as pad 0 states and handed straight to a
 * screen's HandleInput, so no real device is needed. Static debug flags set by the debug combo
 * outlive a test and are cleared in finally blocks. OptionsRestartTests builds two games of its
 * own to check that the music setting is saved and loaded again.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using Controls;
using PlatformanceBase;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    /// <summary>
    /// Shares the GameFixture passed to the constructor with the other "Game" classes, so each test
    /// must end with the main menu back on top.
    /// </summary>
    [Collection("Game")]
    public class MenuTests : System.IDisposable
    {
        readonly GameFixture m_game;
        readonly MainMenuScreen m_menu;

        public MenuTests(GameFixture a_game)
        {
            m_game = a_game;
            // Single throws unless exactly one MainMenuScreen is in the stack, so a test that left
            // a second main menu open makes this constructor fail.
            m_menu = a_game.Screens.GetScreens().OfType<MainMenuScreen>().Single();
        }

        /// <summary>
        /// Leaves the main menu on its first entry, where the other tests expect it.
        /// </summary>
        public void Dispose()
        {
            // Five presses cover the highest index the tests open, which is 5.
            for (int i = 0; i < 5; i++)
                GameFixture.Press(m_menu, Keys.Left);
        }

        /// <summary>
        /// Selects entry a_index of a grid menu (Left to the first, then Right) and picks it.
        /// </summary>
        public static GameScreen Open(GameFixture a_game, MenuScreen a_menu, int a_index)
        {
            // Going to the first entry first makes the result independent of the current
            // selection. For example, a_index 3 gives five Left presses, then three Right presses,
            // then Enter.
            for (int i = 0; i < 5; i++)
                GameFixture.Press(a_menu, Keys.Left);
            for (int i = 0; i < a_index; i++)
                GameFixture.Press(a_menu, Keys.Right);
            GameFixture.Press(a_menu, Keys.Enter);
            // Forty frames let the opening transition finish before Top is read.
            a_game.Step(40);
            return a_game.Top;
        }

        /// <summary>
        /// A pad state built as MonoGame's SDL backend builds a real pad's: the D-pad only in DPad.
        /// </summary>
        static GamePadState Pad(params Buttons[] a_buttons)
        {
            // The D-pad is masked out of GamePadButtons and reported only through GamePadDPad, so
            // screens that read the D-pad see it where a real pad puts it.
            Buttons dPad = Buttons.DPadUp | Buttons.DPadDown | Buttons.DPadLeft | Buttons.DPadRight;
            // Seeding with 0 makes Pad() with no arguments an all-released state. Pad(Buttons.X,
            // Buttons.DPadUp) sets X in the buttons and Up in the D-pad.
            Buttons pressed = a_buttons.Aggregate((Buttons)0, (all, b) => all | b);
            System.Func<Buttons, ButtonState> state = b => (pressed & b) != 0 ? ButtonState.Pressed : ButtonState.Released;
            return new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(pressed & ~dPad),
                                    new GamePadDPad(state(Buttons.DPadUp), state(Buttons.DPadDown), state(Buttons.DPadLeft), state(Buttons.DPadRight)));
        }

        /// <summary>
        /// Hands one frame of pad input to a screen: a_last before, a_current now.
        /// </summary>
        static void PadInput(GameScreen a_screen, GamePadState a_last, GamePadState a_current)
        {
            // Only pad 0 is filled, and every other player's state stays at its default.
            InputState input = new InputState();
            input.LastGamePadStates[0] = a_last;
            input.CurrentGamePadStates[0] = a_current;
            a_screen.HandleInput(input);
        }

        /// <summary>
        /// Enters the debug menu's secret sequence of eleven pad inputs.
        /// </summary>
        static void EnterCombo(GameScreen a_debugMenu)
        {
            Buttons[] combo = { Buttons.DPadUp, Buttons.DPadLeft, Buttons.DPadDown, Buttons.DPadRight, Buttons.X, Buttons.Y,
                                Buttons.X, Buttons.DPadRight, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadUp };
            foreach (Buttons button in combo)
            {
                // Each input is a press frame followed by a release frame. The two X entries
                // therefore count as separate presses, as the two-X combo check in the debug test
                // requires.
                PadInput(a_debugMenu, Pad(), Pad(button));
                PadInput(a_debugMenu, Pad(button), Pad());
            }
        }

        /// <summary>
        /// Sends one press frame with no release, then waits 40 frames for the closing transition.
        /// </summary>
        void Leave(GameScreen a_screen, Buttons a_button)
        {
            PadInput(a_screen, Pad(), Pad(a_button));
            m_game.Step(40);
        }

        [Fact]
        public void OptionsSecondEntryShowsTheControlsPictureUntilBackIsPressed()
        {
            // Index 3 opens the options menu. Down then Enter picks its second entry.
            MenuScreen settings = (MenuScreen)Open(m_game, m_menu, 3);
            GameFixture.Press(settings, Keys.Down);
            GameFixture.Press(settings, Keys.Enter);
            m_game.Step(40);
            ControlsScreen controls = Assert.IsType<ControlsScreen>(m_game.Top);
            Assert.Equal(ScreenState.Active, controls.ScreenState);

            // The pad's Back button closes the controls picture. Escape then closes the options
            // menu itself.
            Leave(controls, Buttons.Back);
            Assert.Same(settings, m_game.Top);
            GameFixture.Press(settings, Keys.Escape);
            m_game.Step(40);
            Assert.Same(m_menu, m_game.Top);
        }

        [Fact]
        public void DebugMenuComboShowsTheNetworkOverlayAndAddsTheExceptionEntry()
        {
            MenuScreen debug = (MenuScreen)Open(m_game, m_menu, 4);
            // The type is checked by name rather than with IsType.
            Assert.Equal("DebugMenuScreen", debug.GetType().Name);
            // Before the combo, the debug menu has no entries.
            Assert.Empty(StartTests.Entries(debug));
            try
            {
                // A combo of two X presses. press has X now and nothing before, while release has
                // X before and nothing now.
                InputCombo twice = new InputCombo(new[] { Pad(Buttons.X), Pad(Buttons.X) });
                InputState press = new InputState(), release = new InputState();
                press.CurrentGamePadStates[0] = release.LastGamePadStates[0] = Pad(Buttons.X);
                // One press plus one release does not complete it, and both calls run because the
                // first one returns false. The next press completes it, so a repeated button only
                // counts after a release in between.
                Assert.False(twice.HandleInput(press, 0) || twice.HandleInput(release, 0));
                Assert.True(twice.HandleInput(press, 0));

                EnterCombo(debug);
                // The combo sets two static switches and adds exactly one icon entry.
                Assert.True(ScreenManager.ms_drawNetworkDebugInfos);
                Assert.True(ExceptionHandler.StoreExceptionInfos);
                Assert.IsType<MenuEntryIcon>(StartTests.Entries(debug).Single());
                m_game.Step(40);
            }
            finally
            {
                // The switches are static, so they are reset here to keep later tests on the
                // shared game unaffected.
                ScreenManager.ms_drawNetworkDebugInfos = false;
                ExceptionHandler.StoreExceptionInfos = false;
            }
            Leave(debug, Buttons.B);
            Assert.Same(m_menu, m_game.Top);
        }

        [Fact]
        public void AnExceptionCaughtAfterTheComboIsARowOfTheExceptionScreen()
        {
            try
            {
                EnterCombo(Open(m_game, m_menu, 4));
                // With exception storing switched on by the combo, this throwing delegate is
                // recorded under the label "Menu test". The row check below then finds that label
                // and the message "boom".
                ExceptionHandler.TRY_CATCH(delegate { throw new System.InvalidOperationException("boom"); }, delegate { }, "Menu test");
                // Escape closes the first debug menu, so the one opened next is built again.
                GameFixture.Press(m_game.Top, Keys.Escape);
                m_game.Step(40);

                // Built again, the debug menu selects its exception entry first.
                GameScreen debug = Open(m_game, m_menu, 4);
                GameFixture.Press(debug, Keys.Enter);
                m_game.Step(40);
                ExceptionInfosScreen screen = Assert.IsType<ExceptionInfosScreen>(m_game.Top);
                // Reads SingleControlScreen's private RootControl through reflection. Its child at
                // index 2 holds one row per stored exception.
                Control rows = ((Control)typeof(SingleControlScreen).GetField("RootControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(screen))[2];
                // The newest exception is the last row. Its first cell equals the row count, its
                // second cell holds the label and its third holds the message.
                Control row = rows[rows.ChildCount - 1];
                Assert.Equal(rows.ChildCount.ToString(), ((TextControl)row[0]).Text);
                Assert.Equal("Menu test", ((TextControl)row[1]).Text);
                Assert.Equal("boom", ((TextControl)row[2]).Text);

                // Back returns to the debug menu, and B then closes the debug menu.
                Leave(screen, Buttons.Back);
                Assert.Same(debug, m_game.Top);
                Leave(debug, Buttons.B);
            }
            finally
            {
                ScreenManager.ms_drawNetworkDebugInfos = false;
                ExceptionHandler.StoreExceptionInfos = false;
            }
            Assert.Same(m_menu, m_game.Top);
        }

        [Fact]
        public void InTrialTheBuyEntryOpensNoStoreAndTheGameStaysInTrial()
        {
            // Five entries plus the Buy entry at index 5.
            Assert.Equal(6, StartTests.Entries(m_menu).Count);
            // In trial mode, picking Buy leaves the main menu on top, and the entry count does not
            // change.
            Assert.Same(m_menu, Open(m_game, m_menu, 5));
            Assert.True(GameStateManagementGame.IsTrialMode());
            Assert.Equal(6, StartTests.Entries(m_menu).Count);
        }
    }

    /// <summary>
    /// Not in the "Game" collection: each using block creates and disposes its own game, standing
    /// for two separate starts.
    /// </summary>
    public class OptionsRestartTests
    {
        [Fact]
        public void TheOptionsSoundEntryTurnsTheMusicOffAndItStaysOffAfterARestart()
        {
            using (GameFixture game = new GameFixture())
            {
                game.Step(40);
                MenuScreen settings = (MenuScreen)MenuTests.Open(game, game.Screens.GetScreens().OfType<MainMenuScreen>().Single(), 3);
                Assert.Equal("SettingsMenuScreen", settings.GetType().Name);
                // The first options entry is the music switch.
                MenuEntryText sound = Assert.IsType<MusicMenuEntry>(StartTests.Entries(settings)[0]);
                Assert.Equal("Sound: On", sound.Text);
                // One Enter changes both the label and the media player volume straight away, with
                // no frames stepped.
                GameFixture.Press(settings, Keys.Enter);
                Assert.Equal("Sound: Off", sound.Text);
                Assert.Equal(0f, MediaPlayer.Volume);
            }

            // A new process starts at full volume.
            MediaPlayer.Volume = 1f;
            using (GameFixture game = new GameFixture())
            {
                // The second game loads the saved Off setting and applies it, even though the
                // volume was set back to 1 just before.
                Assert.Equal(VolumeStates.Off, GamerProgression.ms_gamerProgression.Options.Volume);
                Assert.Equal(0f, MediaPlayer.Volume);

                MenuScreen settings = (MenuScreen)MenuTests.Open(game, game.Screens.GetScreens().OfType<MainMenuScreen>().Single(), 3);
                Assert.Equal("Sound: Off", ((MenuEntryText)StartTests.Entries(settings)[0]).Text);
                // Switching back on restores full volume and the saved On setting, so later games
                // start with music.
                GameFixture.Press(settings, Keys.Enter);
                Assert.Equal(1f, MediaPlayer.Volume);
                Assert.Equal(VolumeStates.On, GamerProgression.ms_gamerProgression.Options.Volume);
            }
        }
    }
}
