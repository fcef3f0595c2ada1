/*
 * Adds simulated vertical motion to the base linear mover, which is built with considerY false so
 * that only X is checked against its limits. Y speed and offset are integrated at a fixed step of
 * 120 per second. Impulses queued with SetApplyImpulse are consumed by the next PhysicUpdate.
 * GetPosition adds the integrated offset, plus an extrapolation over the leftover partial step, to
 * the base position and clamps the result at RoofY. SetPosition does nothing, so the position
 * changes only through updates.
 */
using System;
using Microsoft.Xna.Framework;
using Base;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class LinearPositionUpdaterVPhysics : LinearPositionUpdater
    {
        public const Single mc_nullImpulse = 0f;

        private Single m_mass;
        private Single m_gravity;
        private Single m_impulse;
        private Single m_impulse_saved;
        private Single m_startImpulseRatio;
        private Int32 m_minSpeed;
        private Int32 m_maxSpeed;
        protected Boolean m_start;
        private Boolean m_assistance;
        private Double m_startImpulseRatioTimeMs;
        private Double m_stepTimeMs;
        private Single m_roofY;

        /// <summary>
        /// Y offset and speed, their values before the last step, and the offset extrapolated over
        /// leftover time shorter than one step.
        /// </summary>
        protected Double m_y_prev;
        protected Double m_s_prev;
        protected Double m_y;
        protected Double m_s;
        protected Double m_yPending;

        public LinearPositionUpdaterVPhysics(LinearPositionUpdaterVPhysicsParams a_params)
            : base(a_params, false)
        {
            m_mass = a_params.Mass;
            m_gravity = a_params.Gravity;
            m_impulse = a_params.Impulse;
            m_startImpulseRatio = a_params.StartImpulseRatio;
            m_minSpeed = a_params.MinSpeed;
            m_maxSpeed = a_params.MaxSpeed;
            m_assistance = a_params.Assistance;
            m_roofY = a_params.RoofY;

            m_impulse_saved = mc_nullImpulse;
            m_start = true;
        }

        /// <summary>
        /// One fixed step lasts 1000/120, about 8.33 ms.
        /// </summary>
        private static Double mc_stepDurationMs = 1000.0 / 120.0;
        private static Double mc_stepTimeSec = mc_stepDurationMs / 1000.0;

        /// <summary>
        /// The value is a multiplier on Impulse. mc_nullImpulse (zero) means nothing is queued.
        /// </summary>
        public virtual void SetApplyImpulse(Single a_value)
        {
            m_impulse_saved = a_value;
        }

        public override bool Update(GameTime gameTime)
        {
            base.Update(gameTime);

            return PhysicUpdate(gameTime);
        }

        public override void SetPosition(Vector2 a_position)
        {
        }

        public override Vector2 GetPosition()
        {
            Vector2 basePosition = base.GetPosition();

            // For example, base Y 200, m_y -50 and pending -2 give 148. With RoofY 160, the result
            // becomes 160 and the state is rewritten to m_y -40 with zero speed. Every call that
            // hits the roof resets the speed and calls OnReachRoof.
            Single computedY = basePosition.Y + (Single)m_y + (Single)m_yPending;
            if ( computedY < m_roofY )
            {
                computedY = m_roofY;
                m_y = m_roofY - basePosition.Y;
                m_s = 0;
                m_yPending = 0;

                OnReachRoof();
            }

            return new Vector2(basePosition.X, computedY);
        }

        public virtual void OnReachRoof()
        {
        }

        /// <summary>
        /// The first call after a start runs exactly one step without reading elapsed time. A
        /// non-negative start ratio scales Impulse for that step; a negative ratio becomes a
        /// gravity-free duration in ms, so -200 gives 200 ms.
        /// </summary>
        public Boolean PhysicUpdate(GameTime gameTime)
        {
            Single appliedImpulse = 0f;

            if ( m_start == true )
            {
                m_start = false;

                if ( m_startImpulseRatio >= 0f )
                {
                    appliedImpulse = m_startImpulseRatio * m_impulse;
                }
                else
                {
                    m_startImpulseRatioTimeMs = -m_startImpulseRatio;
                }

                Step(appliedImpulse, mc_stepTimeSec);
            }
            else
            {
                // A queued impulse ends any remaining gravity-free time. It is cleared even if no
                // whole step runs in this call, and it applies to each step that does run.
                if ( m_impulse_saved != mc_nullImpulse )
                {
                    appliedImpulse = m_impulse_saved * m_impulse;
                    m_impulse_saved = mc_nullImpulse;
                    m_startImpulseRatioTimeMs = 0;
                }

                m_stepTimeMs += gameTime.ElapsedGameTime.TotalMilliseconds;
                while ( m_stepTimeMs >= mc_stepDurationMs )
                {
                    Step(appliedImpulse, mc_stepTimeSec);
                    m_stepTimeMs -= mc_stepDurationMs;
                }

                // Time left over after the whole steps is kept and turned into a pending offset.
                // For example, 5 ms left at speed 300 gives 1.5.
                m_yPending = m_s * m_stepTimeMs / 1000.0;
            }

            return true;
        }

        /// <summary>
        /// Euler step: the position advances with the speed from before the step, then the speed
        /// gains (impulse/mass + gravity) times dt. Gravity is zero while the start timer is
        /// positive. Speed is clamped to MaxSpeed and MinSpeed, where 0 disables that bound.
        /// </summary>
        void Step(Single a_appliedImpulse, Double a_timeS)
        {
            Single localGravity = m_gravity;
            if ( m_startImpulseRatioTimeMs > 0 )
            {
                m_startImpulseRatioTimeMs -= a_timeS * 1000.0;
                localGravity = 0;
            }

            Single force = a_appliedImpulse / m_mass + localGravity;

            m_y_prev = m_y;
            m_s_prev = m_s;

            m_y += m_s * a_timeS;
            m_s += force * a_timeS;

            if ( m_maxSpeed != 0 && m_s > m_maxSpeed )
            {
                m_s = m_maxSpeed;
                return;
            }

            if ( m_minSpeed != 0 && m_s < m_minSpeed )
            {
                m_s = m_minSpeed;
            }
        }

        /// <summary>
        /// An alternative integrator driven by the raw elapsed time that moves PositionY directly.
        /// A queued impulse adds Impulse itself, not scaled by the queued value, and only while the
        /// previous speed is not positive. Gravity applies only while the previous speed is not
        /// negative. In the other case the speed drops to zero for this frame.
        /// </summary>
        public Boolean AssistedUpdate(GameTime gameTime)
        {
            Double elapsedTimeSec = gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0;

            Double force;
            if ( m_impulse_saved != mc_nullImpulse )
            {
                if ( m_s_prev > 0 )
                {
                    force = 0;
                }
                else
                {
                    force = m_impulse;
                    force = m_s_prev + force * elapsedTimeSec;
                }

                m_impulse_saved = mc_nullImpulse;
            }
            else
            {
                if ( m_s_prev < 0 )
                {
                    force = 0;
                }
                else
                {
                    force = m_gravity;
                    force = m_s_prev + force * elapsedTimeSec;
                }
            }

            Double newPosition = force * elapsedTimeSec;
            PositionY += (Single)newPosition;
            m_s_prev = force;

            return true;
        }

        public Single Mass
        {
            get { return m_mass; }
            set { m_mass = value; }
        }

        public Single Gravity
        {
            get { return m_gravity; }
            set { m_gravity = value; }
        }

        public Single Impulse
        {
            get { return m_impulse; }
            set { m_impulse = value; }
        }

        public Boolean Assistance
        {
            get { return m_assistance; }
            set { m_assistance = value; }
        }
    }
}
