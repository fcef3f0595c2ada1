/*
 * Checks the reward and Flopwards boards, their counters and their timed messages against the
 * shared game. Item reads a manager's private reward array through reflection, using enum values
 * as indexes. Tests that change saved flags or counters keep the old values, put them back in
 * finally, and call GamerProgression.Save so the stored progression is restored as well.
 * RewardTestsAcrossARestart uses its own two games to check that a won reward is still won after a
 * restart.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using Base;
using BaseDataTypes;
using TempleDeath;
using Xunit;

namespace TempleDeath.Tests
{
    [Collection("Game")]
    public class RewardTests
    {
        readonly GameFixture m_game;

        public RewardTests(GameFixture a_game)
        {
            m_game = a_game;
        }

        public static BaseRewardItem Item(BaseRewardsManager a_manager, int a_index)
        {
            // The enum value cast to int is the array index, and an index past the array's end
            // throws.
            return ((BaseRewardItem[])typeof(BaseRewardsManager).GetField("m_rewardsArray", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(a_manager))[a_index];
        }

        [Fact]
        public void TheFlopwardsIconOpensTheRewardsBoardThenTheFlopwardsBoardAndEscapeClosesThem()
        {
            MainMenuScreen menu = m_game.Screens.GetScreens().OfType<MainMenuScreen>().Single();
            // Two Right presses select the third entry, which opens the Flopwards menu.
            GameFixture.Press(menu, Keys.Right);
            GameFixture.Press(menu, Keys.Right);
            GameFixture.Press(menu, Keys.Enter);
            FlopMenuScreen flop = Assert.IsType<FlopMenuScreen>(m_game.Top);
            m_game.Step(40);

            // Enter on that menu opens the rewards board, and Escape returns to it.
            GameFixture.Press(flop, Keys.Enter);
            Assert.Equal("RewardScreen", m_game.Top.GetType().Name);
            m_game.Step(40);

            GameFixture.Press(m_game.Top, Keys.Escape);
            m_game.Step(40);
            Assert.Same(flop, m_game.Top);
            // The board shows a won reward's done picture.
            Assert.Equal("TempleDeath/Rewards/photo_unlocked", Item(TempleDeathSingleton.RewardsManager, (int)ERewardStatus.Photo).Title);
            GameFixture.Press(flop, Keys.Escape);
            m_game.Step(40);
            Assert.Same(menu, m_game.Top);

            // Moves the selection back to the first entry for the next test on the shared game.
            GameFixture.Press(menu, Keys.Left);
            GameFixture.Press(menu, Keys.Left);
        }

        [Fact]
        public void HitsAndRageQuitsCountTowardTheirFlopwardsUntilOneShowsItsMessageFor3Point5Seconds()
        {
            BBFlopwards flopwards = GamerProgression.ms_gamerProgression.Flopwards;
            // All five counters are saved and restored, not only the two the test sets.
            IntClass[] counters = { flopwards.Hit100, flopwards.Hit500, flopwards.Hit1000, flopwards.Hit2000, flopwards.RageQuit10 };
            int[] saved = counters.Select(c => c.MyInt).ToArray();
            BaseRewardItem hit100 = Item(TempleDeathSingleton.FlopwardsManager, (int)EFlopwardsStatus.Hit100);
            BaseRewardItem rageQuit = Item(TempleDeathSingleton.FlopwardsManager, (int)EFlopwardsStatus.RageQuit10);
            // Each counter is set one step short of its threshold, except Hit100, which is two
            // short. The first HeroHit takes it to 99 with no message. The second reaches 100, and
            // a single rage quit takes the other counter from 9 to 10.
            flopwards.Hit100.MyInt = 98;
            flopwards.RageQuit10.MyInt = 9;
            try
            {
                TempleDeathSingleton.FlopwardsManager.HeroHit();
                Assert.False(hit100.IsMessageDisplayed);
                TempleDeathSingleton.FlopwardsManager.HeroHit();
                TempleDeathSingleton.FlopwardsManager.PauseQuitGameplay();
                Assert.True(hit100.IsMessageDisplayed);
                Assert.True(rageQuit.IsMessageDisplayed);

                // The overlay counts its clock down while it is drawn (16 ms a frame).
                m_game.Step(218);
                Assert.True(hit100.IsMessageDisplayed);
                m_game.Step(1);
                Assert.False(hit100.IsMessageDisplayed);
            }
            finally
            {
                for (int i = 0; i < counters.Length; i++)
                    counters[i].MyInt = saved[i];
                // Saves again so the restored counters replace whatever the hits may have stored.
                GamerProgression.Save();
            }
        }

        [Fact]
        public void ARewardAlreadyWonIsNotWonTwice()
        {
            BoolClass movieStar = GamerProgression.ms_gamerProgression.Rewards.MovieStar;
            bool saved = movieStar.MyBool;
            BaseRewardItem item = Item(TempleDeathSingleton.RewardsManager, (int)ERewardStatus.MovieStar);
            movieStar.MyBool = false;
            try
            {
                // Winning Easy with 0 hits gives this reward while its flag is clear.
                TempleDeathSingleton.RewardsManager.Win(EGamerLevel.Easy, 0);
                Assert.True(item.IsMessageDisplayed);
                // Runs the message clock out so the check below only reacts to a new message.
                item.UpdateMessageClock(3500);
                // The flag is already set, so this second win shows no message.
                TempleDeathSingleton.RewardsManager.Win(EGamerLevel.Easy, 0);
                Assert.False(item.IsMessageDisplayed);
            }
            finally
            {
                movieStar.MyBool = saved;
                GamerProgression.Save();
            }
        }
    }

    public class RewardTestsAcrossARestart
    {
        [Fact]
        public void WinningWithFewHitsShowsTheRewardMessageAndTheBoardShowsItWonAfterARestart()
        {
            bool saved;
            using (GameFixture game = new GameFixture())
            {
                // Reads the flag only after the game has loaded progression.
                saved = GamerProgression.ms_gamerProgression.Rewards.WhiteBra.MyBool;
                GamerProgression.ms_gamerProgression.Rewards.WhiteBra.MyBool = false;
                // An Easy win with 3 hits gives this reward.
                TempleDeathSingleton.RewardsManager.Win(EGamerLevel.Easy, 3);
                Assert.True(RewardTests.Item(TempleDeathSingleton.RewardsManager, (int)ERewardStatus.WhiteBra).IsMessageDisplayed);
            }

            try
            {
                using (GameFixture game = new GameFixture())
                    Assert.True(RewardTests.Item(TempleDeathSingleton.RewardsManager, (int)ERewardStatus.WhiteBra).IsDone());
            }
            finally
            {
                GamerProgression.ms_gamerProgression.Rewards.WhiteBra.MyBool = saved;
                GamerProgression.Save();
            }
        }
    }
}
