/*
 * Platform that launches a landing collider upward with a fixed injected speed and plays a sound
 * once per frame of contact. Init makes the collision updater resolve only collisions from above.
 * HandleContact checks the collider's gravity updater, lets the base resolve the contact, and on a
 * downward hit asks the collider for a big jump. Update clears the per-frame touch flag so the
 * next frame can launch again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class Spring : Platform
    {
        private Vector2 m_injectedSpeed;
        /// <summary>
        /// Set when a launch happened during the current frame; cleared at the start of each
        /// Update.
        /// </summary>
        private bool m_justTouched = false;

        public Spring(ContentManager content,
            string pictureName,
            string collisionName,
            ClusterSet clusterSet, Collider a_collider,
            Vector2 a_injectedSpeed)
            : base(content, pictureName, collisionName, clusterSet, a_collider)
        {
            this.Init(a_injectedSpeed);
        }

        public Spring(ContentManager content,
            Texture2D a_pictureTex,
            Texture2D a_collisionTex,
            Color[] a_collisionColorArray,
            ClusterSet clusterSet, 
            Collider a_collider,
            Vector2 a_injectedSpeed) :
            base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider)
        {
            this.Init(a_injectedSpeed);
        }

        private void Init(Vector2 a_injectedSpeed)
        {
            this.m_injectedSpeed = a_injectedSpeed;
            // The base must have created a RefinedCollisionUpdater; with as, any other type yields
            // null and the next line throws.
            RefinedCollisionUpdater refinedCollisionUpdater = this.CollisionUpdater as RefinedCollisionUpdater;
            refinedCollisionUpdater.ResolveOnlyDownCollision = true;
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            // Callers must pass a collider whose position updater is a GravityPositionUpdater,
            // otherwise the cast yields null.
            GravityPositionUpdater gravityPositionUpdater = a_collider.PositionUpdater as GravityPositionUpdater;
            if (gravityPositionUpdater.AcceptDownCollision(true))
            {
                base.HandleContact(a_collider, ref collisionStruct);
                if (collisionStruct.Direction == ECollisionDirection.Down)
                {
                    // TestAndHandleBigJump runs before the flag check, so it is still called on a
                    // second contact in the same frame; only the sound and the true result are
                    // limited to once.
                    if (a_collider.TestAndHandleBigJump(this.m_injectedSpeed.Y) && !m_justTouched)
                    {
                        PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.SpringJump);
                        m_justTouched = true;
                        return true;
                    }
                }
            }
            return false;
        }

        public override bool Update(GameTime gameTime)
        {
            m_justTouched = false;
            return base.Update(gameTime);
        }

        /// <summary>
        /// The A button has no effect on a spring; both overloads do nothing.
        /// </summary>
        public override void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
        }
        public override void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        {
        }

        public override bool OnlyResolveAButtonIfHasBeenReleased()
        {
            // False means A presses here are not held back until the button has been released.
            return false;
        }

        public Vector2 InjectedSpeed
        {
            get { return m_injectedSpeed; }
            set { m_injectedSpeed = value; }
        }
    }
}
