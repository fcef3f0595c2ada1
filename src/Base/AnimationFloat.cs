/*
 * Interpolates a float from StartValue to EndValue as the inherited clock runs, easing with Cubic
 * by default. The constructor leaves the animation Stopped, so Play must be called before update
 * moves anything.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    /// <summary>
    /// The AnimatorFloat class provides property Value that animates
    /// between given begin to end float values using different patterns.
    /// </summary>
    public class AnimationFloat : Animation
    {
        private float m_StartValue;
        private float m_EndValue;

         public AnimationFloat( float a_start, float a_end, int a_totalTime)
        {
                  
            TotalTime =   a_totalTime;
            EndValue = a_end;
            StartValue = a_start;          

            Status = State.Stopped;            
            InterpolationType = Interpolation.Cubic;
        }

         public float StartValue { get { return m_StartValue; } set { m_StartValue = value; } }
         public float EndValue { get { return m_EndValue; } set { m_EndValue = value; } }

        public float GetCurrentValue()
        {
            float t;
            if (clock == 0)
                t = 0.0f;
            else
                t = MathHelper.Clamp((float)clock / (float)TotalTime, 0.0f, 1.0f);


            if (InterpolationType == Interpolation.Cubic)
            {
                    // SmoothStep eases in and out at both ends.
                    return (MathHelper.SmoothStep(StartValue, EndValue, t));
            }
            else if (InterpolationType == Interpolation.QUADRATIC_OUT)
            {
                    // Quadratic ease-out: t of 0.5 becomes 0.75, so the value moves fast early and
                    // slows near the end.
                    return (MathHelper.Lerp(StartValue, EndValue, t * (2.0f - t)));
            }
            else
            {
                    return (MathHelper.Lerp(StartValue, EndValue, t));               
            }
        }

    }
}
