/*
 * Counts elapsed milliseconds toward a total and reports when the total is reached. Each
 * TimerClock instance has its own clock and total, and constructing one starts its clock at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Base
{
    #region TimerClock Class
    public class TimerClock
    {
        //--------------------------------------------------------------------
        private int f_totalTime; //f_clock consider time in ms
        private int f_clock; //f_clock consider time in ms
        //--------------------------------------------------------------------
        #region Constructor
        public TimerClock(int a_totalTime_inMS)
        {
            TotalTime = a_totalTime_inMS;
            CurrentTime = 0;
        }
        #endregion
        //--------------------------------------------------------------------
        #region Properties
        public int TotalTime
        {
            get { return f_totalTime; }
            set { f_totalTime = value; }
        }
        public int CurrentTime
        {
            get { return f_clock; }
            set { f_clock = value; }
        }
        #endregion
        //--------------------------------------------------------------------
        #region Method
        public void UpdateClock(int a_time)
        {
            // The caller supplies the elapsed milliseconds on each update; nothing caps the clock
            // at the total.
            CurrentTime += a_time;
        }
        public bool CheckEnded()
        {
            // Ends once the clock reaches or passes the total, so a total of 0 counts as ended at
            // once.
            if (CurrentTime >= TotalTime)
                return true;
            return false;
        }
        #endregion
        //--------------------------------------------------------------------
    }
    #endregion

}
