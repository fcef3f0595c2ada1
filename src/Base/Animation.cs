/*
 * Base timeline that moves a clock between 0 and TotalTime under a playback state; subclasses turn
 * the clock into values. Play and PlayBackward restart from the matching end, or resume from the
 * current clock when paused. update moves the clock only while playing forward or backward. At an
 * end, Looping wraps around, Pingpong reverses direction, and Single ends. Callers must set
 * TotalTime and call update every frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The Animator class provides property Value that animates
    /// between given begin to end values using different patterns
    /// </summary>
    public class Animation
    {
        public enum Interpolation
        {
            Linear,
            Cubic,
            QUADRATIC_OUT,
        }

        public enum State
        {
            Playing,
            PlayingBackward,
            Stopped,
            Paused,
            Ended,
        }

        public enum PlayMode
        {
            Single,   
            Looping,   
            Pingpong,
            /// <summary>
            /// Aliases that share the values of Single and Looping, so they behave identically.
            /// </summary>
            Once = Single,
            Forever = Looping,
        }

        private Interpolation   m_InterpolationType;
        private State           m_state;
        private PlayMode        m_PlayingMode;
        private int             m_ClockData;
        private int             m_TotalTime;


        /// <summary>
        /// Status is not set here, so a bare Animation starts as Playing, the enum's zero value.
        /// The subclasses set Stopped explicitly.
        /// </summary>
        public Animation()
        {
            PlayingMode = PlayMode.Single;
        }

        public Interpolation InterpolationType
        {
            get { return m_InterpolationType; }
            set { m_InterpolationType = value; }
        }

        public State Status
        {
            get { return m_state; }
            set { m_state = value; }
        }

        public PlayMode PlayingMode
        {
            get { return m_PlayingMode; }
            set { m_PlayingMode = value; }
        }

        public int clock
        {
            get { return m_ClockData; }
            set { m_ClockData = value; }
        }

        public int TotalTime
        {
            get { return m_TotalTime; }
            set { m_TotalTime = value; }
        }

        public void Play()
        {
            // Resuming from Paused keeps the clock where it stopped instead of rewinding.
            if (Status == State.Paused)
            {
                Status = State.Playing;
                return;
            }
            clock = 0;
            Status = State.Playing;
        }

        public void PlayBackward()
        {
            if (Status == State.Paused)
            {
                Status = State.PlayingBackward;
                return;
            }
            // Playing backward from the start means beginning at TotalTime and counting down to 0.
            clock = TotalTime;
            Status = State.PlayingBackward;

        }
                
        public void Reset()
        {
            clock = 0;
            Status = State.Stopped;
        }

        public void Pause()
        {
            Status = State.Paused;
        }

        /// <summary>
        /// Methods that updates the timer clock depending on the play mode
        /// </summary>
        /// <param name="a_elaspedTime"></param>
        public void update(int a_elaspedTime)
        {
            switch (Status)
            {
                case State.Playing:
                    clock += a_elaspedTime;
                    if (clock >= TotalTime)
                    {
                         if (PlayingMode == PlayMode.Looping)
                         {
                             // Only one period is subtracted, so overshoot is kept: with TotalTime
                             // 1000, a clock of 950 plus 100 becomes 50.
                             clock -= TotalTime;
                         }
                         else if (PlayingMode == PlayMode.Pingpong)
                         {
                             // Setting Paused first makes PlayBackward keep the overshooting
                             // clock, for example 1050, rather than resetting it to TotalTime. The
                             // reverse pass then continues from there.
                             Status = State.Paused;
                             PlayBackward();
                         }
                         else
                         {
                             // The clock is left past TotalTime; subclasses decide how to read
                             // that value.
                             Status = State.Ended;
                         }
                    }
                    break;
                case State.PlayingBackward:
                    clock -= a_elaspedTime;
                    if (clock <= 0)
                    {
                        if (PlayingMode == PlayMode.Looping)
                        {
                            clock += TotalTime;
                        }
                        else if (PlayingMode == PlayMode.Pingpong)
                        {
                            // Same trick in the other direction: Play keeps the negative clock
                            // instead of zeroing it.
                            Status = State.Paused;
                            Play();
                        }
                        else
                        {
                            Status = State.Ended;
                        }
                    }
                    break;
                // Stopped, Paused and Ended leave the clock untouched.
                default:
                    break;
            }
        }
    }
}
