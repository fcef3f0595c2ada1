/*
 * Plain record of one caught exception: its message, stack trace, capture time and the caller's
 * high-level description.
 */
using System;

namespace Base
{
    public class ExceptionDesc
    {
        public String InternalMessage;
        public String StackTrace;
        public DateTime MyDateTime;
        public String HighLevelMessage;

        /// <summary>
        /// Stores the values exactly as given, including null or empty strings.
        /// </summary>
        public ExceptionDesc( String a_internalMessage , String a_stackTrace , DateTime a_dateTime, String a_highLevelMessage )
        {
            InternalMessage = a_internalMessage;
            StackTrace = a_stackTrace;
            MyDateTime = a_dateTime;
            HighLevelMessage = a_highLevelMessage;
        }
    }
}
