using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace Base
{
    /// <summary>
    /// Menu music and menu sounds, and the media player's state and volume.
    /// </summary>
    public static class BaseAudio
    {
        public static AudioInst Instance;

        /// <summary>
        /// The volume the player had when the game started; "sound on" goes back to it.
        /// </summary>
        public static float MediaPlayerVolumeRecord = 1.0f;

        // Indexed by TempleDeath's EAudioTitleGame.
        static string[] m_musicToLoad = new string[] { "Music/MainMenu" };

        // Indexed by MenuSoundType and Enums.MenuSoundEffects.
        static DelaySoundName[] m_delaySoundNames = new DelaySoundName[]
        {
            new DelaySoundName(0, "Sounds/Menu/Move"),
            new DelaySoundName(0, "Sounds/Menu/Select"),
            new DelaySoundName(0, "Sounds/Menu/Cancel"),
            new DelaySoundName(0, "Sounds/Menu/Start"),
        };

        public static void Initialize(ContentManager a_content)
        {
            MediaPlayerVolumeRecord = MediaPlayer.Volume;
            Instance = new AudioInst();
            Instance.Initialize(a_content, m_musicToLoad, m_delaySoundNames);
        }

        public static bool MediaPlayerIsPlaying()
        {
            return MediaPlayer.State == MediaState.Playing;
        }

        public static bool MediaPlayerIsPaused()
        {
            return MediaPlayer.State == MediaState.Paused;
        }

        public static void SetMediaPlayerVolume(float a_volume)
        {
            MediaPlayer.Volume = a_volume;
        }
    }
}
