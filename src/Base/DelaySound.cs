using Microsoft.Xna.Framework.Audio;

namespace Base
{
    /// <summary>
    /// A sound that plays again only once its delay has passed since it last played.
    /// </summary>
    public class DelaySound
    {
        public DelaySound(long a_delayTicks, SoundEffect a_sound)
        {
            DelayTicks = a_delayTicks;
            Sound = a_sound;
        }

        public long LastTimeTicksPlayed { get; set; }

        public long DelayTicks { get; private set; }

        public SoundEffect Sound { get; private set; }
    }
}
