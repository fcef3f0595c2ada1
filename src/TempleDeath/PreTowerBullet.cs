/*
 * Tower bullet variant that resets its tower manager on every contact and reports the contact as
 * handled. It ignores which collider was hit and the collision data.
 */
using Base;
using Microsoft.Xna.Framework.Content;
using PlatformBase;

namespace TempleDeath
{
    public class PreTowerBullet : TowerBullet
    {
        public PreTowerBullet(ContentManager content, string pictureName,
            string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet, a_collider)
        {
        }


        public override bool  HandleContact(Collider a_collider, 
            ref CollisionStruct collisionStruct)
        {
            m_towerManager.Reset();
            return true;
        }
    }
}
