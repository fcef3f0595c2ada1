/*
 * Moves a fixed number of items along one precomputed path that repeats every m_bakingTimeMs
 * milliseconds. The constructor samples the path once from an IPositionUpdater into a cache of
 * positions 16 ms apart. Initialize must then be called to create the items from AllocateItem,
 * spaced evenly along the path. Each Update advances every item's clock and looks its position up
 * in the cache; when the clock crosses the end of the path, it calls OnLoop and hides the item.
 * Lock makes the next update restart the clocks from game time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;
using Microsoft.Xna.Framework.Content;
using System.Threading;

namespace PlatformBase
{
    public class IChaser : Drawable
    {
        /// <summary>
        /// Spacing in milliseconds between cached path samples, and the elapsed time given to the
        /// position updater for each sample.
        /// </summary>
        public const int PositionCacheDeltaTimeMs = 16;

        private int m_bakingTimeMs;
        private int m_NbItems;
        protected ChaserInfo[] m_chaserInfoArray;
        private Vector2[] m_cachedPositions;
        private bool m_initialLoop;

        public IChaser(ContentManager a_content, IPositionUpdater a_positionUpdater, int a_bakingTimeMs, int a_nbItems, ITextureUpdater a_textureUpdater)
            : base(a_content, (string)null)
        {
            m_bakingTimeMs = a_bakingTimeMs;
            m_NbItems = a_nbItems;
            TextureUpdater = a_textureUpdater;

            InitPositions(a_positionUpdater); // initializes m_cachedPositions
        }

        public void Initialize()
        {
            // Must run before Update, Draw, Unlock or OnVisibilityChanged, which all walk
            // m_chaserInfoArray.
            InitItems(m_NbItems);
        }

        public override void Lock(int a_poolIndex, int a_objectIndex)
        {
            base.Lock(a_poolIndex, a_objectIndex);
            // Makes the next Update set every item's clock from the total game time.
            m_initialLoop = true;
        }

        public override void Unlock()
        {
            for ( int i = 0 ; i < m_chaserInfoArray.Length ; ++i )
            {
                ((Clusterizable)m_chaserInfoArray[i].CurrentMovable).RemoveFromCluster();
            }
            base.Unlock();
        }

        /// <summary>
        /// A subclass returns each new item here, and Unlock needs it to be a Clusterizable.
        /// </summary>
        public virtual Movable AllocateItem() { return null; }
        /// <summary>
        /// Called for an item whose clock has just crossed the end of the path, before the item is
        /// hidden.
        /// </summary>
        public virtual void OnLoop(ref ChaserInfo a_chaserInfo) { }

        public override void OnVisibilityChanged()
        {
            for ( int i = 0 ; i < m_chaserInfoArray.Length ; ++i )
            {
                ChaserInfo chaserInfo = m_chaserInfoArray[i];                
                chaserInfo.CurrentMovable.Visible = this.Visible;
                chaserInfo.Visible = this.Visible;
            }
        }

        public override bool Update(GameTime gameTime)
        {
            // Read only on the first update after Lock; otherwise it is 0.
            int totalGameTimeMs = m_initialLoop ? (int)gameTime.TotalGameTime.TotalMilliseconds : 0;

            for ( int i = 0 ; i < m_chaserInfoArray.Length ; ++i )
            {
                ChaserInfo chaserInfo = m_chaserInfoArray[i];
                Movable myMovable = chaserInfo.CurrentMovable;

                if ( m_initialLoop )
                {                    
                    chaserInfo.TimeMs = totalGameTimeMs;
                }

                // Shows an item again after a loop hid it on an earlier frame, while the chaser is
                // visible.
                if ( !myMovable.Visible && chaserInfo.Visible )
                {
                    chaserInfo.CurrentMovable.Visible = true;
                }

                Int32 elapsedTimeMs = gameTime.ElapsedGameTime.Milliseconds;
                Int32 oldTimeMs = chaserInfo.TimeMs;
                Int32 oldLoopCount = oldTimeMs / m_bakingTimeMs;

                chaserInfo.TimeMs += elapsedTimeMs;
                Int32 newTimeMs = chaserInfo.TimeMs;
                Int32 newLoopCount = newTimeMs / m_bakingTimeMs;

                // With m_bakingTimeMs 1000, a clock at 990 plus 16 ms gives 1006, so the loop
                // count goes from 0 to 1; OnLoop runs, and the item is hidden and not moved this
                // frame.
                if ( oldLoopCount != newLoopCount )
                {
                    OnLoop(ref chaserInfo);
                    myMovable.Visible = false;
                    continue;
                }

                // Wrapping keeps the clock below m_bakingTimeMs, so the cache index stays inside
                // the array.
                chaserInfo.TimeMs %= m_bakingTimeMs;
                Vector2 position = Vector2.Zero;
                GetPosition(chaserInfo.TimeMs, out position);
                myMovable.LocalPosition = position;
                myMovable.Update(gameTime);
            }

            m_initialLoop = false;
            return true;
        }

        public override void Draw(SpriteBatch spriteBatch, DisplayWindow a_displayWindow)
        {
            foreach ( ChaserInfo chaserInfo in m_chaserInfoArray )
            {
                chaserInfo.CurrentMovable.Draw(spriteBatch, a_displayWindow);
            }
        }

        void InitPositions(IPositionUpdater a_positionUpdater)
        {
            // With m_bakingTimeMs 1000 this gives 1000/16+1 = 63 slots, indices 0 to 62, which
            // cover clock values 0 to 999.
            int cacheSize = (m_bakingTimeMs / PositionCacheDeltaTimeMs) + 1;
            m_cachedPositions = new Vector2[cacheSize];

            TimeSpan accumulatedElapsedGT = TimeSpan.Zero;
            TimeSpan dt = TimeSpan.FromMilliseconds(PositionCacheDeltaTimeMs);

            TimeSpan totalGT = TimeSpan.Zero;
            TimeSpan totalDt = TimeSpan.FromMilliseconds(PositionCacheDeltaTimeMs);
            for ( int i = 0 ; i < cacheSize ; ++i )
            {
                accumulatedElapsedGT += TimeSpan.FromMilliseconds(i * PositionCacheDeltaTimeMs);
                totalGT += TimeSpan.FromMilliseconds(i * PositionCacheDeltaTimeMs);
                GameTime newGameTime = new GameTime(totalGT, totalDt);
                a_positionUpdater.Update(newGameTime);
                m_cachedPositions[i] = a_positionUpdater.GetPosition();
            }
        }

        void InitItems(int a_itemCount)
        {
            // With 1000 ms and 4 items, the items start at 0, 250, 500 and 750 ms. A count of zero
            // throws DivideByZeroException.
            int waitingTimeMs = m_bakingTimeMs / a_itemCount;
            m_chaserInfoArray = new ChaserInfo[a_itemCount];

            for ( int i = 0 ; i < a_itemCount ; ++i )
            {
                m_chaserInfoArray[i] = new ChaserInfo(i * waitingTimeMs, true, AllocateItem());
                m_chaserInfoArray[i].CurrentMovable.TextureUpdater = TextureUpdater;
            }
        }

        void GetPosition(Int32 a_timeMs, out Vector2 newPosition)
        {
            // The sample at or before the time is used; for example, 40 ms reads slot 2.
            Int32 index = a_timeMs / PositionCacheDeltaTimeMs;
            Int32 remainder = a_timeMs % PositionCacheDeltaTimeMs;
            newPosition = m_cachedPositions[index];
        }
    }
}
