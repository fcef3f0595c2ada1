/*
 * Wraps a panel with a ScrollTracker. Each Update copies the children's measured size into the
 * tracker's canvas before updating the tracker, input goes to the tracker before the children, and
 * Draw shifts the children up by the tracker's view offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

namespace Controls
{
    /// <summary>
    /// Specialized PanelControl which scrolls its children
    /// up and down as the user spins the scroll wheel on their mouse/keyboard
    /// </summary>
    public class ScrollingPanelControl:PanelControl
    {
        #region Private Members
        private ScrollTracker scrollTracker;
        #endregion

        #region Initialisation
        /// <summary>
        /// Constructs a new panel with no spacing or alignment
        /// </summary>
        public ScrollingPanelControl( GraphicsDevice a_graphicsDevice )
        {
            scrollTracker = new ScrollTracker( a_graphicsDevice );
        }
        #endregion

        #region Update and Draw methods
        public override void Update( GameTime gametime )
        {
            // Sizing the canvas before the tracker's Update lets it work with this frame's content
            // size.
            Vector2 size = ComputeSize();
            scrollTracker.CanvasRect.Width = (int)size.X;
            scrollTracker.CanvasRect.Height = (int)size.Y;

            scrollTracker.Update( gametime );
            base.Update( gametime );
        }

        public override void HandleInput(InputState input, PlayerIndex a_controllingPlayer)
        {
            scrollTracker.HandleInput(input, a_controllingPlayer);
            base.HandleInput( input, a_controllingPlayer );
        }

        public override void Draw( DrawContext context )
        {
            // Moving up by ViewRect.Y shows the part of the content that the tracker's view
            // covers.
            context.DrawOffset.Y = -scrollTracker.ViewRect.Y;
            base.Draw( context );
        }
        #endregion
    }
}
