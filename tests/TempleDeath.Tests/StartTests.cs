/*
 * Checks the state right after start: the background and the trial main menu in the stack, the
 * title music queued, moving the selection, and cancelling the quit box. The assembly attribute
 * turns off parallel runs, so the shared game and the static switches are used by one test at a
 * time. Entries and Selected read MenuScreen's private entry list and selected index through
 * reflection. The other test classes reuse both helpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Base;
using TempleDeath;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TempleDeath.Tests
{
    [Collection("Game")]
    public class StartTests
    {
        readonly GameFixture m_game;

        public StartTests(GameFixture a_game)
        {
            m_game = a_game;
        }

        public static List<MenuEntry> Entries(MenuScreen a_menu)
        {
            // Returns the menu's own list object, so it reflects entries added later, such as the
            // debug menu's entry.
            return (List<MenuEntry>)typeof(MenuScreen).GetField("menuEntries", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_menu);
        }

        public static int Selected(MenuScreen a_menu)
        {
            return (int)typeof(MenuScreen).GetField("m_selectedEntry", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_menu);
        }

        [Fact]
        public void StartShowsTheTrialMainMenuOverTheBackgroundAndMovesItsSelection()
        {
            GameScreen[] screens = m_game.Screens.GetScreens();
            // The background is at the bottom of the stack, with the main menu just above it.
            Assert.IsType<TempleDeathBackgroundScreen>(screens[0]);
            MainMenuScreen menu = Assert.IsType<MainMenuScreen>(screens[1]);
            m_game.Step(40);

            // Five entries and, in trial, the Buy entry; the title music was asked for.
            Assert.Equal(6, Entries(menu).Count);
            Assert.True(GameStateManagementGame.IsTrialMode());
            // Only checks that a song is active; the song itself is not checked.
            Assert.NotNull(MediaPlayer.Queue.ActiveSong);

            // Right then Left returns the selection to the first entry, as the other tests expect
            // it.
            GameFixture.Press(menu, Keys.Right);
            Assert.Equal(1, Selected(menu));
            GameFixture.Press(menu, Keys.Left);
            Assert.Equal(0, Selected(menu));
        }

        [Fact]
        public void EscapeAsksToQuitAndCancelReturns()
        {
            MainMenuScreen menu = m_game.Screens.GetScreens().OfType<MainMenuScreen>().Single();
            GameFixture.Press(menu, Keys.Escape);
            MessageMenuScreen box = Assert.IsType<MessageMenuScreen>(m_game.Top);
            // Thirty frames let the box's transition finish before Enter is sent.
            m_game.Step(30);

            // The cancel icon is selected first.
            GameFixture.Press(box, Keys.Enter);
            m_game.Step(30);
            Assert.Same(menu, m_game.Top);
        }
    }
}
