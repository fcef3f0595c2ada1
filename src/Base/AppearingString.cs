/*
 * Reveals a string a few characters at a time. Each update grows the visible length by speed times
 * elapsed milliseconds, until the whole string shows and IsDone is set.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    public class AppearingString
    {
        /// <summary>
        /// Starting at 1 makes the first update show one character.
        /// </summary>
        private float m_lentgh = 1;
        private float m_speed = 0.05f;

        private string m_stringToAnimate = string.Empty;
        private string m_result = string.Empty;

        private bool m_isDone;

        public AppearingString(string a_stringToAnimate, float a_speed)
        {
            m_stringToAnimate = a_stringToAnimate;
            m_speed = a_speed;
        }

        public string ResultString
        {
            get { return m_result; }
        }

        public bool IsDone
        {
            get { return m_isDone; }
        }

        public void update(GameTime gameTime)
        {
            if (!m_isDone)
            {
                // An empty or one-character string completes on the first update.
                if ((int) m_lentgh < m_stringToAnimate.Length)
                {
                    // The result uses the length before it grows. With speed 0.05 and 16 ms
                    // frames, the length goes 1, 1.8, 2.6, so the second character appears on the
                    // third update.
                    m_result = m_stringToAnimate.Remove((int)m_lentgh);
                    m_lentgh += m_speed * gameTime.ElapsedGameTime.Milliseconds;
                }
                else
                {
                    m_result = m_stringToAnimate;
                    m_isDone = true;
                }
            }
        }


    }
}
