using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public static class Helper
    {
        public const int DefaultResolutionWidth = 1280;
        public const int DefaultResolutionHeight = 720;

        public static GameTime ms_fakeGameTime = new GameTime();

        public static char[] ms_incorrectCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', 'ù' };

        public static float GetResolutionRatio(Viewport a_viewport)
        {
            float ratio = (float)a_viewport.Height / DefaultResolutionHeight;
            if (ratio < 0.5625f)
            {
                ratio = (float)a_viewport.Width / DefaultResolutionWidth;
            }
            return ratio;
        }

        public static float GetWidthResolutionRatio(Viewport a_viewport)
        {
            return (float)a_viewport.Width / DefaultResolutionWidth;
        }
        public static float GetHeightResolutionRatio(Viewport a_viewport)
        {
            return (float)a_viewport.Height / DefaultResolutionHeight;
        }
        public static Rectangle ScaleRectangleToScreen(Rectangle a_rectangle, Viewport a_viewport)
        {
            a_rectangle.X = (int)(a_rectangle.X * GetWidthResolutionRatio(a_viewport));
            a_rectangle.Y = (int)(a_rectangle.Y * GetHeightResolutionRatio(a_viewport));

            a_rectangle.Width = (int)(a_rectangle.Width * GetWidthResolutionRatio(a_viewport));
            a_rectangle.Height = (int)(a_rectangle.Height * GetHeightResolutionRatio(a_viewport));
            return a_rectangle;
        }
        public static Color FadeColor(Color a_inputColor, byte a_fadeValue)
        {
            return a_inputColor * ((float)a_fadeValue / 255.0f);
        }

        public static int StringToInt(string a_string, int a_maxCharacterCount)
        {
            int s = 0;
            int characterCount = 0;
            foreach (char c in a_string)
            {                
                s = s + c + c * 255 * characterCount;
                characterCount++;
                if (characterCount >= a_maxCharacterCount)
                {
                    break;
                }
            }
            return s;
        }

        public static void CorrectString(ref string a_typedText, int a_maxSize)
        {
            if (a_typedText.Length > a_maxSize)
            {
                a_typedText = a_typedText.Substring(0, a_maxSize);
            }

            for (int i = 0; i < ms_incorrectCharacters.Length; i++)
            {
                a_typedText = a_typedText.Replace(ms_incorrectCharacters[i], ms_space);
            }
        }

        public static char ms_space = ' ';

        public static class Trace
        {
            public static void WriteLine(string a_message)
            {
#if TRACE
                System.Diagnostics.Trace.WriteLine(a_message);
#endif
            }

            public static void WriteLine(string a_message, string a_category)
            {
#if TRACE
                System.Diagnostics.Trace.WriteLine(a_message, a_category);
#endif
            }
        }
    }
}
