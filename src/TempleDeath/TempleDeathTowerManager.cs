using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using PlatformBase;


namespace TempleDeath
{
    /// <summary>
    /// This specialized version enables to add non-infinite springs loop
    /// </summary>
    public class TempleDeathTowerManager : TowerManager
    {
        // MEMBERS

        bool m_returnWay;


        // METHODS

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="a_content">Content for level</param>
        /// <param name="a_clusterSet">Class managing clusters</param>
        /// <param name="a_collider">Class containing springs and hero</param>
        /// <param name="a_towerRect">Rectangle around the tower</param>
        /// <param name="a_height">Height for each platform</param>
        /// <param name="a_jumpSpeed">Speed at which the hero jumps</param>
        /// <param name="a_firstSpring">First spring initial position</param>
        /// <param name="a_secondSpring">Second spring initial position</param>
        /// <param name="a_towerBullet">Tower bullet</param>
        /// <param name="a_offsetX">Minimum horizontal separation between the two springs</param>
        public TempleDeathTowerManager(ContentManager a_content, ClusterSet a_clusterSet, Collider a_collider, Rectangle a_towerRect, int a_height, float a_jumpSpeed, TowerSpring a_firstSpring, TowerSpring a_secondSpring, TowerBullet a_towerBullet, float a_offsetX) : base(a_content, a_clusterSet, a_collider, a_towerRect, a_height, a_jumpSpeed, a_firstSpring, a_secondSpring, a_towerBullet, a_offsetX, true)
        {
            m_returnWay = false;
        }

        /// <summary>
        /// Reset tower
        /// </summary>
        public override void Reset()
        {
            if (m_returnWay)
            {
                m_firstSpring.LocalPosition = new Vector2(2.0f * m_towerRect.Width / 3.0f, m_towerRect.Height - m_height - (26 * m_height));
                m_secondSpring.LocalPosition = new Vector2(m_towerRect.Width / 6.0f, m_towerRect.Height - 3 * m_height - (26 * m_height));
            }
            else
            {
                base.Reset();
            }
        }

        /// <summary>
        /// Move spring that contacts hero to next position on tower
        /// </summary>
        /// <param name="a_towerSpring">spring to move</param>
        public override void HandleSpringContact(TowerSpring a_towerSpring)
        {
            if (m_returnWay)
            {
                // Stop if the spring has already reached the bottom
                if (a_towerSpring.LocalPosition.Y > m_towerRect.Height - 3 * m_height)
                {
                    return;
                }
                // Determine new spring horizontal position
                int posX = (int)a_towerSpring.LocalPosition.X;
                while (posX > a_towerSpring.LocalPosition.X - m_springWidth - m_offsetX && posX < a_towerSpring.LocalPosition.X + m_springWidth + m_offsetX)
                {
                    posX = m_random.Next(m_towerRect.Width) - m_springWidth / 2;
                }
                // Determine other spring
                TowerSpring otherSpring = (a_towerSpring == m_firstSpring) ? m_secondSpring : m_firstSpring;
                otherSpring.LocalPosition = new Vector2(posX, a_towerSpring.LocalPosition.Y + 2 * m_height);
            }
            else
            {
                base.HandleSpringContact(a_towerSpring);
            }
        }

        /// <summary>
        /// Returns whether the towers manager is going back to the beginning
        /// </summary>
        public bool ReturnWay
        {
            get
            {
                return m_returnWay;
            }

            set
            {
                m_returnWay = value;
            }
        }
    }
}
