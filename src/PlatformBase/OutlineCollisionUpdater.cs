/*
 * Checks whether any outline pixel of the current collider lands on a normal, hit or anchor pixel
 * of the collidable's collision color map. Update gathers the collidable's world position, color
 * array and map size, installs a freshly reset CurrentCollisionStruct, then calls Collide. Collide
 * walks the outline in world space and stops at the first match, marking the collider as colliding
 * and filling the struct with no direction. Update returns the struct's Collide flag.
 */
using System.Collections.Generic;
using Base;

using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class OutlineCollisionUpdater : BaseCollisionUpdater
    {
        public OutlineCollisionUpdater(Collidable a_collidable)
            : base(a_collidable, null)
        {
        }

        public override bool Update(GameTime gameTime)
        {
            Point cpw = CurrentCollidable.WorldPosition;
            Color[] ccca = CurrentCollidable.CollisionColorArray;

            int cctw;
            int ccth;
            // Without a collision texture the picture size is used, so the color array must then
            // have the picture's dimensions, because indexing uses this width.
            if (CurrentCollidable.CollisionTex == null)
            {
                cctw = CurrentCollidable.PictureTex.Width;
                ccth = CurrentCollidable.PictureTex.Height;
            }
            else
            {
                cctw = CurrentCollidable.CollisionTex.Width;
                ccth = CurrentCollidable.CollisionTex.Height;
            }

            // A fresh reset struct on every call keeps a contact from a previous frame from
            // carrying over.
            CollisionStruct cs = new CollisionStruct();
            cs.Reset();
            CurrentCollisionStruct = cs;
            
            Collide(cpw, ccca, cctw, ccth);

            return CurrentCollisionStruct.Collide;
        }

        public void Collide(Point a_collidableWorldPosition, Color[] a_collidableCollisionColorArray, int width, int height)
        {
            #region Init old actor variables
            Point cpw = CurrentCollider.WorldPosition;
            List<Point> outlinePixelList = CurrentCollider.OutlinePixelList;
            Point collisionRowWorldPosition = Point.Zero;
            Point localCollisionRowWorldPosition = Point.Zero;
            Color collisionColor;
            #endregion

            foreach (Point rowPoint in outlinePixelList)
            {
                collisionRowWorldPosition.X = cpw.X + rowPoint.X;
                collisionRowWorldPosition.Y = cpw.Y + rowPoint.Y;

                // Half-open bounds: a collidable at (100, 50) with a 32x16 map accepts X 100 to
                // 131 and Y 50 to 65.
                if (collisionRowWorldPosition.X >= a_collidableWorldPosition.X && collisionRowWorldPosition.X < a_collidableWorldPosition.X + width
                    && collisionRowWorldPosition.Y >= a_collidableWorldPosition.Y && collisionRowWorldPosition.Y < a_collidableWorldPosition.Y + height)
                {
                    localCollisionRowWorldPosition.X = collisionRowWorldPosition.X - a_collidableWorldPosition.X;
                    localCollisionRowWorldPosition.Y = collisionRowWorldPosition.Y - a_collidableWorldPosition.Y;

                    // Row-major lookup: local (5, 3) with width 32 reads index 3 * 32 + 5 = 101.
                    collisionColor = a_collidableCollisionColorArray[localCollisionRowWorldPosition.Y * width + localCollisionRowWorldPosition.X];
                    
                    // Any other color, water included, is ignored here.
                    if (collisionColor == Collidable.NormalCollisionColor || collisionColor == Collidable.HitCollisionColor || collisionColor == Collidable.AnchorColor)
                    {
                        CurrentCollider.IsColliding = true;

                        #region Fill a CollisionStruct
                        CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.None, ref collisionColor);
                        #endregion

                        // The first matching pixel ends the scan; later outline pixels are not
                        // examined.
                        return;
                    }
                }
            }
        }
    }
}
