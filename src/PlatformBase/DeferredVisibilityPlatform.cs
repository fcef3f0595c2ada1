/*
 * A platform that vanishes for a while after being touched. HandleContact only arms its
 * DeferredVisibilityUpdater. Update then waits the deferred time, keeps the platform hidden for
 * the break time, and finally shows it again and disarms. Further contacts while it is armed
 * change nothing.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PlatformBase
{
    public class DeferredVisibilityPlatform : Platform
    {
        public DeferredVisibilityPlatform(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider, double a_deferredTimeMs, double a_breakTimeMs)
            :base(content, pictureName, collisionName, clusterSet, a_collider)
        {
            VisibilityUpdater = new DeferredVisibilityUpdater(a_deferredTimeMs, a_breakTimeMs);
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
	    {
            base.HandleContact(a_collider, ref collisionStruct);
            // VisibilityUpdater must be a DeferredVisibilityUpdater, as the constructor sets it.
            // The base result is ignored, and true is always returned.
            DeferredVisibilityUpdater deferredVisibility = VisibilityUpdater as DeferredVisibilityUpdater;
            if (deferredVisibility.Started == false)
            {
                deferredVisibility.Started = true;
            }
            return true;
        }
    }
    public class DeferredVisibilityUpdater : IUpdatable, IVisibilityUpdater
    {
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }
        public bool Started
        {
            get { return mStarted; }
            set { mStarted = value; }
        }
        public DeferredVisibilityUpdater(double a_deferredTimeMs, double a_breakTimeMs)
        {
            mDeferredTimeMs = a_deferredTimeMs;
            mBreakTimeMs = a_breakTimeMs;
        }
        public virtual bool GetVisibility()
        {
            return Visible;
        }
        public virtual void SetVisibility(bool a_visible)
        {
        }
        public virtual bool Update(GameTime gameTime)
        {
            if (Started == false)
            {
                return false;
            }
            // Zero means no start time yet, so the first update after arming records the clock and
            // returns.
            if (mStartTime == 0)
            {
                mStartTime = gameTime.TotalGameTime.TotalMilliseconds;
                return false;
            }
            double diffTime = (gameTime.TotalGameTime.TotalMilliseconds - mStartTime);
            // For example, deferred 500 and break 1000 starting at 2000 ms: visible up to 2500,
            // hidden up to 3500, then visible again, disarmed, with the start time cleared.
            if (diffTime > mDeferredTimeMs)
            {
                if (diffTime > (mDeferredTimeMs + mBreakTimeMs))
                {
                    Visible = true;
                    Started = false;
                    mStartTime = 0;
                }
                else
                {
                    Visible = false;
                }
            }
            // True while armed, including the visible wait before the platform hides.
            return true;
        }

        bool mVisible = true;
        bool mStarted;
        double mStartTime;
        double mDeferredTimeMs;
        double mBreakTimeMs;
    };

}
