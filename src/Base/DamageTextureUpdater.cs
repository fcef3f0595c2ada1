/*
 * Texture updater that keeps its own copy of a drawable's picture, so impacts can be cut into it
 * without changing the texture shared through the ContentManager. Damage clears the pixels where
 * the impact texture is transparent, the same pixels Collidable.Damage turns into empty collision,
 * so the picture shows the hole the collider has just made.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class DamageTextureUpdater : ITextureUpdater
    {
        /// <summary>
        /// Private copy of the picture, the one Damage modifies.
        /// </summary>
        private Texture2D m_texture;

        /// <summary>
        /// Pixels of m_texture, kept so each impact needs only one SetData.
        /// </summary>
        private Color[] m_textureData;

        public DamageTextureUpdater(Texture2D a_texture)
        {
            SetTexture(a_texture);
        }

        public virtual bool Update(GameTime gameTime)
        {
            // The picture changes only through Damage, and Drawable reads it through GetTexture,
            // so nothing has to be refreshed each frame.
            return false;
        }

        public virtual Texture2D GetTexture()
        {
            return m_texture;
        }

        /// <summary>
        /// Wraps a copy of the given texture; earlier damage is lost.
        /// </summary>
        public virtual void SetTexture(Texture2D a_texture)
        {
            m_textureData = new Color[a_texture.Width * a_texture.Height];
            a_texture.GetData(m_textureData);

            m_texture = new Texture2D(a_texture.GraphicsDevice, a_texture.Width, a_texture.Height);
            m_texture.SetData(m_textureData);
        }

        /// <summary>
        /// Stamps the impact texture with its top left corner at a_position, in picture pixels:
        /// every picture pixel under a transparent impact pixel becomes transparent. The parts of
        /// the impact that fall outside the picture are ignored.
        /// </summary>
        public virtual void Damage(Texture2D a_tex, Point a_position)
        {
            Color[] iImpactData = new Color[a_tex.Width * a_tex.Height];
            a_tex.GetData(iImpactData);

            for (int yImpact = 0; yImpact < a_tex.Height; ++yImpact)
            {
                int y = a_position.Y + yImpact;
                if (y < 0 || y >= m_texture.Height)
                {
                    continue;
                }

                for (int xImpact = 0; xImpact < a_tex.Width; ++xImpact)
                {
                    int x = a_position.X + xImpact;
                    if (x < 0 || x >= m_texture.Width)
                    {
                        continue;
                    }

                    if (iImpactData[yImpact * a_tex.Width + xImpact].A == 0)
                    {
                        m_textureData[y * m_texture.Width + x] = Color.Transparent;
                    }
                }
            }

            m_texture.SetData(m_textureData);
        }
    }
}
