/*
 * A clusterizable actor whose collisions are tested against the outline pixels of the current
 * collider. Both constructors install an OutlineCollisionUpdater bound to this actor once the base
 * constructor has run.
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
    public class OutlineCollisionActor : Clusterizable
    {
        public OutlineCollisionActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet)
            : base(content, pictureName, collisionName, clusterSet)
        {
            // The updater is built without a collider; Collide dereferences CurrentCollider, so it
            // must be non-null by the time Update runs.
            CollisionUpdater = new OutlineCollisionUpdater(this);
        }

        public OutlineCollisionActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, ClusterSet clusterSet)
            :base(content, a_pictureTex, a_collisionTex, clusterSet)
        {
            CollisionUpdater = new OutlineCollisionUpdater(this);
        }
    }
}
