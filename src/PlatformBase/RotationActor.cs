/*
 * A clusterizable sprite that spins continuously around a rotation center and registers itself in
 * the cluster cells of a square sized from its diagonal. Init sets the center (by default the
 * middle of the sprite), computes that radius and installs a RotationCollisionUpdater. The updater
 * reads RotationCenter when it is built, so the center has to be set first. Update advances the
 * rotation every frame and always reports activity. OnMove re-registers the occupied cells only
 * when their origin cell changes, and clears them while the sprite is invisible.
 */
using System;

using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;



namespace PlatformBase
{
    // IMPORTANT : Collidable inherits Movable, so parenting is automatically enabled
    public class RotationActor : Clusterizable
    {
        /// <summary>
        /// Rotation per second, in the same units as Rotation, which the collision updater feeds to
        /// Math.Cos and Math.Sin.
        /// </summary>
        protected float m_speed;
        public float Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        /// <summary>
        /// Truncated length of the sprite diagonal: a 30x40 sprite gives 50.
        /// </summary>
        int m_busyCellsRadius;
       
#region Init
        public RotationActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, 
            Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
            : base(content, pictureName, collisionName, clusterSet)
        {
            Init(a_collider, a_speed, a_rotationCenterX, a_rotationCenterY);
        }

        public RotationActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, 
            Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
            :base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
        {
            Init(a_collider, a_speed, a_rotationCenterX, a_rotationCenterY);
        }

        void Init(Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
        {
            m_speed = a_speed;

            // If rotation center not set, set it to center of the image
            if (a_rotationCenterX == -1 && a_rotationCenterY == -1)
            {
                // Only the pair (-1, -1) selects the default: a 64x32 sprite gets (32, 16), while
                // (-1, 5) is used as given.
                RotationCenter = new Point(SpriteRectangle.Width / 2, SpriteRectangle.Height / 2);
            }
            // Rotation center already setted, populate attribute
            else
            {
                RotationCenter = new Point(a_rotationCenterX, a_rotationCenterY);
            }

            int r2 = SpriteRectangle.Width * SpriteRectangle.Width + SpriteRectangle.Height * SpriteRectangle.Height;
            m_busyCellsRadius = (int)Math.Sqrt(r2);

            // Created after RotationCenter is set, because the updater's constructor converts
            // pixels into offsets from that center.
            CollisionUpdater = new RotationCollisionUpdater(this, a_collider);
        }
        #endregion

        #region IUpdatable
        public override bool HasRotationScope()
        {
            return true;
        }

        public override bool Update(GameTime gameTime)
        {
            // The base result is ignored; this actor always reports itself as updating.
            base.Update(gameTime);

            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Elapsed milliseconds are scaled to seconds: speed 3.14 over a 16 ms frame adds about
            // 0.0502.
            Rotation += elapsed * m_speed / 1000f;
            
            return true;
        }

        /// <summary>
        /// Called from the LocalPosition setter after the sprite rectangle has been moved.
        /// </summary>
        public override void OnMove()
        {
            if (CommonClusterSet != null)
            {
                //Deal with outside visibility
                if (!Visible)
                {
                    CleanBusyCells();
                    return;
                }

                // Integer division picks the origin cell: X 200 with radius 50 and cluster width
                // 64 gives 150 / 64 = 2.
                int newX = (SpriteRectangle.X - m_busyCellsRadius) / CommonClusterSet.ClusterWidth;
                int newY = (SpriteRectangle.Y - m_busyCellsRadius) / CommonClusterSet.ClusterHeight;

                // Only the origin is compared, because the square's size never changes.
                if (BusyCellsRectangle.X == newX && BusyCellsRectangle.Y == newY)
                {
                    return;
                }

                CleanAddBusyCells();
            }
        }
        #endregion

        public override Rectangle GetBusyCellsRectangle()
        {
            // A square with side 2 * radius whose corner is radius above and to the left of the
            // sprite rectangle's corner: X 200, Y 100, radius 50 gives (150, 50, 100, 100).
            Rectangle bcr = new Rectangle(SpriteRectangle.X - m_busyCellsRadius , SpriteRectangle.Y - m_busyCellsRadius, 2 * m_busyCellsRadius, 2 * m_busyCellsRadius);
            return CommonClusterSet.GetCellsFromRectangle(bcr);
        }
    }
}
