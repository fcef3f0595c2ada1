/*
 * Holds one shared AudioInst for the platform game, built from two fixed lists of sound asset
 * paths: sounds loaded directly, and sounds paired with a delay value of zero. Initialize must run
 * before Instance is used, and each call replaces the previous instance.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

using Base;

namespace PlatformBase
{
    public static class PlatformBaseAudio
    {
        /// <summary>
        /// Null until Initialize runs.
        /// </summary>
        static public AudioInst Instance;

        static string[] m_soundToLoad = new string[]{ "Sounds/SFX/sfx_player_jump", "Sounds/SFX/sfx_player_death" };

        static private DelaySoundName[] m_delaySoundNames = new DelaySoundName[]
        {
            new DelaySoundName(0, "Sounds/SFX/sfx_object_blockbreak"),
            new DelaySoundName(0, "Sounds/SFX/sfx_object_block_bump"),
            new DelaySoundName(0, "Sounds/SFX/sfx_player_double_jump"),
        };

        #region Initialization
        static public void Initialize(ContentManager a_content)
        {
            Instance = new AudioInst();
            Instance.Initialize(a_content, m_soundToLoad, m_delaySoundNames);
        }
        #endregion
    }
}
