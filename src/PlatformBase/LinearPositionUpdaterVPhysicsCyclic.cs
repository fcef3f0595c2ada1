/*
 * Each time the base linear movement reaches an end, clears all Y offset and speed state and
 * re-arms the start impulse, in place of firing LoopTrigger.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LinearPositionUpdaterVPhysicsCyclic : LinearPositionUpdaterVPhysics
    {
        public LinearPositionUpdaterVPhysicsCyclic(PlatformBaseDataTypes.LinearPositionUpdaterVPhysicsParams a_params)
            : base(a_params)
        {
        }

        public override void OnReachEnd()
        {
            m_start = true;
            m_y_prev = 0.0;
            m_s_prev = 0.0;
            m_y = 0.0;
            m_s = 0.0;
            m_yPending = 0.0;
        }
    }
}
