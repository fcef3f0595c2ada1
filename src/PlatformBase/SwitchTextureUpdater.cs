/*
 * Holds a list of textures loaded by name and serves the current one, which starts as the first.
 * Switch, SetTexture and Update do nothing here and are virtual, so subclasses can change
 * CurrentTex to alter what GetTexture returns.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBaseDataTypes;


namespace PlatformBase
{
    public class SwitchTextureUpdater : ITextureUpdater, IUpdatable
    {
        private Texture2D[] m_texFirstList;
        private Texture2D m_currentTex;

        public SwitchTextureUpdater(ContentManager content, SwitchTextureUpdaterParams a_params)
        {
            this.m_texFirstList = new Texture2D[a_params.TexNameFirstList.Length];
            for (int i = 0; i < a_params.TexNameFirstList.Length; ++i)
            {
                this.m_texFirstList[i] = content.Load<Texture2D>(a_params.TexNameFirstList[i]);
            }
            // An empty name list makes this index throw, so at least one name is required.
            this.m_currentTex = this.m_texFirstList[0];
        }

        public virtual void Switch()
        {
        }

        public virtual Texture2D GetTexture()
        {
            return this.CurrentTex;
        }
        public virtual void SetTexture(Texture2D a_texture)
        {
        }

        public virtual bool Update(GameTime gameTime)
        {
            return true;
        }

        public Texture2D[] TexFirstList
        {
            get { return m_texFirstList; }
            // Replacing the list leaves the current texture as it was.
            set { m_texFirstList = value; }
        }
        protected Texture2D CurrentTex
        {
            get { return m_currentTex; }
            set { m_currentTex = value; }
        }
    }
}
