/*
 * Builds a deferred-visibility platform that takes part in contact handling only when the
 * collision color matches its anchor color. Matching contacts go to the base platform logic and
 * are reported as handled.
 */
using Base;
using PlatformBase;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformanceBase
{
    public class PrincessDoor : DeferredVisibilityPlatform
    {
        public PrincessDoor(Microsoft.Xna.Framework.Content.ContentManager content, string pictureName, string collisionName, PlatformBase.ClusterSet clusterSet, Hero a_hero, double a_deferredTimeMs, double a_breakTimeMs)
            : base(content, pictureName, collisionName, clusterSet, a_hero, a_deferredTimeMs, a_breakTimeMs)
        {
            // Installs a deferred visibility updater built from the same deferred and break times
            // passed to the base constructor.
            VisibilityUpdater = new DeferredVisibilityUpdater(a_deferredTimeMs, a_breakTimeMs);
        }

        public override bool HandleContact(PlatformBase.Collider a_collider, ref PlatformBase.CollisionStruct collisionStruct)
        {
            // Any other color returns false, skipping base handling and marking the contact as not
            // handled.
            if (collisionStruct.CollisionColor != AnchorColor) return false;

            base.HandleContact(a_collider, ref collisionStruct);

            return true;
        }
    }
}
