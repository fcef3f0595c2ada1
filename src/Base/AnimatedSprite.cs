/*
 * Cycles a sprite through an array of textures based on an accumulated millisecond clock. Animate
 * adds the elapsed time, wraps the clock at frame count times Rate, and divides by Rate to choose
 * CurrentTex. The position and rectangle are stored alongside the frames. Animate never moves
 * them, so callers keep them current through Position and UpdateRectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /*! \file AnimatedSprite.cs
     *  \brief A class to animate a sprite on itself
    */
    /// <summary>
    /// A class to animate a sprite on itself
    /// </summary>
    public class AnimatedSprite
    {
        /// <summary>
        /// Frame sequence. The constructor reads index 0, so the array must contain at least one
        /// texture.
        /// </summary>
        private Texture2D[] m_listTex;
        private Texture2D m_currentTex;
        /// <summary>
        /// Time each frame is shown, in the same units Animate receives. It must be positive,
        /// because it is used as a divisor.
        /// </summary>
        private int m_rate;
        private Vector2 m_position;
        private Rectangle m_rect;
        private int m_clock;
         public AnimatedSprite(Texture2D[] a_listTex, int a_rate)
        {
            m_clock = 0;
            m_rate = a_rate;
            m_listTex = a_listTex;
            m_currentTex = m_listTex[0];
            m_position = Vector2.Zero;
            // Position is still zero here, so the rectangle starts at the origin and takes the
            // first frame's size.
            m_rect = new Rectangle((int)Position.X, (int)Position.Y, m_currentTex.Width, m_currentTex.Height);
        }

        public Texture2D[] TexList
        {
            get { return m_listTex; }
            set { m_listTex = value; }
        }

        public Texture2D CurrentTex
        {
            get { return m_currentTex; }
            set { m_currentTex = value; }
        }

        public int Rate
        {
            get { return m_rate; }
            set { m_rate = value; }
        }

        public Vector2 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public Rectangle Rect
        {
            get { return m_rect; }
            set { m_rect = value; }
        }

        public int clock
        {
            get { return m_clock; }
            set { m_clock = value; }
        }


        public void Animate(int a_ElapsedGameTime)
        {
            // Worked example: 4 frames at rate 100 give a total of 400; a clock of 350 plus 120
            // elapsed is 470, which wraps to 70, giving frame index 0.
            int totalTime = m_listTex.Length * m_rate;

            clock += a_ElapsedGameTime;

            if (clock >= totalTime)
            {
                // Modulo rather than subtraction keeps the index in range even when one step spans
                // more than a whole cycle.
                clock %= totalTime;
            }

            int currentIndex = clock / m_rate;

            m_currentTex = m_listTex[currentIndex];
        }

        public void UpdateRectangle(int X, int Y, int width, int height)
        {
            m_rect.X = X;
            m_rect.Y = Y;
            m_rect.Width = width;
            m_rect.Height = height;
        }

        /// <summary>
        /// Overwrites an inclusive range of slots with one texture. Both ends must lie inside the
        /// existing array.
        /// </summary>
        public void FillWithSingleFrame(Texture2D a_texture, int a_startIndex, int a_endIndex)
        {
            for (int i = a_startIndex; i <= a_endIndex; i++)
            {
                m_listTex[i] = a_texture;
            }
        }



    }
}
