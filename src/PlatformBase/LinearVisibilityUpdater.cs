using System;
using Base;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LinearVisibilityUpdater : IUpdatable, IVisibilityUpdater
    {
        Boolean m_visible;
        Double m_t1;
        Double m_t2;
        Double m_startT;


        public LinearVisibilityUpdater(
            Boolean a_initialVisibility,
            Double a_visiblePeriodMs,
            Double a_invisiblePeriodMs
        )
        {
            m_visible = a_initialVisibility;
            m_t1 = a_visiblePeriodMs;
            m_t2 = a_invisiblePeriodMs;
        }

        public virtual Boolean GetVisibility()
        {
            return Visible;
        }

        public virtual void SetVisibility(Boolean a_visible)
        {
        }

        public virtual bool Update(GameTime gameTime)
        {
            if ( m_startT == 0 )
            {
                m_startT = gameTime.TotalGameTime.TotalMilliseconds;
                return false;
            }


            if ( Visible )
            {
                if ( ( gameTime.TotalGameTime.TotalMilliseconds - m_startT ) > m_t1 )
                {
                    m_startT = gameTime.TotalGameTime.TotalMilliseconds;
                    Visible = false;
                }
            }
            else if ( ( gameTime.TotalGameTime.TotalMilliseconds - m_startT ) > m_t2 )
            {
                m_startT = gameTime.TotalGameTime.TotalMilliseconds;
                Visible = true;
            }

            return true;
        }

        public Boolean Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
    }
}
