/*
 * Checks each frame whether the collidable's world position lies inside the collider's rectangle,
 * widened by the collidable's own width and height. If it does, a collision with no direction is
 * recorded, and the method returns whether one was recorded.
 */
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class SimpleCollisionUpdater : BaseCollisionUpdater
    {
        public SimpleCollisionUpdater(Collidable a_collidable, Collider a_collider)
            : base(a_collidable, a_collider)
        {
        }

        public override bool Update(GameTime gameTime)
        {
            Point collidablePosition = CurrentCollidable.WorldPosition;
            Point colliderPosition = CurrentCollider.WorldPosition;

            // The edges are inclusive, so touching counts as a hit; for example, a collider at X
            // 100 with width 32 and a collidable of width 16 allows X from 84 to 132.
            int leftWall = colliderPosition.X - CurrentCollidable.CollisionTex.Width;
            int bottomWall = colliderPosition.Y - CurrentCollidable.CollisionTex.Height;
            int rightWall = colliderPosition.X + CurrentCollider.CollisionTex.Width;
            int topWall = colliderPosition.Y + CurrentCollider.CollisionTex.Height;

            CollisionStruct localCollision = new CollisionStruct();
            localCollision.Reset();

            // A freshly reset struct is stored before the test, so a frame with no overlap keeps
            // no earlier collision.
            this.CurrentCollisionStruct = localCollision;

            // check collidable inside collider
            if ((collidablePosition.X >= leftWall && collidablePosition.X <= rightWall)
                && (collidablePosition.Y >= bottomWall && collidablePosition.Y <= topWall))
            {
                CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.None,
                    ref Collidable.NormalCollisionColor);
            }

            return CurrentCollisionStruct.Collide;
        }
    }
}
