/*
 * Arranges two springs in an invisible tower so that each jump moves the other spring higher,
 * letting a player climb. The constructor parents both springs and an optional bullet to a hidden
 * Movable placed at the tower rectangle's corner, so their positions are relative to it, then
 * calls Reset for the starting layout. HandleSpringContact is called by a spring after a launch
 * and moves the other spring two heights up, keeping its old X or picking a random X away from the
 * touched spring.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using System;

namespace PlatformBase
{
    public class TowerManager
    {
        protected Rectangle m_towerRect;
        protected int m_height;
        protected float m_jumpSpeed;
        protected TowerSpring m_firstSpring;
        protected TowerSpring m_secondSpring;
        protected int m_springWidth;
        protected Random m_random;

        // Offset 
        protected float m_offsetX;
        protected bool m_randomX;

        public TowerManager(ContentManager a_content, ClusterSet a_clusterSet, Collider a_collider, Rectangle a_towerRect, int a_height, float a_jumpSpeed, TowerSpring a_firstSpring, TowerSpring a_secondSpring, TowerBullet a_towerBullet, float a_offsetX, bool a_randomX)
        {
            this.m_towerRect = a_towerRect;
            this.m_height = a_height;
            this.m_jumpSpeed = a_jumpSpeed;
            this.m_firstSpring = a_firstSpring;
            this.m_secondSpring = a_secondSpring;
            this.m_springWidth = a_firstSpring.PictureTex.Width; // same width for both springs

            // offset x
            this.m_offsetX = a_offsetX;
            this.m_randomX = a_randomX;
            
            this.m_random = new Random(System.DateTime.Now.Millisecond);
            
            Movable tower = new Movable(a_content, (string)null);
            // Positions of all children are measured from this point, the top-left of the tower
            // rectangle.
            tower.LocalPosition = new Vector2(a_towerRect.X, a_towerRect.Y);
            tower.Visible = false;

            this.m_firstSpring.Parent = tower;
            a_firstSpring = m_firstSpring;

            this.m_secondSpring.Parent = tower;
            a_secondSpring = m_secondSpring;

            if (a_towerBullet != null)
            {
                a_towerBullet.Parent = tower;
                // The bullet sits 10 units above the tower's bottom edge, at its left side.
                a_towerBullet.LocalPosition = new Vector2(0, a_towerRect.Height - 10);
            }

            this.Reset();
        }

        public virtual void Reset()
        {
            // With Width 300, Height 600 and m_height 100 the first spring goes to (200, 500) and
            // the second to (50, 300).
            this.m_firstSpring.LocalPosition = new Vector2(2f * this.m_towerRect.Width / 3f, this.m_towerRect.Height - this.m_height);
            this.m_secondSpring.LocalPosition = new Vector2(this.m_towerRect.Width / 6f, this.m_towerRect.Height - 3 * this.m_height);
        }

        public virtual void HandleSpringContact(TowerSpring a_towerSpring)
        {
            // Once a spring sits above the tower's top edge, touching it moves nothing, which ends
            // the climb.
            if (a_towerSpring.LocalPosition.Y < 0)
            {
                return; // If bullet case 
            }

            TowerSpring nextSpring = a_towerSpring == this.m_firstSpring ? this.m_secondSpring : this.m_firstSpring;

            // Starts just inside the excluded band so the loop below draws at least once.
            int x = (int)(a_towerSpring.LocalPosition.X - this.m_springWidth - this.m_offsetX + 1);

            if (this.m_randomX)
            {
                // Redraws until x lies outside the band of spring width plus offset on either side
                // of the touched spring; with X 200, width 40 and offset 10 the draw must be at
                // most 150 or at least 250.
                while (x > a_towerSpring.LocalPosition.X - this.m_springWidth - this.m_offsetX 
                    && x < a_towerSpring.LocalPosition.X + this.m_springWidth + this.m_offsetX)
                {
                    // generate new X
                    x = new Random(System.DateTime.Now.Millisecond).Next(this.m_towerRect.Width) - this.m_springWidth / 2;
                }
            }
            else
            {
                x = (int)nextSpring.LocalPosition.X;
            }            
                      
            // Each contact lifts the other spring two heights above the touched one: touching the
            // first at 500 sends the second to 300, then touching the second sends the first to
            // 100.
            nextSpring.LocalPosition = new Vector2(x, a_towerSpring.LocalPosition.Y - 2 * this.m_height);
        }
    }
}
