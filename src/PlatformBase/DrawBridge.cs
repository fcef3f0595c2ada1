/*
 * Swings a rotation actor back and forth between almost zero and a quarter turn. Each update adds
 * speed times elapsed seconds to Rotation and clamps at either end. At an end it reverses the
 * speed and pauses 500 ms before moving again.
 */
using System;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    public class DrawBridge : RotationActor
    {
        public DrawBridge(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, float a_speed, int a_rotationCenterX, int a_rotationCenterY)
            :base(content, pictureName, collisionName, clusterSet, a_collider, a_speed, a_rotationCenterX, a_rotationCenterY)
        {
            mWaitingNextSpeed = false;
            Rotation = 0.001f;
        }
        public override bool Update(GameTime gameTime)
        {
            float elapsedTime = (float)(gameTime.ElapsedGameTime.TotalMilliseconds);

            if (mWaitingNextSpeed)
            {
                // Elapsed time is truncated to whole milliseconds each frame, so the pause can run
                // a little past 500 ms of game time.
                mWaitingNextSpeedTimeMs += (int)(gameTime.ElapsedGameTime.TotalMilliseconds);
                if (mWaitingNextSpeedTimeMs > mWaitingNextSpeedLimitMs)
                {
                    mWaitingNextSpeed = false;
                }
                else
                {
                    // Returns false while paused, true whenever the bridge moved.
                    return false;
                }
            }
            // m_speed is in radians per second; for example, speed 1.5 over a 16 ms frame adds
            // 0.024.
            Rotation += (elapsedTime * m_speed) / 1000.0f;
            if (Rotation > (float)(Math.PI / 2))
            {
                Rotation = (float)(Math.PI / 2);
                mWaitingNextSpeed = true;
                this.mWaitingNextSpeedTimeMs = 0;
                this.m_speed = -m_speed;
            }
            else if (Rotation < 0.00001f)
            {
                Rotation = 0.00001f;
                mWaitingNextSpeed = true;
                this.mWaitingNextSpeedTimeMs = 0;
                this.m_speed = -m_speed;
            }
            return true;
        }

        bool mWaitingNextSpeed;
        int mWaitingNextSpeedTimeMs;
        const int mWaitingNextSpeedLimitMs = 500;
    }

}
