/*
 * Plays a fixed list of textures as a looping animation, showing each frame for FrameLengthMs. The
 * constructor loads the named textures into an array of a_nbFrames slots. Update adds elapsed
 * milliseconds to Clock, wraps it by the loop length (calling OnLoop once per wrap) and selects
 * frame Clock / FrameLengthMs.
 */
using Microsoft.Xna.Framework.Content;
using Base;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace PlatformBase
{
    public class LinearTextureUpdater : ITextureUpdater, IUpdatable
    {
        private Texture2D[] m_texList;
        private Texture2D m_currentTex = null;
        private int m_frameLengthMs;
        private int m_loopLengthMs;
        private int m_clock;

        public LinearTextureUpdater(ContentManager content, string[] a_texNameList, int a_frameLengthMs, uint a_nbFrames)
        {
            m_clock = 0;
            m_frameLengthMs = a_frameLengthMs;

            // Slots past the name list stay null unless FillWithSingleFrame fills them.
            m_texList = new Texture2D[a_nbFrames];
            for ( int i = 0 ; i < a_texNameList.Length ; ++i )
            {
                m_texList[i] = content.Load<Texture2D>(a_texNameList[i]);
            }

            m_currentTex = m_texList[0];
            // Computed once here, for example 4 frames of 100 ms give 400 ms. Later changes to
            // FrameLengthMs do not alter it.
            m_loopLengthMs = m_texList.Length * m_frameLengthMs;
        }

        /// <summary>
        /// Copies one frame into every slot from a_startIndex to the end. For example, index 0 from
        /// start 2 with 5 frames fills slots 2, 3 and 4.
        /// </summary>
        public void FillWithSingleFrame(uint textureIndex, int a_startIndex)
        {
            Texture2D tex = m_texList[textureIndex];
            for ( int i = a_startIndex ; i < m_texList.Length ; ++i )
            {
                m_texList[i] = tex;
            }
        }

        public virtual Texture2D GetTexture()
        {
            return CurrentTex;
        }

        /// <summary>
        /// A texture set here lasts only until the next Update replaces CurrentTex.
        /// </summary>
        public virtual void SetTexture(Texture2D a_texture)
        {
            CurrentTex = a_texture;
        }

        public virtual bool Update(GameTime gameTime)
        {
            // Only the millisecond component (0 to 999) of the elapsed TimeSpan is added.
            int elapsedTimeMs = gameTime.ElapsedGameTime.Milliseconds;
            Clock += elapsedTimeMs;

            while ( Clock >= m_loopLengthMs )
            {
                Clock -= m_loopLengthMs;
                OnLoop();
            }

            // For example, Clock 250 with 100 ms frames selects frame 2.
            int index = Clock / m_frameLengthMs;
            m_currentTex = m_texList[index];

            return true;
        }

        public virtual void OnLoop()
        {
        }

        public Texture2D[] TexList
        {
            get { return m_texList; }
            set { m_texList = value; }
        }

        public Texture2D CurrentTex
        {
            get { return m_currentTex; }
            set { m_currentTex = value; }
        }

        public int FrameLengthMs
        {
            get { return m_frameLengthMs; }
            set { m_frameLengthMs = value; }
        }

        public int Clock
        {
            get { return m_clock; }
            set { m_clock = value; }
        }
    }
}
