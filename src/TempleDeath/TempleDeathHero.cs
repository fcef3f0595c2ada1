/*
 * Hero that reports a hit to the flopwards manager each time it snaps to the active checkpoint
 * successfully. A failed snap counts nothing and returns false.
 */
using Microsoft.Xna.Framework.Content;
using PlatformanceBase;

namespace TempleDeath
{
    public class TempleDeathHero : Hero
    {
        public TempleDeathHero(ContentManager content, string pictureName,
                                string collisionName)
            : base(content, pictureName, collisionName)
        {
        }

        public override bool SnapToActiveCheckpoint()
        {
            if (base.SnapToActiveCheckpoint())
            {
                TempleDeathSingleton.FlopwardsManager.HeroHit();
                return true;
            }
            return false;
        }
    }
    
}
