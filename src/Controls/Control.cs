/*
 * Base of the control tree. A control has a position relative to its parent and a size measured by
 * ComputeSize, by default the bottom right corner of its children. The size is cached until
 * InvalidateAutoSize, which also invalidates the parents, since their size depends on it; moving,
 * adding or removing a child invalidates the parent. Update, HandleInput and Draw go down to the
 * children in order, Draw placing each one at the parent's draw offset plus its position.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

namespace Controls
{
    public class Control
    {
        private Vector2 m_position;
        private Vector2 m_size;
        private bool m_sizeValid = false;
        private Control m_parent;
        private List<Control> m_children = new List<Control>();

        #region Properties
        /// <summary>
        /// Top left corner, relative to the parent.
        /// </summary>
        public Vector2 Position
        {
            get { return m_position; }
            set
            {
                m_position = value;
                if (m_parent != null)
                {
                    m_parent.InvalidateAutoSize();
                }
            }
        }

        /// <summary>
        /// Size given by ComputeSize, computed again only after InvalidateAutoSize.
        /// </summary>
        public Vector2 Size
        {
            get
            {
                if (!m_sizeValid)
                {
                    m_size = ComputeSize();
                    m_sizeValid = true;
                }
                return m_size;
            }
        }

        public int ChildCount
        {
            get { return m_children.Count; }
        }

        public Control this[int childIndex]
        {
            get { return m_children[childIndex]; }
        }
        #endregion

        #region Children
        /// <summary>
        /// Adds a_child after the other children.
        /// </summary>
        public void AddChild(Control a_child)
        {
            a_child.m_parent = this;
            m_children.Add(a_child);
            InvalidateAutoSize();
        }

        public void RemoveChild(Control a_child)
        {
            m_children.Remove(a_child);
            a_child.m_parent = null;
            InvalidateAutoSize();
        }
        #endregion

        #region Update, input and draw
        public virtual void Update(GameTime gameTime)
        {
            for (int i = 0; i < m_children.Count; ++i)
            {
                m_children[i].Update(gameTime);
            }
        }

        public virtual void HandleInput(InputState input, PlayerIndex a_controllingPlayer)
        {
            for (int i = 0; i < m_children.Count; ++i)
            {
                m_children[i].HandleInput(input, a_controllingPlayer);
            }
        }

        /// <summary>
        /// Draws the children; on entry context.DrawOffset is this control's top left corner, and
        /// it is the same again on return.
        /// </summary>
        public virtual void Draw(DrawContext context)
        {
            Vector2 iOrigin = context.DrawOffset;
            for (int i = 0; i < m_children.Count; ++i)
            {
                Control iChild = m_children[i];
                context.DrawOffset = iOrigin + iChild.Position;
                iChild.Draw(context);
            }
            context.DrawOffset = iOrigin;
        }

        /// <summary>
        /// Begins the sprite batch, draws the control with its top left corner at a_offset plus its
        /// position, and ends the batch.
        /// </summary>
        public static void BatchDraw(Control a_control, GraphicsDevice a_device, SmartSpriteBatch a_spriteBatch, Vector2 a_offset, GameTime a_gameTime)
        {
            a_spriteBatch.Begin();
            a_control.Draw(new DrawContext
            {
                Device = a_device,
                GameTime = a_gameTime,
                SpriteBatch = a_spriteBatch,
                DrawOffset = a_offset + a_control.Position
            });
            a_spriteBatch.End();
        }
        #endregion

        #region Sizing
        /// <summary>
        /// Size the control would like to be: by default the bottom right corner of its children,
        /// or zero without children.
        /// </summary>
        public virtual Vector2 ComputeSize()
        {
            Vector2 iBounds = Vector2.Zero;
            for (int i = 0; i < m_children.Count; ++i)
            {
                Control iChild = m_children[i];
                Vector2 iCorner = iChild.Position + iChild.Size;
                iBounds.X = Math.Max(iBounds.X, iCorner.X);
                iBounds.Y = Math.Max(iBounds.Y, iCorner.Y);
            }
            return iBounds;
        }

        /// <summary>
        /// Makes Size call ComputeSize again, here and in every parent.
        /// </summary>
        protected void InvalidateAutoSize()
        {
            m_sizeValid = false;
            if (m_parent != null)
            {
                m_parent.InvalidateAutoSize();
            }
        }
        #endregion
    }
}
