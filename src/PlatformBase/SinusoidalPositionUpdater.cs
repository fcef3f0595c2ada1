/*
 * Produces a position that follows the inherited linear motion horizontally while swaying
 * vertically on a sine wave. Each Update runs the base step first, advances a phase by elapsed
 * time, then builds CurrentPosition from the base PositionX and PositionY plus the wave offset.
 * GetPosition reports that derived position rather than the base one, and OnReachEnd restarts the
 * wave.
 */
using System;
using Microsoft.Xna.Framework;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class SinusoidalPositionUpdater : LinearPositionUpdater
    {
        #region Members 

        private Vector2 m_currentPosition;
        /// <summary>
        /// Phase of the wave in radians; grows with elapsed time and returns to 0 each time an end
        /// is reached.
        /// </summary>
        private float sinX;
        private float sinSpeed;
        private float range;

        #endregion

        #region Constructors

        public SinusoidalPositionUpdater(SinusoidalPositionUpdaterParams a_params)
            : base(a_params, true)
        {
            // The vertical limits are widened by 10 units on each side before the wave parameters
            // are stored.
            this.MaxLimitY += 10;
            this.MinLimitY += -10;
            this.sinX = 0;
            this.sinSpeed = a_params.SinSpeed; 
            this.range = a_params.Range;
        }

        public SinusoidalPositionUpdater(
            Vector2 a_initialPosition,
            float a_speed,
            Vector2 a_limit1,
            Vector2 a_limit2,
            bool a_biDir,
            float a_range,
            float a_sinSpeed
            )
            : this(new SinusoidalPositionUpdaterParams(a_initialPosition, a_speed, a_limit1, a_limit2,a_biDir, a_range, a_sinSpeed))
        {
        }

        #endregion Constructors

        #region IPositionUpdater members

        public override Vector2 GetPosition()
        {
            return this.CurrentPosition;
        }

        public override void SetPosition(Vector2 a_position)
        {
        }

        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);
            float milliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // The phase advances sinSpeed radians per second; at 16 ms per frame and sinSpeed 2,
            // sinX grows by 0.032.
            this.sinX += milliseconds * this.sinSpeed / 1000;
            this.CurrentPositionX = this.PositionX;
            // The offset stays within plus or minus range; with range 8 and sinX at pi/2 it adds 8
            // to PositionY.
            this.CurrentPositionY = this.PositionY + this.range * (float)Math.Sin(this.sinX);

            // Always reports true, whatever the base step returned.
            return true;
        }

        public override void OnReachEnd()
        {
            base.OnReachEnd();
            // Resetting the phase makes each leg start with zero vertical offset.
            this.sinX = 0;
        }

        #endregion IPositionUpdater members
        #region Properties

        public Vector2 CurrentPosition
        {
            get { return m_currentPosition; }
            set { m_currentPosition = value; }
        }
        public float CurrentPositionX
        {
            get { return m_currentPosition.X; }
            // Assigning through the backing field changes X in place, which a struct-valued
            // property would not allow.
            set { m_currentPosition.X = value; }
        }
        public float CurrentPositionY
        {
            get { return m_currentPosition.Y; }
            set { m_currentPosition.Y = value; }
        }
        public float SinSpeed
        {
            get { return this.sinSpeed; }
            set { this.sinSpeed = value; }
        }
        public float Range
        {
            get { return this.range; }
            set { this.range = value; }
        }

        #endregion Properties
    }
}
