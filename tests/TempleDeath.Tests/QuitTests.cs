/*
 * Checks that confirming quit from the main menu ends the game and that progress and scores made
 * beforehand survive into the next start. The first game raises a progression counter by one, adds
 * a local highscore, then opens the quit box from the main menu and confirms it. The test listens
 * for the Exiting event while one frame runs. The counter is then zeroed in memory before a second
 * game starts. The second game's assertions can therefore only pass if the value and the score
 * come back from storage.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Base;
using Highscores2;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    public class QuitTests
    {
        [Fact]
        public void ConfirmingTheQuitClosesTheGameAfterSavingScoresAndProgressThatLoadAtTheNextStart()
        {
            // Only gives hits a value for use after the block. The real value is read again once
            // the game has loaded progression.
            int hits = GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt;
            using (GameFixture game = new GameFixture())
            {
                // Example: a stored value of 4 makes hits 5, and the second game must then load 5.
                hits = GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt + 1;
                GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt = hits;
                Storage.Instance.AddLocalHighscore(new Highscore(new DateTime(2020, 1, 2), "Quitter", "Medium", 7, -70, 3, string.Empty));
                game.Step(40);

                MainMenuScreen menu = game.Screens.GetScreens().OfType<MainMenuScreen>().Single();
                GameFixture.Press(menu, Keys.Escape);
                MessageMenuScreen box = Assert.IsType<MessageMenuScreen>(game.Top);
                // Thirty frames let the box finish appearing before it takes input.
                game.Step(30);
                // Cancel is selected first, so Right moves to the confirm entry.
                GameFixture.Press(box, Keys.Right);
                GameFixture.Press(box, Keys.Enter);

                bool exiting = false;
                // Subscribes before running the frame in which the confirmed quit takes effect.
                game.Game.Exiting += delegate { exiting = true; };
                game.Game.RunOneFrame();
                Assert.True(exiting);
            }

            // Zeroing the in-memory counter means the check below only passes if the saved value
            // is loaded again.
            GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt = 0;
            using (GameFixture game = new GameFixture())
            {
                Assert.Equal(hits, GamerProgression.ms_gamerProgression.Flopwards.Hit100.MyInt);
                Assert.Contains(Storage.Instance.GetLocalHighscores("Medium"), s => s.Gamertag == "Quitter" && s.Score == 7);
            }
        }
    }
}
