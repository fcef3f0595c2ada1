/*
 * An actor whose contacts run the normal trigger and hit handling. When the collider moves with a
 * GravityClimbPositionUpdater, the contact is also handed to that updater, whose answer replaces
 * the usual result.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    public class Creeper : RefinedCollisionActor
    {
        public Creeper(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_hero)
            : base(content, pictureName, collisionName, clusterSet, a_hero, false)
        {
        }
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            GravityClimbPositionUpdater gravityClimbPositionUpdater = a_collider.PositionUpdater as GravityClimbPositionUpdater;

            bool result = base.HandleContact(a_collider, ref collisionStruct);
            if (gravityClimbPositionUpdater == null)
            {
                return result;
            }
            // The base result is still computed, so triggers fire, but only the climb updater's
            // answer is returned.
            return gravityClimbPositionUpdater.HandleContact(a_collider, collisionStruct);
        }
    }
}
