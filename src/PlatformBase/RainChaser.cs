/*
 * A BulletChaser that knows its slot among a group of rain chasers and hands every loop to a
 * shared RainChaserManager. Create constructs the chaser and then calls Initialize. On each loop
 * the manager writes ChaserInfo.Visible for this slot, so visibility across the whole group
 * follows one shared pattern.
 */
using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class RainChaser : BulletChaser
    {
        /// <summary>
        /// Slot index into the manager's visibility patterns; it must lie in 0 to NbRainChasers -
        /// 1, and slot 0 is the one that advances the shared pattern.
        /// </summary>
        int m_index;
        RainChaserManager m_rainChaserManager;

        //NOTE : this constructor has to stay protected as we want the initialization to be performed, in Chaser.Create function
        protected RainChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider, int a_index, RainChaserManager a_rainChaserManager)
            : base(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider)
        {
            m_index = a_index;
            m_rainChaserManager = a_rainChaserManager;
        }

        //Function that allocates the chaser (static constructor)
        static public RainChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider, int a_index, RainChaserManager a_rainChaserManager)
        {
            RainChaser chaser = new RainChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider, a_index, a_rainChaserManager);
            chaser.Initialize();

            return chaser;
        }

        public override void OnLoop(ref ChaserInfo a_chaserInfo)
        { 
            // Passed by ref so the Visible value set by the manager reaches the caller's
            // ChaserInfo.
            m_rainChaserManager.OnLoop(m_index, ref a_chaserInfo);
        }
    }
}
