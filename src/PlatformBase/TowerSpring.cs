/*
 * Spring that tells its TowerManager about each contact that actually launched the collider, so
 * the manager can move the other spring. Contacts the base rejects, including repeat contacts
 * within one frame, leave the tower unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class TowerSpring : Spring
    {
        /// <summary>
        /// Must be set before the first launching contact, since HandleContact calls through it.
        /// </summary>
        public TowerManager m_towerManager;

        public TowerSpring(ContentManager content,
            string pictureName,
            string collisionName,
            ClusterSet clusterSet, Collider a_collider,
            Vector2 a_injectedSpeed)
            : base(content, pictureName, collisionName, clusterSet, a_collider, a_injectedSpeed)
        {
        }

        public TowerSpring(ContentManager content,
            Texture2D a_pictureTex,
            Texture2D a_collisionTex,
            Color[] a_collisionColorArray,
            ClusterSet clusterSet, 
            Collider a_collider,
            Vector2 a_injectedSpeed) :
            base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, a_injectedSpeed)
        {
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            if (base.HandleContact(a_collider, ref collisionStruct))
            {
                this.m_towerManager.HandleSpringContact(this);
                return true;
            }
            return false;
        }
    }
}
