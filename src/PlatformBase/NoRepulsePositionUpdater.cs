/*
 * A position updater that does nothing. Update reports no movement, GetPosition always gives the
 * zero vector, SetPosition drops its value, every repulse is ignored and every down collision is
 * refused. A Movable using it keeps LocalPosition at zero whatever is assigned, so it sits at its
 * parent's world position. Every method is virtual so subclasses can fill in only what they need.
 */
using Base;

using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class NoRepulsePositionUpdater : IUpdatable, IPositionUpdater
    {
        #region Interface IRepulsable

        public NoRepulsePositionUpdater()
        {
            
        }

        #region Interface IUpdatable
        public virtual bool Update(GameTime gameTime)
        { 
            // Returning false means Movable.Update never pushes a position from this updater.
            return false;
        }
        #endregion

        public virtual Vector2 GetPosition()
        {
            return Vector2.Zero;
        }
        public virtual void SetPosition(Vector2 a_position)
        { 
        }

        public virtual void RightRepulse(Collidable a_collidable)
        { 
        }

        public virtual void LeftRepulse(Collidable a_collidable)
        { 
        }

        public virtual void UpRepulse(Collidable a_collidable)
        {
        }

        public virtual void DownRepulse(Collidable a_collidable, bool handlePosition)
        {
        }

        /// <summary>
        /// Returning false makes RefinedCollisionUpdater.HandleCollisionRowDown skip DownRepulse
        /// and leave the collider's IsColliding untouched.
        /// </summary>
        public virtual bool AcceptDownCollision(bool a_resolveOnlyDownCollision)
        {
            return false;
        }

        #endregion
    }
}
