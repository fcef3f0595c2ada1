/*
 * Composes an image in a render target from pieces of textures loaded up front. The constructor
 * loads every named asset once, in name order. Each BuildTexture call redirects drawing into the
 * target, clears it to transparent, draws each entry's source rectangle from the texture its
 * TexIndex selects, and restores drawing to the back buffer.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Base
{
    public class TextureBuilder
    {
        protected GraphicsDevice m_graphicsDevice;

        protected Texture2D[] m_textures;

        public TextureBuilder(GraphicsDevice a_graphicsDevice, ContentManager a_content, string[] a_textureNameArray)
        {
            m_graphicsDevice = a_graphicsDevice;

            // Entry TexIndex values refer to positions in this array, so each must be below the
            // number of names given.
            m_textures = new Texture2D[a_textureNameArray.Length];

            for (int i = 0; i < a_textureNameArray.Length; i++)
            {
                m_textures[i] = a_content.Load<Texture2D>(a_textureNameArray[i]);
            }
        }

        public void BuildTexture(TextureBuilderEntry[] a_entryArray, SpriteBatch a_spriteBatch,
            int a_texWidth, int a_texHeight, ref RenderTarget2D a_texture)
        {
            m_graphicsDevice.SetRenderTarget(a_texture);

            // Clear the render target
            m_graphicsDevice.Clear(ClearOptions.Target, Color.Transparent, 0, 0);

            a_spriteBatch.Begin();

            for (int i = 0; i < a_entryArray.Length; i++)
            {
                a_spriteBatch.Draw(m_textures[a_entryArray[i].TexIndex], a_entryArray[i].DestOffset, a_entryArray[i].SourceRectangle, a_entryArray[i].TexColor);
            }

            a_spriteBatch.End();

            m_graphicsDevice.SetRenderTarget(null);
        }

        public void BuildTexture(TextureBuilderEntry[] a_entryArray, SpriteBatch a_spriteBatch,
            int a_texWidth, int a_texHeight, ref RenderTarget2D a_texture, float a_rotation, Vector2 a_origin)
        {
            m_graphicsDevice.SetRenderTarget(a_texture);

            // Clear the render target
            m_graphicsDevice.Clear(ClearOptions.Target, Color.Transparent, 0, 0);

            a_spriteBatch.Begin();

            for (int i = 0; i < a_entryArray.Length; i++)
            {
                // The position is offset by the origin so that, unrotated, each entry's top-left
                // lands at DestOffset: DestOffset (10, 0) with origin (16, 16) gives position (26,
                // 16) and top-left (10, 0). Rotation then turns the entry about that origin point.
                a_spriteBatch.Draw(m_textures[a_entryArray[i].TexIndex], a_entryArray[i].DestOffset + a_origin, a_entryArray[i].SourceRectangle, a_entryArray[i].TexColor, a_rotation, a_origin, a_entryArray[i].Scale, SpriteEffects.None, 0.0f);
            }

            a_spriteBatch.End();

            m_graphicsDevice.SetRenderTarget(null);
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return m_graphicsDevice; }
            set { m_graphicsDevice = value; }
        }
    }
}
