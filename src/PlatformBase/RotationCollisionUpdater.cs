/*
 * Tests a spinning collidable against the collider's bounding box. The constructor samples the
 * collision map every second pixel on each axis and keeps only hit-colored pixels, stored as
 * offsets from the rotation center. Update rotates each offset by the current Rotation, adds the
 * collidable's world position, and reports a hit with no direction as soon as one sample lands
 * inside the collider's collision-texture rectangle.
 */
using System;
using System.Collections.Generic;

using Base;

using Microsoft.Xna.Framework;

namespace PlatformBase
{
    //Collision is only tested with Collidable pixels of the hit collision color (one pixel in two on each axis)
    //Which optimize CPU
    public class RotationCollisionUpdater : BaseCollisionUpdater
    {
        /// <summary>
        /// Built once, so later changes to RotationCenter or the collision map are not reflected.
        /// </summary>
        List<Point> m_positionsInRectangle;

        public RotationCollisionUpdater(Collidable a_collidable, Collider a_collider)
            :base(a_collidable, a_collider)
        {
            m_positionsInRectangle = new List<Point>();

            Point lp = Point.Zero;
            Color[] ccca = CurrentCollidable.CollisionColorArray;
            for (int x = 0; x < CurrentCollidable.CollisionTex.Width; x += 2)
            {
                for (int y = 0; y < CurrentCollidable.CollisionTex.Height; y += 2)
                {
                    // Row-major lookup into the collision color array, using the texture width as
                    // the stride.
                    Color hitColor = ccca[y * CurrentCollidable.CollisionTex.Width + x];
                    if (hitColor == Collidable.HitCollisionColor)
                    {
                        lp.X = x - CurrentCollidable.RotationCenter.X;
                        lp.Y = y - CurrentCollidable.RotationCenter.Y;
                        m_positionsInRectangle.Add(lp);
                    }
                }
            }
        }

        public override bool Update(GameTime gameTime)
        {
            CollisionStruct cs = new CollisionStruct();
            cs.Reset();
            CurrentCollisionStruct = cs;

            Point cpw = CurrentCollidable.WorldPosition;

            Point wp1 = CurrentCollider.WorldPosition;
            int cpwStartX = wp1.X;
            int cpwStartY = wp1.Y;
            int cpwEndX = wp1.X + CurrentCollider.CollisionTex.Width;
            int cpwEndY = wp1.Y + CurrentCollider.CollisionTex.Height;

            float cosAngle = (float)Math.Cos(CurrentCollidable.Rotation);
            float sinAngle = (float)Math.Sin(CurrentCollidable.Rotation);
            Vector2 v = Vector2.Zero;

            foreach (Point p in m_positionsInRectangle)
            {
                // Standard 2D rotation about the world position: offset (10, 0) at rotation pi / 2
                // lands 10 pixels below it, at (0, 10).
                v.X = cpw.X + p.X * cosAngle - p.Y * sinAngle;
                v.Y = cpw.Y + p.X * sinAngle + p.Y * cosAngle;

                // Inclusive on both ends and tested against the collider's whole texture
                // rectangle, not against its pixels.
                if(v.X >= cpwStartX && v.X <= cpwEndX && v.Y >= cpwStartY && v.Y <= cpwEndY)
                {

                    #region Fill a CollisionStruct
                    // The struct records the hit color and no direction, and SetHit marks it as a
                    // hit.
                    CurrentCollisionStruct.Set(true, CurrentCollidable, ECollisionDirection.None, ref Collidable.HitCollisionColor);
                    CurrentCollisionStruct.SetHit(true);
                    #endregion
                    
                    return CurrentCollisionStruct.Collide;
                }
            }

            // No sample fell inside the box, so the struct stays in its reset state.
            return false;
        }
    }
}
