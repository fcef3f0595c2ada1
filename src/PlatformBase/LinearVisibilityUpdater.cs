/*
 * Blinks a visibility flag: the flag holds its current state for the matching period, measured on
 * total game time, then flips and restarts the timer. The first Update only records the start time
 * and returns false. SetVisibility does nothing, so the state changes only through Update or the
 * Visible setter.
 */
using System;
using Base;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LinearVisibilityUpdater : IUpdatable, IVisibilityUpdater
    {
        Boolean m_visible;
        Double m_visiblePeriodMs;
        Double m_invisiblePeriodMs;
        Double m_startT;


        public LinearVisibilityUpdater(
            Boolean a_initialVisibility,
            Double a_visiblePeriodMs,
            Double a_invisiblePeriodMs
        )
        {
            m_visible = a_initialVisibility;
            m_visiblePeriodMs = a_visiblePeriodMs;
            m_invisiblePeriodMs = a_invisiblePeriodMs;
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
            // A zero m_startT means not started; if total game time is still zero, the next Update
            // tries again.
            if ( m_startT == 0 )
            {
                m_startT = gameTime.TotalGameTime.TotalMilliseconds;
                return false;
            }


            if ( Visible )
            {
                // The comparison is strict. For example, a 500 ms visible period started at 1000
                // ms turns invisible on the first Update after 1500 ms.
                if ( ( gameTime.TotalGameTime.TotalMilliseconds - m_startT ) > m_visiblePeriodMs )
                {
                    m_startT = gameTime.TotalGameTime.TotalMilliseconds;
                    Visible = false;
                }
            }
            else if ( ( gameTime.TotalGameTime.TotalMilliseconds - m_startT ) > m_invisiblePeriodMs )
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
