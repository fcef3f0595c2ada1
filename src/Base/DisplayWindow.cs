/*
 * Maps scene coordinates to screen coordinates. The window rectangle is the part of the scene that
 * is shown and the screen rectangle is where it is shown, so a scene point is moved by the window
 * origin, scaled by the size ratio of the two rectangles and moved by the screen origin. Both
 * default to the whole 1280x720 scene shown unscaled at the screen origin.
 */
using System;

using Microsoft.Xna.Framework;

namespace Base
{
    public class DisplayWindow
    {
        /// <summary>
        /// Part of the scene that is shown, in scene coordinates.
        /// </summary>
        private Rectangle m_windowRectangle;

        /// <summary>
        /// Where the window is shown, in screen pixels.
        /// </summary>
        private Rectangle m_screenRectangle;

        public DisplayWindow()
        {
            m_windowRectangle = new Rectangle(0, 0, Helper.DefaultResolutionWidth, Helper.DefaultResolutionHeight);
            m_screenRectangle = m_windowRectangle;
        }

        /// <summary>
        /// Gives the screen rectangle of a scene rectangle, and returns false when no part of the
        /// sprite can be inside the window, in which case the caller skips the draw. A sprite with
        /// rotation scope turns around a point of its own, which lands at the rectangle's X and Y,
        /// so it can reach as far as its diagonal in any direction from there.
        /// </summary>
        public bool TransformSpriteRectangle(Rectangle a_sceneRectangle, out Rectangle a_screenRectangle, bool a_hasRotationScope)
        {
            float iScaleX = (float)m_screenRectangle.Width / m_windowRectangle.Width;
            float iScaleY = (float)m_screenRectangle.Height / m_windowRectangle.Height;

            a_screenRectangle = new Rectangle(
                m_screenRectangle.X + (int)((a_sceneRectangle.X - m_windowRectangle.X) * iScaleX),
                m_screenRectangle.Y + (int)((a_sceneRectangle.Y - m_windowRectangle.Y) * iScaleY),
                (int)(a_sceneRectangle.Width * iScaleX),
                (int)(a_sceneRectangle.Height * iScaleY));

            Rectangle iReach = a_sceneRectangle;
            if (a_hasRotationScope)
            {
                int iDiagonal = (int)Math.Ceiling(Math.Sqrt((double)a_sceneRectangle.Width * a_sceneRectangle.Width + (double)a_sceneRectangle.Height * a_sceneRectangle.Height));
                iReach.Inflate(iDiagonal, iDiagonal);
            }

            return m_windowRectangle.Intersects(iReach);
        }
    }
}
