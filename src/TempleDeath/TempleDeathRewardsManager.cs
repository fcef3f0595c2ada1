/*
 * Builds a table of nine reward items indexed by ERewardStatus, each tied to a flag read from
 * GamerProgression, and maps a won game's difficulty and hit count to exactly one of them.
 * Progression is saved only when the base class reports that processing the reward changed
 * something. A static holder creates and initializes the rewards manager and then the flopwards
 * manager. Until that holder's Initialize runs, both of its accessors return null.
 */
using Base;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;


namespace TempleDeath
{
    /// <summary>
    /// Manage rewards
    /// </summary>
    public class TempleDeathRewardsManager : BaseRewardsManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public TempleDeathRewardsManager()
        {
        }

        /// <summary>
        /// Initialize Menu Manager ressources
        /// </summary>
        /// <param name="a_screenManager">Screen Manager</param>
        /// <param name="a_content">Content Manager</param>
        public override void Initialize(ScreenManager a_screenManager, ContentManager a_content)
        {
            // Initialize properties
            m_rewardsArray = new BaseRewardItem[(int)ERewardStatus.Count];
            // The array allocated just above has ERewardStatus.Count = 9 slots, one per
            // RegisterReward call below, so adding a reward needs a new enum value placed before
            // Count.
            m_msgBackground = a_content.Load<Texture2D>("TempleDeath/Rewards/gainbackground");
            m_fontScale = 0.5f;

            // All nine items share this background position; only the per-item Point passed to
            // each RewardItemBool differs.
            Point backgroundPos = new Point(166, 90);

            // Each item gets a base asset path, locked and unlocked asset paths, a font, a screen
            // position and the progression flag as it stands when Initialize runs. Later changes
            // to GamerProgression are not re-read here.
            RegisterReward((int)ERewardStatus.PostCard, new RewardItemBool("TempleDeath/Rewards/postcard", Color.White, backgroundPos, "TempleDeath/Rewards/postcard_locked", "TempleDeath/Rewards/postcard_unlocked", "work_in_progress.spritefont", new Point(480, 151), GamerProgression.ms_gamerProgression.Rewards.PostCard));
            RegisterReward((int)ERewardStatus.Photo, new RewardItemBool("TempleDeath/Rewards/photo", Color.White, backgroundPos, "TempleDeath/Rewards/photo_locked", "TempleDeath/Rewards/photo_unlocked", "work_in_progress.spritefont", new Point(660, 127), GamerProgression.ms_gamerProgression.Rewards.Photo));
            RegisterReward((int)ERewardStatus.Poster, new RewardItemBool("TempleDeath/Rewards/poster", Color.White, backgroundPos, "TempleDeath/Rewards/poster_locked", "TempleDeath/Rewards/poster_unlocked", "work_in_progress.spritefont", new Point(828, 99), GamerProgression.ms_gamerProgression.Rewards.Poster));
            RegisterReward((int)ERewardStatus.WhiteBra, new RewardItemBool("TempleDeath/Rewards/bra01", Color.White, backgroundPos, "TempleDeath/Rewards/bra01_locked", "TempleDeath/Rewards/bra01_unlocked", "work_in_progress.spritefont", new Point(504, 319), GamerProgression.ms_gamerProgression.Rewards.WhiteBra));
            RegisterReward((int)ERewardStatus.BlackBra, new RewardItemBool("TempleDeath/Rewards/bra02", Color.White, backgroundPos, "TempleDeath/Rewards/bra02_locked", "TempleDeath/Rewards/bra02_unlocked", "work_in_progress.spritefont", new Point(660, 303), GamerProgression.ms_gamerProgression.Rewards.BlackBra));
            RegisterReward((int)ERewardStatus.PinkBra, new RewardItemBool("TempleDeath/Rewards/bra03", Color.White, backgroundPos, "TempleDeath/Rewards/bra03_locked", "TempleDeath/Rewards/bra03_unlocked", "work_in_progress.spritefont", new Point(860, 287), GamerProgression.ms_gamerProgression.Rewards.PinkBra));
            // The three star rewards use "_unlocked_tex" asset names, unlike the other six.
            RegisterReward((int)ERewardStatus.MovieStar, new RewardItemBool("TempleDeath/Rewards/star01", Color.White, backgroundPos, "TempleDeath/Rewards/star01_locked", "TempleDeath/Rewards/star01_unlocked_tex", "work_in_progress.spritefont", new Point(489, 486), GamerProgression.ms_gamerProgression.Rewards.MovieStar));
            RegisterReward((int)ERewardStatus.SuperStar, new RewardItemBool("TempleDeath/Rewards/star02", Color.White, backgroundPos, "TempleDeath/Rewards/star02_locked", "TempleDeath/Rewards/star02_unlocked_tex", "work_in_progress.spritefont", new Point(656, 491), GamerProgression.ms_gamerProgression.Rewards.SuperStar));
            RegisterReward((int)ERewardStatus.EternalStar, new RewardItemBool("TempleDeath/Rewards/star03", Color.White, backgroundPos, "TempleDeath/Rewards/star03_locked", "TempleDeath/Rewards/star03_unlocked_tex", "work_in_progress.spritefont", new Point(820, 463), GamerProgression.ms_gamerProgression.Rewards.EternalStar));

            // base.Initialize runs only after every slot has been registered, so the base sees the
            // full table.
            base.Initialize(a_screenManager, a_content);
        }

        /// <summary>
        /// Process a reward at a given index
        /// </summary>
        /// <param name="a_rewardIndex">Reward index</param>
        protected void ProcessRewardAndSaveIfNeeded(int a_rewardIndex)
        {
            // Saving depends on ProcessReward returning true, so a win that returns false causes
            // no write.
            if (base.ProcessReward(a_rewardIndex))
            {
                GamerProgression.Save();
            }
        }

        /// <summary>
        /// Called when the player has won
        /// </summary>
        /// <param name="a_gamerLevel">Gamer level</param>
        /// <param name="a_nbHits">Number of hits to raise the ennemies face</param>
        public void Win(EGamerLevel a_gamerLevel, int a_nbHits)
        {
            // Each difficulty splits hits into three bands: 30 or more, 1 to 29, and 0 or less.
            // For example, Medium with 12 hits gives BlackBra, and HardCore with 0 hits gives
            // EternalStar. An EGamerLevel value outside these three cases processes no reward.
            switch (a_gamerLevel)
            {
                // Easy
                case EGamerLevel.Easy:
                    // The threshold is inclusive, so 30 hits gives PostCard and 29 gives WhiteBra.
                    if (a_nbHits >= 30)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.PostCard);
                    }
                    else if (a_nbHits > 0)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.WhiteBra);
                    }
                    else
                    {
                        // This branch is reached with zero hits and also with any negative count.
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.MovieStar);
                    }
                    break;

                // Medium
                case EGamerLevel.Medium:
                    if (a_nbHits >= 30)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.Photo);
                    }
                    else if (a_nbHits > 0)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.BlackBra);
                    }
                    else
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.SuperStar);
                    }
                    break;

                // Hard
                case EGamerLevel.HardCore:
                    if (a_nbHits >= 30)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.Poster);
                    }
                    else if (a_nbHits > 0)
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.PinkBra);
                    }
                    else
                    {
                        ProcessRewardAndSaveIfNeeded((int)ERewardStatus.EternalStar);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// This static class enables getting any rewards or flopwards manager from everywhere
    /// </summary>
    public static class TempleDeathSingleton
    {
        /// <summary>
        /// Both fields stay null until Initialize is called.
        /// </summary>
        private static TempleDeathRewardsManager m_rewardsManager = null;  // Do not access directly, use property
        private static TempleDeathFlopwardsManager m_flopwardsManager = null;  // Do not access directly, use property

        /// <summary>
        /// Initialize with a screenmanager and a content
        /// </summary>
        /// <param name="a_screenManager">ScreenManager</param>
        /// <param name="a_content">ContentManager</param>
        public static void Initialize(ScreenManager a_screenManager, ContentManager a_content)
        {
            // The rewards manager is built and initialized before the flopwards manager, and both
            // receive the same screen and content managers.
            m_rewardsManager = new TempleDeathRewardsManager();
            m_rewardsManager.Initialize(a_screenManager, a_content);

            // Calling Initialize a second time replaces both managers with new instances, so
            // references taken earlier from the accessors become stale.
            m_flopwardsManager = new TempleDeathFlopwardsManager();
            m_flopwardsManager.Initialize(a_screenManager, a_content);
        }

        /// <summary>
        /// Rewards manager accessor
        /// </summary>
        public static TempleDeathRewardsManager RewardsManager
        {
            get
            {
                // This returns null if Initialize has not run yet.
                return m_rewardsManager;
            }
        }

        /// <summary>
        /// Flopwards manager accessor
        /// </summary>
        public static TempleDeathFlopwardsManager FlopwardsManager
        {
            get
            {
                return m_flopwardsManager;
            }
        }
    }
}
