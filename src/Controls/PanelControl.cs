/*
 * Places the panel's children in a single column or row: each child goes at the running offset,
 * which then advances by that child's size plus the spacing. Example for a column with margin 10,
 * child heights of 20 and spacing 5: the children land at y 10, 35 and 60.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Controls
{
    public class PanelControl : Control
    {
        #region Initialization
        public PanelControl() { }
        #endregion

        #region Methods

        public void LayoutColumn(float xMargin, float yMargin, float ySpacing)
        {
            float dy = yMargin;
            for (int i = 0; i < ChildCount; ++i)
            {
                Control ctrl = this[i];
                ctrl.Position = new Vector2
                {
                    X = xMargin,
                    Y = dy
                };
                dy += ctrl.Size.Y + ySpacing;
            }
            InvalidateAutoSize();
        }

        public void LayoutRow(float xMargin, float yMargin, float xSpacing)
        {
            float dx = xMargin;
            for (int i = 0; i < ChildCount; ++i)
            {
                Control ctrl = this[i];
                ctrl.Position = new Vector2
                {
                    X = dx,
                    Y = yMargin
                };
                dx += ctrl.Size.X + xSpacing;
            }
            InvalidateAutoSize();
        }
        #endregion
    }
}
