/*
 * A refined-collision actor created with repulse turned off, so its row tests still report
 * contacts but never push the collider back. On contact it runs the base handling and then tells
 * the collider it was hit.
 */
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

    public class Obstacle : RefinedCollisionActor
    {
        public Obstacle(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet, a_collider, false)
        {
        }

        public Obstacle(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, false)
        {
        }

        #region IContactListener
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            // Every contact counts as a hit, whatever its direction or color.
            a_collider.HandleHit(this);
            
            // Always reports the contact as handled.
            return true;
        }
        #endregion
    }
}
