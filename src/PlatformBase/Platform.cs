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
    public class Platform : RefinedCollisionActor, IInputHandler
    {
        public Platform(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            :base(content, pictureName, collisionName, clusterSet, a_collider, true)
        {
        }

        public Platform(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, true)
        {
        }

        #region IContactListener
        // IMPORTANT : OVERLOAD HandleContact to enable one-way-platforms , moving platforms ...
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);
           
            // To mimic one-way platform or moving platform
            if (collisionStruct.Direction == ECollisionDirection.Down && a_collider.ParentOnDownCollision())
            {
                // SPECIAL CASE : The actor touches the ground
                // NOTE : This is larger than just Move and Collide because the collider can jump while touching the ground
                a_collider.Parent = this;
                collisionStruct.ToParent = true;
                collisionStruct.HandleGravity = false;
            }

            return true;
        }
        #endregion

        #region IInputHandler
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
            // Jump
            if (collisionStruct.Direction == ECollisionDirection.Down && collisionStruct.CollisionColor == AnchorColor)
            {
                a_collider.TestAndHandleJump();
                PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
            }
        }

        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        { 
            // No variable height jump
        }

        public virtual bool OnlyResolveAButtonIfHasBeenReleased()
        {
            return true;
        }
        #endregion
    }
}
