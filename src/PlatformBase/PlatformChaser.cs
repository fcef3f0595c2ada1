/*
 * A chaser whose pooled items are Platforms that all share the picture, collision map, cluster set
 * and collider given at creation. Create constructs the chaser and then calls Initialize.
 * AllocateItem builds a new Platform from the stored fields on each call, so every item tests
 * collisions against the same collider.
 */
using Base;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    public class PlatformChaser : IChaser
    {
        ContentManager m_content;
        ClusterSet m_clusterSet;

        string m_pictureName;
        string m_collisionName;

        /// <summary>
        /// The single collider handed to every platform this chaser allocates.
        /// </summary>
        Collider m_collider;

        //NOTE : this constructor has to stay protected as we want the initialization to be performed, in Chaser.Create function
        protected PlatformChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
            : base(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater)
        {
            m_content = a_content;

            m_pictureName = a_pictureName;
            m_collisionName = a_collisionName;

            m_clusterSet = a_clusterSet;

            m_collider = a_collider;
        }

        //Function that allocates the chaser (static constructor)
        static public PlatformChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater, string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
        {
            PlatformChaser chaser = new PlatformChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider);
            chaser.Initialize();

            return chaser;
        }


        public override Movable AllocateItem()
        {
            // Each Platform gets its own RefinedCollisionUpdater with repulse turned on, tied to
            // the shared collider.
            return new Platform(m_content, m_pictureName, m_collisionName, m_clusterSet, m_collider);
        }
    }
}
