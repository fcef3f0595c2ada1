using PlatformBase;
using Microsoft.Xna.Framework;
using Base;
using PlatformBaseDataTypes;

namespace TempleDeath
{
    /// <summary>
    /// Class enabling to update the position of the trolleys
    /// </summary>
    public class TrolleyPositionUpdater : SinusoidalPositionUpdater
    {
        // MEMBERS

        Movable m_trolley;


        // METHODS

        /// <summary>
        /// TrolleyPositionUpdater constructor
        /// </summary>
        /// <param name="a_params">All init params</param>
        /// <param name="a_trolley">Trolley to move</param>
        public TrolleyPositionUpdater(SinusoidalPositionUpdaterParams a_params, Movable a_trolley) : base(a_params)
        {
            m_trolley = a_trolley;
        }

        /// <summary>
        /// Method called when the object reaches the end of its trajectory
        /// </summary>
        public override void OnReachEnd()
        {
            base.OnReachEnd();
            m_trolley.PositionUpdater = null;
            m_trolley.LocalPosition = m_initialPosition;
        }
    }
}
