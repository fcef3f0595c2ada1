/*
 * Bullet that, after normal contact handling, puts both tower springs back at their starting
 * spots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class TowerBullet : Bullet
    {
        /// <summary>
        /// Must be assigned before any contact, since HandleContact calls Reset on it.
        /// </summary>
        public TowerManager m_towerManager;

        public TowerBullet(ContentManager content,
            string pictureName,
            string collisionName,
            ClusterSet clusterSet, 
            Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet, a_collider)
        {
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);
            this.m_towerManager.Reset();
            // Reports the contact as handled whatever the base returned.
            return true;
        }
    }
}
