/*
 * Linear position updater that runs a callback from the caller the first time the path reaches an
 * end, and after that behaves like its base.
 */
using System;
using Microsoft.Xna.Framework;
using PlatformBase;
using PlatformBaseDataTypes;

namespace TempleDeath
{
    public class SpeedTrunksLinearPositionUpdater : LinearPositionUpdater
    {
        public delegate void Action();
        private Action m_actionOnFirstLoop;
        /// <summary>
        /// Starts false. Once it is set, later ends skip the callback.
        /// </summary>
        private bool hasPlayedActionOnce;

        public SpeedTrunksLinearPositionUpdater(LinearPositionUpdaterParams a_params, bool a_considerY, Action a_actionOnFirstLoop)
            : base(a_params, a_considerY)
        {
            m_actionOnFirstLoop = a_actionOnFirstLoop;
        }

        public SpeedTrunksLinearPositionUpdater(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, bool a_biDir,
            Action a_actionOnFirstLoop)
            : this(new LinearPositionUpdaterParams(a_initialPosition, a_speed
                , a_limit1, a_limit2, a_biDir)
                , true, a_actionOnFirstLoop)
        {
        }

        public override void OnReachEnd()
        {
            // Base handling runs on every end, before the one-shot check. The callback is called
            // without a null check, so it must be non-null.
            base.OnReachEnd();
            if (hasPlayedActionOnce)
                return;

            hasPlayedActionOnce = true;
            m_actionOnFirstLoop();
        }
    }
}
