/*
 * Holds a game's rewards (or flopwards) as an array of BaseRewardItem indexed by the game's enum.
 * A subclass fills the array, the message background and the font scale in its Initialize override,
 * registers every item, then calls this Initialize, which keeps the screen manager and loads the
 * not-done and done pictures of each item. ProcessReward advances one item; the item starts its own
 * message clock when it becomes done. DrawMessage draws, over every screen, the message of each item
 * whose clock runs and counts that clock down; DrawInRewardScreen draws the board pictures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public class BaseRewardsManager
    {
        // An instance field: the rewards and the flopwards managers both assign their own array
        // here, and a shared static array would be overwritten by whichever manager is initialized
        // last.
        protected BaseRewardItem[] m_rewardsArray;
        protected Texture2D m_msgBackground;
        protected float m_fontScale = 1.0f;

        private ScreenManager m_screenManager;
        private Texture2D[] m_notDonePictures;
        private Texture2D[] m_donePictures;

        public BaseRewardsManager()
        {
        }

        /// <summary>
        /// Called by the subclasses after they registered their items.
        /// </summary>
        public virtual void Initialize(ScreenManager a_screenManager, ContentManager a_content)
        {
            m_screenManager = a_screenManager;

            m_notDonePictures = new Texture2D[m_rewardsArray.Length];
            m_donePictures = new Texture2D[m_rewardsArray.Length];

            for (int i = 0; i < m_rewardsArray.Length; i++)
            {
                m_notDonePictures[i] = a_content.Load<Texture2D>(m_rewardsArray[i].PictureName);
                m_donePictures[i] = a_content.Load<Texture2D>(m_rewardsArray[i].Title);
            }
        }

        protected void RegisterReward(int a_rewardIndex, BaseRewardItem a_reward)
        {
            m_rewardsArray[a_rewardIndex] = a_reward;
        }

        /// <summary>
        /// Returns true when the reward has just become done, so the caller can save.
        /// </summary>
        protected bool ProcessReward(int a_rewardIndex)
        {
            return m_rewardsArray[a_rewardIndex].Process();
        }

        /// <summary>
        /// Draws, in its own Begin/End pair, the message of every item whose clock runs.
        /// </summary>
        public void DrawMessage(GameTime gameTime)
        {
            SmartSpriteBatch spriteBatch = m_screenManager.SpriteBatch;
            SpriteFont font = m_screenManager.Font;

            spriteBatch.Begin();

            foreach (BaseRewardItem reward in m_rewardsArray)
            {
                if (!reward.IsMessageDisplayed)
                    continue;

                Point screenPos = reward.ScreenPos;
                spriteBatch.ScaledDraw(m_msgBackground,
                    new Rectangle(screenPos.X, screenPos.Y, m_msgBackground.Width, m_msgBackground.Height),
                    Color.White);

                // The text is centred on the background.
                Vector2 textSize = font.MeasureString(reward.Message) * m_fontScale;
                Vector2 textPos = new Vector2(screenPos.X + (m_msgBackground.Width - textSize.X) / 2.0f,
                    screenPos.Y + (m_msgBackground.Height - textSize.Y) / 2.0f);

                spriteBatch.ScaledDrawString(font, reward.Message, textPos, reward.MessageColor,
                    0, Vector2.Zero, m_fontScale, SpriteEffects.None, 0);

                reward.UpdateMessageClock((int)gameTime.ElapsedGameTime.TotalMilliseconds);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Draws each item's done or not-done picture at its board position. The caller (the
        /// reward screen) has already begun the screen manager's sprite batch and draws the titles.
        /// </summary>
        public void DrawInRewardScreen()
        {
            SmartSpriteBatch spriteBatch = m_screenManager.SpriteBatch;

            for (int i = 0; i < m_rewardsArray.Length; i++)
            {
                BaseRewardItem reward = m_rewardsArray[i];
                Texture2D picture = reward.IsDone() ? m_donePictures[i] : m_notDonePictures[i];
                Point pos = reward.RewardScreenPos;

                spriteBatch.ScaledDraw(picture, new Rectangle(pos.X, pos.Y, picture.Width, picture.Height), Color.White);
            }
        }
    }
}
