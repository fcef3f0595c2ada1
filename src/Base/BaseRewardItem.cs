/*
 * One reward (or flopward) held by a BaseRewardsManager: the texts and pictures it is shown with
 * and a message clock. Subclasses decide in Process when the reward becomes done; on that call they
 * set ClockMs (3500 = the unlock message stays on screen 3.5 s), and the manager counts the clock
 * down while it draws the message.
 *
 * What the managers pass (TempleDeathRewardsManager / TempleDeathFlopwardsManager):
 *   a_message         text of the unlock message ("?.?.?\n"; the rewards pass their picture path)
 *   a_screenPos       top-left corner of the message background, in 1280x720 screen coordinates
 *   a_pictureName     picture shown on the board while the reward is not done ("..._locked", "M2")
 *   a_title           picture shown on the board once the reward is done ("..._unlocked", "M4")
 *   a_comment         not used ("work_in_progress.spritefont", "NewCountPool")
 *   a_rewardScreenPos top-left corner of the picture on the board
 */
using System;
using Microsoft.Xna.Framework;

namespace Base
{
    public abstract class BaseRewardItem
    {
        private string m_message;
        private Color m_messageColor;
        private Point m_screenPos;
        private string m_pictureName;
        private string m_title;
        private Point m_rewardScreenPos;

        protected BaseRewardItem(string a_message, Color a_messageColor, Point a_screenPos, string a_pictureName, string a_title, string a_comment, Point a_rewardScreenPos)
        {
            m_message = a_message;
            m_messageColor = a_messageColor;
            m_screenPos = a_screenPos;
            m_pictureName = a_pictureName;
            m_title = a_title;
            m_rewardScreenPos = a_rewardScreenPos;
            ClockMs = 0;
        }

        /// <summary>
        /// Milliseconds the unlock message is still shown; 0 when no message is displayed.
        /// </summary>
        protected int ClockMs { get; set; }

        #region Properties
        public string Message
        {
            get { return m_message; }
        }

        public Color MessageColor
        {
            get { return m_messageColor; }
        }

        public Point ScreenPos
        {
            get { return m_screenPos; }
        }

        /// <summary>
        /// Picture drawn on the board while the reward is not done.
        /// </summary>
        public string PictureName
        {
            get { return m_pictureName; }
        }

        /// <summary>
        /// Picture drawn on the board once the reward is done.
        /// </summary>
        public string Title
        {
            get { return m_title; }
        }

        public Point RewardScreenPos
        {
            get { return m_rewardScreenPos; }
        }

        public bool IsMessageDisplayed
        {
            get { return ClockMs > 0; }
        }
        #endregion

        /// <summary>
        /// Counts the message clock down; it stops at 0.
        /// </summary>
        public void UpdateMessageClock(int a_elapsedMs)
        {
            ClockMs = Math.Max(0, ClockMs - a_elapsedMs);
        }

        /// <summary>
        /// Advances the reward; returns true only on the call that makes it done.
        /// </summary>
        public abstract bool Process();

        public abstract bool IsDone();
    }
}
