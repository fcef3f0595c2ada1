/*
 * Tests four directional rows of collider pixels against the collidable's collision color map and,
 * when repulse is on, asks the collider's position updater to push back in that direction. Update
 * installs a freshly reset CurrentCollisionStruct, then Collide tests right, left and up unless
 * only down collisions are resolved, and always tests down last. Each colliding direction calls
 * Set in that order. TestCollisionRow samples every other row pixel, returns at once on hit,
 * anchor or water colors, and otherwise reports a collision if it saw any normal-colored pixel.
 */
using Base;

using Microsoft.Xna.Framework;

namespace PlatformBase
{
    //An outline collision updater that handles the horizontal and vertical repulses
    public class RefinedCollisionUpdater : BaseCollisionUpdater
    {
        /// <summary>
        /// Fixed at construction; when false, collisions are still reported but nothing is
        /// repulsed.
        /// </summary>
        public bool Repulse
        {
            get { return m_repulse; }
        }

        /// <summary>
        /// When true, only the down row is tested, and the flag is also handed to
        /// AcceptDownCollision.
        /// </summary>
        public bool ResolveOnlyDownCollision
        {
            set { m_resolveOnlyDownCollision = value; }
            get { return m_resolveOnlyDownCollision; }
        }

        private bool m_repulse;
        private bool m_resolveOnlyDownCollision;

        public RefinedCollisionUpdater(Collidable a_collidable, Collider a_collider, bool a_repulse)
            :base(a_collidable, a_collider)
        {
            m_repulse = a_repulse;
            m_resolveOnlyDownCollision = false;
        }

        public override bool Update(GameTime gameTime)
        {
            Point cpw = CurrentCollidable.WorldPosition;
            Color[] ccca = CurrentCollidable.CollisionColorArray;

            // Here, we CurrentCollidable is not an animable => CurrentCollidable.CollisionTex exists
            int cctw = CurrentCollidable.CollisionTex.Width;
            int ccth = CurrentCollidable.CollisionTex.Height;

            // A fresh reset struct on every call keeps a previous frame's contact from carrying
            // over.
            CollisionStruct cs = new CollisionStruct();
            cs.Reset();
            CurrentCollisionStruct = cs;

            Collide(cpw, ccca, cctw, ccth);
    
            return CurrentCollisionStruct.Collide;
        }

        void Collide(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height)
        {
            // Each row test overwrites this through ref; its value only matters right after a test
            // that returned true.
            Color collisionColor = Color.Transparent;

            if (!ResolveOnlyDownCollision)
            {
                if (HandleCollisionRowRight(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.Right, ref collisionColor);
                }

                if (HandleCollisionRowLeft(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.Left, ref collisionColor);
                }

                if (HandleCollisionRowUp(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
                {
                    CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.Up, ref collisionColor);
                }
            }

            // The down row is always tested, and tested last, after any side or up contact has
            // been recorded.
            if (HandleCollisionRowDown(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, ref collisionColor))
            {
                CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.Down, ref collisionColor);
            }
        }

        #region RepulseFunctions
        public bool HandleCollisionRowUp(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            // On a collision, collisionColor carries the color that caused it.
            bool hasCollided = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowUp, ref collisionColor);

            if (hasCollided && Repulse)
            {
                // The collider is marked colliding even without a position updater, but only when
                // repulse is on.
                if (CurrentCollider.PositionUpdater != null)
                {
                    CurrentCollider.PositionUpdater.UpRepulse(CurrentCollidable);
                }

                CurrentCollider.IsColliding = true;
            }

            return hasCollided;
        }

        public bool HandleCollisionRowRight(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool hasCollided = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowRight, ref collisionColor);

            if (hasCollided && Repulse)
            {
                if (CurrentCollider.PositionUpdater != null)
                {
                    CurrentCollider.PositionUpdater.RightRepulse(CurrentCollidable);
                }
                CurrentCollider.IsColliding = true;
            }
            
            return hasCollided;
        }

        public bool HandleCollisionRowLeft(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool hasCollided = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowLeft, ref collisionColor);

            if (hasCollided && Repulse)
            {
                if (CurrentCollider.PositionUpdater != null)    
                {
                    CurrentCollider.PositionUpdater.LeftRepulse(CurrentCollidable);
                }

                CurrentCollider.IsColliding = true;
            }
            
            return hasCollided;
        }

        public bool HandleCollisionRowDown(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, ref Color collisionColor)
        {
            bool hasCollided = TestCollisionRow(a_collidableWorldPosition, a_collidableCollisionColorArray, width, height, CurrentCollider.RowDown, ref collisionColor);
            
            if (hasCollided && Repulse)
            { 
                IPositionUpdater cpu = CurrentCollider.PositionUpdater;
                if(cpu != null && cpu.AcceptDownCollision(m_resolveOnlyDownCollision))
                {
                    // Only an anchor-colored contact passes false; normal, hit and water contacts
                    // pass true as handlePosition.
                    bool willBeHandled = collisionColor != Collidable.AnchorColor; 
                    cpu.DownRepulse(CurrentCollidable, willBeHandled); 
                    CurrentCollider.IsColliding = true;
                }
            }

            return hasCollided;
        }

        public bool TestCollisionRow(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height, Point[] a_rowPixelList, ref Color collisionColor)
        {
            Point cpw = CurrentCollider.WorldPosition;
            Point collisionRowWorldPosition = Point.Zero;
            Point localCollisionRowWorldPosition = Point.Zero;
            bool solid = false;
            int index = 0;

            foreach (Point rowPoint in a_rowPixelList)
            {
                // Only even positions are sampled, so a 10-pixel row tests pixels 0, 2, 4, 6 and
                // 8.
                if (index++ % 2 == 0)
                {
                    collisionRowWorldPosition.X = cpw.X + rowPoint.X;
                    collisionRowWorldPosition.Y = cpw.Y + rowPoint.Y;

                    // Same half-open bounds as the outline test: the pixel must fall inside the
                    // collidable's width by height map.
                    if (collisionRowWorldPosition.X >= a_collidableWorldPosition.X && collisionRowWorldPosition.X < a_collidableWorldPosition.X + width
                        && collisionRowWorldPosition.Y >= a_collidableWorldPosition.Y && collisionRowWorldPosition.Y < a_collidableWorldPosition.Y + height)
                    {
                        localCollisionRowWorldPosition.X = collisionRowWorldPosition.X - a_collidableWorldPosition.X;
                        localCollisionRowWorldPosition.Y = collisionRowWorldPosition.Y - a_collidableWorldPosition.Y;

                        collisionColor = a_collidableCollisionColorArray[localCollisionRowWorldPosition.Y * width + localCollisionRowWorldPosition.X];

                        // A normal pixel does not end the scan, so a later hit, anchor or water
                        // pixel in the same row still takes priority.
                        if (collisionColor == Collidable.NormalCollisionColor)
                        {
                            solid = true;
                        }
                        else if (collisionColor == Collidable.HitCollisionColor)
                        {
                            // A hit pixel marks the struct as hit and ends the scan.
                            CurrentCollisionStruct.SetHit(true);
                            return true;
                        }
                        else if (collisionColor == Collidable.AnchorColor || collisionColor == Collidable.WaterColor)
                        {
                            // The first anchor or water pixel ends the scan and reports a
                            // collision with that color.
                            return true;
                        }
                    }
                }
            }

            // Restores the normal color, because samples taken after the first solid pixel may
            // have overwritten collisionColor with some other color, such as transparent.
            if (solid)
                collisionColor = Collidable.NormalCollisionColor;
            return solid;
        }
        #endregion
    }
}
