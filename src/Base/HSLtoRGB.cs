/*
 * Converts hue, saturation and brightness into an XNA Color, recomputing the colour whenever a
 * component is set. The constructor and every setter store the value and then call calcRGBfromHSB.
 * Assigning Color directly replaces the colour without changing H, S or L. Hue is in degrees and
 * is reduced modulo 360. Saturation and brightness are used as 0 to 1 fractions by the float Color
 * constructor.
 */
using Base;

namespace Base
{
    using Microsoft.Xna.Framework;

    public class HSLtoRGB
    {
        private float m_inH;
        private float m_inS;
        private float m_inB;
        private Color m_color;


        public HSLtoRGB(float inH, float inS, float inB)
        {
            // The C# remainder keeps the sign of its input, so 360 is added back: 370 becomes 10 and
            // -30 becomes 330.
            m_inH = (inH % 360 + 360) % 360;
            m_inS = inS;
            m_inB = inB;
            calcRGBfromHSB();
        }

        public float H
        {
            get
            {
                return m_inH;
            }

            set
            {
                m_inH = (value % 360 + 360) % 360;
                calcRGBfromHSB();
            }
        }

        public float S
        {
            get
            {
                return m_inS;
            }

            set
            {
                m_inS = value;
                calcRGBfromHSB();
            }
        }

        public float L
        {
            get
            {
                return m_inB;
            }

            set
            {
                m_inB = value;
                calcRGBfromHSB();
            }
        }

        public Color Color
        {
            get
            {
                return m_color;
            }
            set
            {
                m_color = value;
            }
        }

        public Vector3 Vector3
        {
            get
            {
                // The components are byte channel values from 0 to 255, unlike the 0 to 1 range of
                // Color.ToVector3.
                return new Vector3((float)m_color.R, (float)m_color.G, (float)m_color.B);
            }
        }

        private void calcRGBfromHSB()
        {
            // Zero saturation gives a grey whose level is the brightness.
            if (m_inS == 0)
            {
                m_color = new Color(m_inB, m_inB, m_inB);
            }
            else
            {
                int i;
                // Example: H = 90, S = 1, B = 1 gives h = 1.5, i = 1 and f = 0.5, so p = 0, q =
                // 0.5 and t = 0.5. Case 1 then builds Color(0.5, 1, 0).
                float h = m_inH / 60f;
                i = (int)h;
                float f = h - i;
                float p = m_inB * (1f - m_inS);
                float q = m_inB * (1f - m_inS * f);
                float t = m_inB * (1f - m_inS * (1f - f));

                switch (i)
                {
                    case 0:
                        m_color = new Color(m_inB, t, p);
                        break;
                    case 1:
                        m_color = new Color(q, m_inB, p);
                        break;
                    case 2:
                        m_color = new Color(p, m_inB, t);
                        break;
                    case 3:
                        m_color = new Color(p, q, m_inB);
                        break;
                    case 4:
                        m_color = new Color(t, p, m_inB);
                        break;
                    // Covers sector 5, hues from 300 up to 360.
                    default:
                        m_color = new Color(m_inB, p, q);
                        break;

                }
            }
        }
    }
}
