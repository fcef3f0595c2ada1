/*
 * A clusterizable actor that installs a SimpleCollisionUpdater tied to the given collider. Its two
 * constructors differ only in loading the textures by name or taking ready textures plus a
 * collision color array. In both cases the updater is assigned after the base constructor has run.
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
    public class SimpleCollisionActor : Clusterizable
    {
        public SimpleCollisionActor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet)
        {
            CollisionUpdater = new SimpleCollisionUpdater(this, a_collider);
        }

        public SimpleCollisionActor(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            :base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet)
        {
            CollisionUpdater = new SimpleCollisionUpdater(this, a_collider);
        }
    }
}
