/*
 * A clusterizable actor whose collisions go through a RefinedCollisionUpdater tied to the given
 * collider; a_repulse decides whether contacts push the collider back. Both constructors install
 * the updater once the base constructor has run.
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
    public class RefinedCollisionActor : Clusterizable
    {
        public RefinedCollisionActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, bool a_repulse)
            : base(content, pictureName, collisionName, clusterSet)
        {
            CollisionUpdater = new RefinedCollisionUpdater(this, a_collider, a_repulse);
        }

        /// <summary>
        /// The updater reads CollisionTex.Width and Height, so the collision texture passed here
        /// has to be non-null.
        /// </summary>
        public RefinedCollisionActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider, bool a_repulse)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
        {
            CollisionUpdater = new RefinedCollisionUpdater(this, a_collider, a_repulse);
        }
    }
}
