/*
 * Component-wise counterpart of AnimationFloat, interpolating X and Y of a Vector2 from the
 * inherited clock with the same three curves. It also starts Stopped with Cubic easing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The AnimationVector2 class provides properties X and Y that animate
    /// between given begin to end values using different patterns.
    /// </summary>
    public class AnimationVector2 : Animation
    {
        private Vector2 m_StartValue;
        private Vector2 m_EndValue;

        public AnimationVector2(Vector2 a_start, Vector2 a_end, int a_totalTime)
        {
            TotalTime = a_totalTime;
            EndValue = a_end;
            StartValue = a_start;

            Status = State.Stopped;
            InterpolationType = Interpolation.Cubic;
        }

        public Vector2 StartValue { get { return m_StartValue; } set { m_StartValue = value; } }
        public Vector2 EndValue { get { return m_EndValue; } set { m_EndValue = value; } }

        public Vector2 GetCurrentValue()
        {
            float t;
            if (clock == 0)
                t = 0.0f;
            else
                t = (float)clock / (float)TotalTime;


            if (InterpolationType == Interpolation.Cubic)
            {           
                    return new Vector2(
                        MathHelper.SmoothStep(StartValue.X, EndValue.X, t),
                        MathHelper.SmoothStep(StartValue.Y, EndValue.Y, t));
            }

            // Reshapes t, then shares the Lerp below with Linear, which uses t unchanged.
            if (InterpolationType == Interpolation.QUADRATIC_OUT)
                t = t * (2.0f - t);

            return new Vector2(
                    MathHelper.Lerp(StartValue.X, EndValue.X, t),
                    MathHelper.Lerp(StartValue.Y, EndValue.Y, t));
        }

    }
}
