/*
 * A screen region with an optional texture that raises Selected with the player and the tap point.
 * The constructor loads the texture when a path is given and converts the supplied rectangle to
 * screen coordinates once. Draw stretches the texture over that rectangle and returns early when
 * there is none, so an entry without a texture is an invisible region that still raises Selected.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Base
{
    public class PadEntry
    {
        private Texture2D m_PadEntryTex;
        public Texture2D PadEntryTex
        {
            get { return m_PadEntryTex; }
            set { m_PadEntryTex = value; }
        }
        private Rectangle m_currentRectangle;
        public Rectangle CurrentRectangle
        {
            get { return m_currentRectangle; }
            set { m_currentRectangle = value; }
        }

        public PadEntry(ContentManager a_content, string a_padEntryTexPath, Rectangle a_rectangle, Microsoft.Xna.Framework.Graphics.Viewport a_viewport)
        {
            if (a_padEntryTexPath != null)
            {
                PadEntryTex = a_content.Load<Texture2D>(a_padEntryTexPath);
            }
            else
            {
                PadEntryTex = null;
            }
            CurrentRectangle = Helper.ScaleRectangleToScreen(a_rectangle, a_viewport);
        }

        public event EventHandler<EntryEventArgs> Selected;
        public virtual void OnSelectEntry(PlayerIndex playerIndex, Point a_tapPosition)
        {
            if (Selected != null)
            {
                Selected(this, new EntryEventArgs(playerIndex, a_tapPosition));
            }
        }
        /// <summary>
        /// Calls neither Begin nor End, so the caller must have begun the sprite batch.
        /// </summary>
        public virtual void Draw(GameScreen screen, GameTime gameTime)
        {
            if (PadEntryTex == null)
            {
                return;
            }
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;

            spriteBatch.Draw(PadEntryTex, CurrentRectangle, Microsoft.Xna.Framework.Color.White);

        }
    }
}
