/*
 * Drives a position, a rotation and a scale animation together as one unit. Every command fans out
 * to all three in turn. QueryAnimationsState reports a state only when all three share it.
 */
using Microsoft.Xna.Framework;

namespace Base
{
    public class AnimationSet
    {
        AnimationVector2 m_AnimPosition;
        AnimationFloat m_AnimRotation;
        AnimationFloat m_AnimScale;


        public AnimationSet()
        {
            // Defaults: position from the origin to (500,500), rotation 0 to 90, and scale 3 to 1,
            // each over 3000 clock units.
            AnimPosition = new AnimationVector2(Vector2.Zero, new Vector2(500.0f, 500.0f), 3000);
            AnimRotation = new AnimationFloat(0.0f, 90.0f, 3000);
            AnimScale = new AnimationFloat(3,1, 3000);
        }

        public AnimationVector2 AnimPosition
        {
            get { return m_AnimPosition; }
            set { m_AnimPosition = value; }
        }

        public AnimationFloat AnimRotation
        {
            get { return m_AnimRotation; }
            set { m_AnimRotation = value; }
        }

        public AnimationFloat AnimScale
        {
            get { return m_AnimScale; }
            set { m_AnimScale = value; }
        }

        public void PlaySet()
        {
            AnimPosition.Play();
            AnimRotation.Play();
            AnimScale.Play();
        }

        public void PlayBackwardSet()
        {
            AnimPosition.PlayBackward();
            AnimRotation.PlayBackward();
            AnimScale.PlayBackward();
        }

        public void ResetSet()
        {
            AnimPosition.Reset();
            AnimRotation.Reset();
            AnimScale.Reset();  
        }

        /// <summary>
        /// Only the status changes. Each clock keeps its value, so the current values stay where
        /// they were.
        /// </summary>
        public void SetToEnded()
        {
            AnimPosition.Status = Animation.State.Ended;
            AnimRotation.Status = Animation.State.Ended;
            AnimScale.Status = Animation.State.Ended;
        }

        /// <summary>
        /// Returns false if any one animation differs, for example two Ended and one Playing.
        /// </summary>
        public bool QueryAnimationsState(Animation.State a_state)
        {
            if (AnimPosition.Status == a_state &&
                AnimRotation.Status == a_state &&
                AnimScale.Status == a_state)
                return true;
            else
                return false;
        }
    }
}
