/*
 * Scroll position of a panel whose content (the canvas) can be taller than the screen. ViewRect is
 * the viewport-sized part of the canvas that is shown. Input builds up a vertical offset the way
 * StepSelectScrollTracker does (left thumbstick, Up/Down keys, DPad), and Update moves the view by
 * it, kept inside the canvas.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

namespace Controls
{
    public class ScrollTracker
    {
        #region Public Members
        /// <summary>
        /// Content area; the panel writes its Width and Height every Update.
        /// </summary>
        public Rectangle CanvasRect;
        /// <summary>
        /// Part of the canvas that is shown; only Y changes.
        /// </summary>
        public Rectangle ViewRect;
        #endregion

        #region Private Members
        /// <summary>
        /// Unrounded ViewRect.Y, so slow thumbstick moves are not lost.
        /// </summary>
        float m_viewY = 0;

        /// <summary>
        /// Movement asked by HandleInput since the last Update, in pixels; negative goes up.
        /// </summary>
        float m_pendingOffsetY = 0;
        #endregion

        #region Initialization
        public ScrollTracker(GraphicsDevice a_graphicsDevice)
        {
            ViewRect = new Rectangle(0, 0, a_graphicsDevice.Viewport.Width, a_graphicsDevice.Viewport.Height);
            CanvasRect = ViewRect;
        }
        #endregion

        #region Update and input
        public void Update(GameTime gametime)
        {
            m_viewY += m_pendingOffsetY;
            m_pendingOffsetY = 0;

            // A canvas shorter than the view stays at its top.
            float iMaxY = Math.Max(CanvasRect.Top, CanvasRect.Bottom - ViewRect.Height);
            m_viewY = MathHelper.Clamp(m_viewY, CanvasRect.Top, iMaxY);

            ViewRect.Y = (int)m_viewY;
        }

        public void HandleInput(InputState input, PlayerIndex a_controllingPlayer)
        {
            int iPlayerIndex = (int)a_controllingPlayer;
            KeyboardState iKeyboardState = input.CurrentKeyboardStates[iPlayerIndex];
            GamePadState iGamePadState = input.CurrentGamePadStates[iPlayerIndex];

            // As in StepSelectScrollTracker: full tilt is 7, a held key or DPad direction
            // overrides the stick, and 0.75 of it (5.25 pixels) is added per call.
            float iPixelsPerCall = 7f;
            float iUpAmount = iPixelsPerCall * iGamePadState.ThumbSticks.Left.Y;
            if (iKeyboardState.IsKeyDown(Keys.Up))
            {
                iUpAmount = iPixelsPerCall;
            }
            if (iKeyboardState.IsKeyDown(Keys.Down))
            {
                iUpAmount = -iPixelsPerCall;
            }
            if (iGamePadState.IsButtonDown(Buttons.DPadUp))
            {
                iUpAmount = iPixelsPerCall;
            }
            if (iGamePadState.IsButtonDown(Buttons.DPadDown))
            {
                iUpAmount = -iPixelsPerCall;
            }

            m_pendingOffsetY -= 0.75f * iUpAmount;
        }
        #endregion
    }
}
