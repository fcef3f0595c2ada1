/*
 * The game class: it runs on GameStateManagementGame at the requested frame rate, and its
 * initialization runs the base setup first and then loads the shared sound set from the game's
 * content manager.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Base;

namespace PlatformBase
{
    public class PlatformBaseGame : GameStateManagementGame
    {
        public PlatformBaseGame(EFps a_ePhoneFps)
            : base(a_ePhoneFps)
        {

        }

        #region Initialization
        // Called when the game should load its content.
        protected override void Initialize()
        {
            base.Initialize();

            // Sounds become available only from this point, so PlatformBaseAudio.Instance is null
            // for anything that runs earlier.
            PlatformBaseAudio.Initialize(Content);
        }
        #endregion
    }
}
