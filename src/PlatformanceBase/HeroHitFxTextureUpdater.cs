/*
 * A hero hit effect that hides itself on each loop, through its base, and then tells the hero that
 * the hit animation has finished a loop.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

namespace PlatformanceBase
{
    public class HeroHitFxTextureUpdater : HeroFxTextureUpdater
    {
        public HeroHitFxTextureUpdater(ContentManager content, string[] a_texNameList, int a_rate, uint a_nbFrames, Base.Drawable a_fx, HeroBase a_hero)
			: base(content, a_texNameList, a_rate, a_nbFrames, a_fx, a_hero)
        {
        }
        #region ITextureUpdater Members

        public override void OnLoop()
        {
            base.OnLoop();
            // Called after base.OnLoop, so the effect is already hidden when the hero is notified.
            CurrentHero.OnHitFxLoop();
        }
        #endregion
    }
}
