/*
 * Builds a chaser whose items are bullets. It stores the content manager, sprite names, cluster
 * set and collider so that each allocated item gets the same setup.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformBase
{
    public class BulletChaser : IChaser
    {

		private ContentManager	m_content;
		private ClusterSet		m_clusterset;
		private string			m_pictureName;
		private string			m_collisionName;
		private Collider		m_collider;    

		
		/// <summary>
		/// The constructor is protected, so code outside the class and its subclasses gets
		/// instances only through Create.
		/// </summary>
		protected BulletChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater,
								string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider ) : 
			base(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater)
        {
			m_content = a_content;
			m_pictureName = a_pictureName;
			m_collisionName = a_collisionName;
			m_clusterset = a_clusterSet;
			m_collider = a_collider;
        }

		public static BulletChaser Create(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater,
											string a_pictureName, string a_collisionName, ClusterSet a_clusterSet, Collider a_collider)
		{
			BulletChaser res = new BulletChaser(a_content, a_positionUpdater, a_bakingTimeMs, a_nbItems, a_textureUpdater, a_pictureName, a_collisionName, a_clusterSet, a_collider);
			// Create always calls Initialize straight after construction, after the constructor
			// has stored every field.
			res.Initialize();

			return res;
		}
        public override Movable AllocateItem()
        {
			// Each call builds a new Bullet; every bullet shares this chaser's single cluster set
			// and collider.
			return new Bullet( m_content, m_pictureName, m_collisionName, m_clusterset, m_collider );
        }
    }
}
