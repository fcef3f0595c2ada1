/*
 * Plays a hero effect animation and hides the effect each time the animation loops, so the effect
 * shows once per triggering. It keeps the hero for subclasses, exposed through CurrentHero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class HeroFxTextureUpdater : LinearTextureUpdater
    {
        private Base.Drawable m_fx;
        private HeroBase m_hero;

        public HeroFxTextureUpdater( ContentManager content, string[] a_texNameList, int a_rate, uint a_nbFrames, Base.Drawable a_fx, HeroBase a_hero )
			: base(content, a_texNameList, a_rate, a_nbFrames)
        {
            m_fx = a_fx;
            m_hero = a_hero;
        }
        #region ITextureUpdater Members

        public override void OnLoop()
        {
            // The base loop handling runs first, then the effect is hidden on every loop.
            base.OnLoop();
            CurrentFx.Visible = false;
        }
        public Base.Drawable CurrentFx
        {
            get { return m_fx; }
        }
        public HeroBase CurrentHero
        {
            get { return m_hero; }
        }
        #endregion
    }
}
