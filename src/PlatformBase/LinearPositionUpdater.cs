/*
 * Moves a position along the segment between two limits at a fixed speed, either back and forth or
 * restarting from one end. Set normalizes the direction from Limit1 to Limit2 and builds an
 * axis-aligned min/max box. Each Update steps by speed and elapsed time along that direction. When
 * a step leaves the box, it calls OnReachEnd, then either reverses and snaps to the current target
 * or jumps back to the other target. With considerY false, only X is tested and snapped.
 */
using System;
using Microsoft.Xna.Framework;
using Base;
using PlatformBaseDataTypes;

namespace PlatformBase
{
    public class LinearPositionUpdater : NoRepulsePositionUpdater
    {
        protected Vector2 m_initialPosition;
        private Vector2 m_position;
        private float m_speed;
        private Vector2 m_limit1;
        private Vector2 m_limit2;
        private Vector2 m_minlimit;
        private Vector2 m_maxlimit;
        private Int32 m_currentTarget;
        private Vector2[] m_targets;
        private Vector2 m_lockedMovementDir;
        private Boolean m_biDir;
        private Trigger m_loopTrigger;

        /// <summary>
        /// False lets a subclass own the Y axis: bounds checks and snapping then touch only X.
        /// </summary>
        protected Boolean m_considerY = true;

        /// <summary>
        /// Null params leave every value at its default until Set is called; a zero Dir means
        /// Update never moves the position.
        /// </summary>
        public LinearPositionUpdater(LinearPositionUpdaterParams a_params, Boolean a_considerY)
        {
            m_considerY = a_considerY;

            if ( a_params != null )
            {
                Set(a_params);
            }
        }

        public LinearPositionUpdater(Vector2 a_initialPosition, float a_speed, Vector2 a_limit1, Vector2 a_limit2, Boolean a_biDir)
            : this(new LinearPositionUpdaterParams(a_initialPosition, a_speed, a_limit1, a_limit2, a_biDir), true)
        { }

        public void Set(LinearPositionUpdaterParams a_params)
        {
            // The box is built per component, so the limits may be given in any order. For
            // example, Limit1 (100,50) and Limit2 (20,80) give min (20,50) and max (100,80).
            m_limit1 = m_minlimit = a_params.Limit1;
            m_limit2 = m_maxlimit = a_params.Limit2;

            if ( a_params.Limit1.X > a_params.Limit2.X )
            {
                m_minlimit.X = a_params.Limit2.X;
                m_maxlimit.X = a_params.Limit1.X;
            }

            if ( a_params.Limit1.Y > a_params.Limit2.Y )
            {
                m_minlimit.Y = a_params.Limit2.Y;
                m_maxlimit.Y = a_params.Limit1.Y;
            }

            m_limit1 = a_params.Limit1;
            m_limit2 = a_params.Limit2;

            m_initialPosition = a_params.InitialPosition;
            m_speed = a_params.Speed;
            m_position = m_initialPosition;
            m_biDir = a_params.BiDir;

            // Index 1 (Limit2) is the first destination, which matches a Dir that points from
            // Limit1 toward Limit2.
            m_targets = new Vector2[2];
            m_targets[0] = a_params.Limit1;
            m_targets[1] = a_params.Limit2;
            m_currentTarget = 1;

            // Equal limits leave Dir at zero, which avoids dividing by zero. For example, (0,0) to
            // (30,40) gives a length of 50 and Dir (0.6,0.8).
            m_lockedMovementDir = m_limit2 - m_limit1;
            float sqrDist = m_lockedMovementDir.X * m_lockedMovementDir.X + m_lockedMovementDir.Y * m_lockedMovementDir.Y;
            if ( sqrDist > 0 )
                m_lockedMovementDir = m_lockedMovementDir / (float)System.Math.Sqrt(sqrDist);
        }

        public virtual void OnReachEnd()
        {
            if ( LoopTrigger != null )
            {
                LoopTrigger.TryDo();
            }
        }

        public override Vector2 GetPosition()
        {
            return m_position;
        }

        public override void SetPosition(Vector2 a_position)
        {
            m_position = a_position;
        }

        public override bool Update(GameTime gameTime)
        {
            if ( LoopTrigger != null )
            {
                LoopTrigger = LoopTrigger;
            }

            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Speed is in units per second. For example, 16 ms at speed 120 along Dir (1,0) moves
            // 1.92 in X.
            Vector2 newPosition = new Vector2(Position.X + elapsedTime * Speed * Dir.X / 1000f, Position.Y + elapsedTime * Speed * Dir.Y / 1000f);

            // The overshooting step is discarded and the position snaps to a limit instead. Y is
            // tested only when m_considerY is set.
            if ( newPosition.X > MaxLimit.X || newPosition.X < MinLimit.X || m_considerY && ( newPosition.Y > MaxLimit.Y || newPosition.Y < MinLimit.Y ) )
            {
                OnReachEnd();

                // Negating Speed reverses motion along the unchanged Dir. The position snaps to
                // the target just reached, and the index flips to the other end.
                if ( m_biDir )
                {
                    Speed = -Speed;

                    if ( m_considerY )
                    {
                        newPosition = m_targets[m_currentTarget];
                    }
                    else
                    {
                        newPosition.X = m_targets[m_currentTarget].X;
                    }

                    CurrentTargetIndex = CurrentTargetIndex != 0 ? 0 : 1;
                }
                else if ( m_considerY )
                {
                    newPosition = m_targets[CurrentTargetIndex != 0 ? 0 : 1];
                }
                else
                {
                    newPosition.X = m_targets[CurrentTargetIndex != 0 ? 0 : 1].X;
                }
            }

            Position = newPosition;

            return true;
        }

        public Vector2 InitialPosition
        {
            get { return m_initialPosition; }
            set { m_initialPosition = value; }
        }

        public Vector2 Position
        {
            get { return m_position; }
            set { m_position = value; }
        }

        public float PositionX
        {
            get { return m_position.X; }
            set { m_position.X = value; }
        }

        public float PositionY
        {
            get { return m_position.Y; }
            set { m_position.Y = value; }
        }

        public float Speed
        {
            get { return m_speed; }
            set { m_speed = value; }
        }

        public Vector2 Limit1
        {
            get { return m_limit1; }
            set { m_limit1 = value; }
        }

        public Vector2 Limit2
        {
            get { return m_limit2; }
            set { m_limit2 = value; }
        }

        /// <summary>
        /// Update tests against MinLimit and MaxLimit, not Limit1 and Limit2, so assigning the
        /// limits after Set does not move the bounds.
        /// </summary>
        public Vector2 MinLimit
        {
            get { return m_minlimit; }
            set { m_minlimit = value; }
        }

        public float MinLimitX
        {
            get { return m_minlimit.X; }
            set { m_minlimit.X = value; }
        }

        public float MinLimitY
        {
            get { return m_minlimit.Y; }
            set { m_minlimit.Y = value; }
        }

        public Vector2 MaxLimit
        {
            get { return m_maxlimit; }
            set { m_maxlimit = value; }
        }

        public float MaxLimitX
        {
            get { return m_maxlimit.X; }
            set { m_maxlimit.X = value; }
        }

        public float MaxLimitY
        {
            get { return m_maxlimit.Y; }
            set { m_maxlimit.Y = value; }
        }

        /// <summary>
        /// Update toggles this between 0 (Limit1) and 1 (Limit2) in Targets.
        /// </summary>
        public int CurrentTargetIndex
        {
            get { return m_currentTarget; }
            set { m_currentTarget = value; }
        }

        public Vector2[] Targets
        {
            get { return m_targets; }
            set { m_targets = value; }
        }

        public Vector2 Dir
        {
            get { return m_lockedMovementDir; }
            set { m_lockedMovementDir = value; }
        }

        public Boolean BiDirectional
        {
            get { return m_biDir; }
            set { m_biDir = value; }
        }

        public Trigger LoopTrigger
        {
            get { return m_loopTrigger; }
            set { m_loopTrigger = value; }
        }
    }
}
