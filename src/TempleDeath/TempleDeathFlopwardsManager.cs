/*
 * Flopward manager that registers eight rewards, each bound to a field of the saved progression's
 * Flopwards record, and processes them when gameplay events happen. Initialize must run first: it
 * sizes the reward array, loads the message background and registers every item before the base
 * initialization runs. Gameplay then calls HeroHit, HeroGhosted or PauseQuitGameplay. These
 * process the matching items and save progression whenever a processed item reports true.
 */
using Base;
using PlatformanceBase;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;
using Microsoft.Xna.Framework.Graphics;

namespace TempleDeath
{
    public class TempleDeathFlopwardsManager : BaseRewardsManager
    {
        public TempleDeathFlopwardsManager()
        {
        }

        public override void Initialize(ScreenManager a_screenManager, ContentManager a_content)
        {
            // Sized by the enum's Count member, so each status value indexes its own slot.
            m_rewardsArray = new BaseRewardItem[(int)EFlopwardsStatus.Count];
            m_msgBackground = a_content.Load<Texture2D>("Menu/endDemoMenuTex");
            m_fontScale = 0.5f;

            // Every item shares this one text position; only the per-item Point and strings
            // differ.
            Point textPos = new Point(166, 90);
            // Integer items take a target count as their last argument, here 100. Boolean items
            // have no target.
            RegisterReward((int)EFlopwardsStatus.Hit100,
            new RewardItemInt(
            "?.?.?\n", Color.White, textPos,
            "M2", "M4", "NewCountPool", new Point(210, 142),
            GamerProgression.ms_gamerProgression.Flopwards.Hit100, 100));
            RegisterReward((int)EFlopwardsStatus.Hit500,
            new RewardItemInt(
            "?.a.?\n", Color.White, textPos,
            "M1", "M0", "NewCountPool", new Point(448, 162),
            GamerProgression.ms_gamerProgression.Flopwards.Hit500, 500));
            RegisterReward((int)EFlopwardsStatus.Hit1000,
            new RewardItemInt(
            "a.?.?\n", Color.White, textPos,
            "M10", "M2", "NewCountPool", new Point(696, 138),
            GamerProgression.ms_gamerProgression.Flopwards.Hit1000, 1000));
            RegisterReward((int)EFlopwardsStatus.Hit2000,
            new RewardItemInt(
            "?.?.a\n", Color.White, textPos,
            "M11", "M8", "NewCountPool", new Point(927, 106),
            GamerProgression.ms_gamerProgression.Flopwards.Hit2000, 2000));
            RegisterReward((int)EFlopwardsStatus.Ghost10,
            new RewardItemInt(
            "?.?.a\n", Color.White, textPos,
            "M11", "M9", "NewCountPool", new Point(939, 381),
            GamerProgression.ms_gamerProgression.Flopwards.Ghost10, 10));
            RegisterReward((int)EFlopwardsStatus.GhostPool,
            new RewardItemBool(
            "?.N.a\n", Color.White, textPos,
            "M13", "M15", "NewCountPool", new Point(418, 389),
            GamerProgression.ms_gamerProgression.Flopwards.GhostPool));
            RegisterReward((int)EFlopwardsStatus.SoClose,
            new RewardItemBool(
            "aI?.?\n", Color.White, textPos,
            "M7", "M5", "NewCountPool", new Point(720, 389),
            GamerProgression.ms_gamerProgression.Flopwards.SoClose));
            RegisterReward((int)EFlopwardsStatus.RageQuit10,
            new RewardItemInt(
            "?.x.?\n", Color.White, textPos,
            "M26", "M16", "NewCountPool", new Point(210, 377),
            GamerProgression.ms_gamerProgression.Flopwards.RageQuit10, 10));
            // Base initialization runs last, after every slot is filled.
            base.Initialize(a_screenManager, a_content);
        }   
        
        protected void ProcessRewardAndSaveIfNeeded(int a_rewardIndex)
        {
            // Saves only when processing returns true, which avoids a save on every call.
            if (ProcessReward(a_rewardIndex))
                GamerProgression.Save();
        }

        public void HeroHit()
        {
            // Each hit processes all four hit counters, not only the next one that has not been
            // reached.
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.Hit100);
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.Hit500);
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.Hit1000);
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.Hit2000);
        }

        public void HeroGhosted(Level a_level)
        {
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.Ghost10);
            // Ghost10 is processed on every ghosting. A pool checkpoint takes precedence, so at
            // most one of GhostPool and SoClose is processed.
            if (a_level.CurrentCheckpointIsAPoolOne())
                ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.GhostPool);
            else if (a_level.CurrentCheckpointIsTheLastOne())
                ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.SoClose);
        }

        public void PauseQuitGameplay()
        {
            ProcessRewardAndSaveIfNeeded((int)EFlopwardsStatus.RageQuit10);
        }
    }
}
