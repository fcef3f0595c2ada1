/*
 * Holds the saved reward flags, flopward counters and options, with a reset that returns every
 * tracked value to its starting state.
 */
using Base;
using PlatformanceBase;

namespace TempleDeath
{
    public class TempleDeathData
    {
        /// <summary>
        /// Created inline, so each group exists from construction without a separate setup call.
        /// </summary>
        public BBRewards Rewards = new BBRewards();
        public BBFlopwards Flopwards = new BBFlopwards();
        public BBOptions Options = new BBOptions();

        public TempleDeathData()
        {
        }

        public void InitOptionsParams()
        {
            Options.Volume = VolumeStates.On;
        }

        public void ResetGameAndGamerParams()
        {
            // Options are reset first, which turns volume back on. Then every reward flag is
            // cleared and every flopward counter or flag is zeroed.
            InitOptionsParams();

            Rewards.PostCard.MyBool            = false;
            Rewards.Photo.MyBool               = false;
            Rewards.Poster.MyBool              = false;
            Rewards.WhiteBra.MyBool            = false;
            Rewards.BlackBra.MyBool            = false;
            Rewards.PinkBra.MyBool             = false;
            Rewards.MovieStar.MyBool           = false;
            Rewards.SuperStar.MyBool           = false;
            Rewards.EternalStar.MyBool         = false;

            Flopwards.Hit100.MyInt = 0;
            Flopwards.Hit500.MyInt = 0;
            Flopwards.Hit1000.MyInt = 0;
            Flopwards.Hit2000.MyInt = 0;
            Flopwards.Ghost10.MyInt = 0;
            Flopwards.GhostPool.MyBool = false;
            Flopwards.SoClose.MyBool = false;
            Flopwards.RageQuit10.MyInt = 0;
        }


    }
}
