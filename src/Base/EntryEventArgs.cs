/*
 * Event arguments carrying the player index of the triggering input together with the point where
 * it happened, such as a tap.
 */
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Information about an user that enter in captured event.
    /// </summary>
    public class EntryEventArgs : PlayerIndexEventArgs
    {
        private Point m_tapPosition;

        /// <summary>
        /// Constructor 
        /// </summary>
        public EntryEventArgs( PlayerIndex playerIndex, Point a_tapPosition )
            : base( playerIndex )
        {
            m_tapPosition = a_tapPosition;
        }

        /// <summary>
        /// Get User current position.
        /// </summary>
        public Point Position
        {
            // Read-only; fixed at construction.
            get { return m_tapPosition; }
        }
    }
}
