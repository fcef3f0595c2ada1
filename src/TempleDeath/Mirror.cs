/*
 * Rotating actor that controls whether two obstacles it is given, a little ray and a big ray, are
 * visible, based on its own speed and rotation. The constructor hides both rays. Each Update
 * decides which ray may show, using AngleForRay as the angle test, and then lets the base class
 * advance the rotation.
 */
using System;
using Microsoft.Xna.Framework;
using PlatformBase;
using Microsoft.Xna.Framework.Content;
using PlatformanceBase;
using Base;
using PlatformBaseDataTypes;

namespace TempleDeath
{
    public class Mirror : RotationActor  
    {
        protected Obstacle m_littleRay;
        protected Obstacle m_bigRay;

        public Mirror(ContentManager content, string pictureName,
            string collisionName, ClusterSet clusterSet, PlatformBase.Collider a_collider,
            float a_speed, int a_rotationCenterX, int a_rotationCenterY, Obstacle a_littleRay, Obstacle a_bigRay)
            : base(content, pictureName, collisionName, clusterSet, a_collider,
                      a_speed, a_rotationCenterX, a_rotationCenterY)
        {
            m_littleRay = a_littleRay;
            m_bigRay = a_bigRay;
            m_littleRay.Visible = false;
            m_bigRay.Visible = false;
        }

        /// <summary>
        /// While rotating, only the little ray can show, and it follows the angle test every frame.
        /// Once Speed is zero, the little ray is hidden and the big ray appears if the angle fits.
        /// </summary>
        public override bool Update(GameTime gameTime)
        {
            if (Speed == 0)
            {
                if (m_littleRay.Visible)
                    m_littleRay.Visible = false;
                if (AngleForRay())
                    m_bigRay.Visible = true;
            }
            else
            {
                if (m_bigRay.Visible)
                    m_bigRay.Visible = false;
                if (AngleForRay())
                    m_littleRay.Visible = true;
                else
                    m_littleRay.Visible = false;

            }
            base.Update(gameTime);
            return true;
        }

        public bool AngleForRay()
        {
            // C# % keeps the dividend's sign, so the remainder lies in (-2π, 2π). Only values
            // strictly between -π/3 and -π/6 pass: for example, Rotation -0.7 gives true and 5.5
            // gives false.
            float remainAngle = (Rotation % MathHelper.TwoPi);
            if (remainAngle < -Math.PI / 6
                       && remainAngle > -Math.PI * 2 / 6)
            {
                return true;
            }
            return false;
        }
    }
}
