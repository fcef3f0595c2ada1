/*
 * Tracks total play time in ticks (10,000 per millisecond) as a stored total plus the moment the
 * current running span began, with -1 marking a paused clock. Set or Reset starts a span, Pause
 * folds the running span into the total, and Resume starts a new span.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    public static class Time
    {
        //time is saved in ticks (10000 ticks = 1 ms)
        static long f_spanStartTicks;
        static long f_totalPlayedTime = 0; //in Ticks
        public static void Set(long a_totalPlayedTime)
        {
            f_totalPlayedTime = a_totalPlayedTime;
            f_spanStartTicks = DateTime.Now.Ticks;
        }
        public static void Reset()
        {
            Set(0);
        }
        public static void Pause()
        {
            if (f_spanStartTicks != -1)
            {
                f_totalPlayedTime += DateTime.Now.Ticks - f_spanStartTicks;
                f_spanStartTicks = -1;
            }
        }
        public static void Resume()
        {
            // Starts a new span without adding the current one, so it belongs after Pause.
            f_spanStartTicks = DateTime.Now.Ticks;
        }
        public static void Get(out int a_nbMinutes, out int a_nbSeconds)
        {
            // Reads only the stored total, so time in the running span isn't counted here.
            int totalNbSecond = (int)(f_totalPlayedTime / (10000 * 1000));
            a_nbMinutes = totalNbSecond / 60;
            a_nbSeconds = totalNbSecond % 60;
        }
        public static void Get(out int a_nbHours, out int a_nbMinutes, out int a_nbSeconds)
        {
            //Update f_totalPlayedTime
            bool iRunning = f_spanStartTicks != -1;
            Pause();
            // Pause then Resume folds the running span into the total first; a paused clock stays
            // paused. Example: 3725 seconds gives 1 h, 2 min, 5 s.
            if (iRunning)
                Resume();

            int totalNbSecond = (int)(f_totalPlayedTime / (10000 * 1000));
            a_nbHours = totalNbSecond / 3600;
            a_nbMinutes = (totalNbSecond - 3600*a_nbHours) / 60;
            a_nbSeconds = totalNbSecond % 60;
        }
        public static long GetTotalPlayedTime()
        {
            return f_totalPlayedTime;
        }
    }
}
