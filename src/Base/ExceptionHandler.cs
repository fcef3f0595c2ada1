/*
 * Wraps try/catch blocks in delegate-based helpers that record each caught exception as an
 * ExceptionDesc in one shared list, then hand it to the caller's handler. Recording happens only
 * while StoreExceptionInfos is true, which it is not by default, so nothing is kept until a caller
 * turns it on. Access to the list is locked, so exceptions can be written from one thread while
 * another copies or counts them. Readers get a detached snapshot through CopyExceptionDescs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Base
{
    public static class ExceptionHandler
    {
        private static List<ExceptionDesc> ms_exceptionDescs = new List<ExceptionDesc>();
        private static bool ms_storeExceptionInfos = false;

        public static void WriteException( ExceptionDesc a_exceptionDesc )
        {
            // When storing is off, the description is discarded and only the caller's catch
            // handler sees the exception.
            if ( StoreExceptionInfos == true)
            {
                lock ( ms_exceptionDescs )
                {
                    ms_exceptionDescs.Add( a_exceptionDesc );
                }
            }
        }


        public delegate void TRY();
        public delegate bool TRY_BOOL();
        public delegate object TRY_OBJECT();
        public delegate void FINALLY();

        public delegate void CATCH( Exception a_x );
        public delegate void CATCH_FILE_NOT_FOUND_EXCEPTION( FileNotFoundException a_x );
        public delegate void CATCH_GAMER_PRIVILEGE_EXCEPTION( GamerPrivilegeException a_x );

        public static void TRY_CATCH( TRY a_try, CATCH a_catch, String a_highLevelMessage )
        {
            try
            {
                a_try();
            }
            catch ( Exception x )
            {
                // For these file-related messages the stack trace is stored as an empty string, so
                // only the messages reach the list.
                if ( a_highLevelMessage == "File not found" 
                    || x.Message == "File not found"
                    || a_highLevelMessage == "Write local data")
                {
                    WriteException( new ExceptionDesc( x.Message, String.Empty, DateTime.Now, a_highLevelMessage ) );
                }
                else
                {
                    WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                }
                // The handler runs after recording, and the exception is swallowed unless the
                // handler throws again.
                a_catch( x );
            }
        }

        public static void TRY_CATCH_FINALLY( TRY a_try, CATCH a_catch, FINALLY a_finally, String a_highLevelMessage )
        {
            try
            {
                try
                {
                    a_try();
                }
                catch ( Exception x )
                {
                    WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                    a_catch( x );
                }
            }
            finally
            {
                // Runs whether the try succeeded or was caught, and also when the catch handler
                // itself threw.
                a_finally();
            }
        }

        /// <summary>
        /// Nothing is recorded here: an exception propagates to the caller after a_finally runs.
        /// </summary>
        public static void TRY_FINALLY(TRY a_try, FINALLY a_finally)
        {
            try
            {
                a_try();
            }
            finally
            {
                a_finally();
            }
        }

        public static object TRY_OBJECT_CATCH( TRY_OBJECT a_try, CATCH a_catch , String a_highLevelMessage)
        {
            // Null is what gets returned when a_try throws.
            object iReturnedObject = null;

            try
            {
                iReturnedObject = a_try();
            }
            catch(Exception x)
            {
                WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                a_catch( x );
            }

            return iReturnedObject;
        }

        public static bool TRY_BOOL_CATCH( TRY_BOOL a_try, CATCH a_catch, String a_highLevelMessage )
        {
            // False is returned when a_try throws, the same value as a normal false result.
            bool iReturnedValue = false;

            try
            {
                iReturnedValue = a_try();
            }
            catch ( Exception x )
            {
                WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                a_catch( x );
            }

            return iReturnedValue;
        }

        /// <summary>
        /// Only FileNotFoundException is caught and recorded; any other exception passes through
        /// unrecorded.
        /// </summary>
        public static void TRY_CATCH_FILE_NOT_FOUND_EXCEPTION( TRY a_try, CATCH_FILE_NOT_FOUND_EXCEPTION a_catch, String a_highLevelMessage )
        {
            try
            {
                a_try();
            }
            catch ( FileNotFoundException x )
            {
                WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                a_catch( x );
            }
        }

        /// <summary>
        /// Only GamerPrivilegeException is caught and recorded; other exceptions pass through
        /// unrecorded.
        /// </summary>
        public static void TRY_CATCH_GAMER_PRIVILEGE_EXCEPTION( TRY a_try, CATCH_GAMER_PRIVILEGE_EXCEPTION a_catch, String a_highLevelMessage )
        {
            try
            {
                a_try();
            }
            catch (GamerPrivilegeException x)
            {
                WriteException( new ExceptionDesc( x.Message, x.StackTrace, DateTime.Now, a_highLevelMessage ) );
                a_catch( x );
            }
        }

        public static List<ExceptionDesc> CopyExceptionDescs()
        {
            List<ExceptionDesc> iExceptionsDescs = new List<ExceptionDesc>();
            lock ( ms_exceptionDescs )
            {
                foreach ( ExceptionDesc iExceptionDesc in ms_exceptionDescs )
                {
                    // Each entry is rebuilt as a new ExceptionDesc, so the returned list shares no
                    // objects with the stored one and can be used outside the lock.
                    iExceptionsDescs.Add( new ExceptionDesc( iExceptionDesc.InternalMessage, iExceptionDesc.StackTrace, iExceptionDesc.MyDateTime, iExceptionDesc.HighLevelMessage ) );
                }
            }
            return iExceptionsDescs;
        }

        public static int GetExceptionsNumber()
        { 
            int iNumber = 0;
            lock ( ms_exceptionDescs )
            {
                // The count is read under the same lock the writers use.
                iNumber = ms_exceptionDescs.Count;
            }
            return iNumber;
        }

        public static bool StoreExceptionInfos
        {
            get { return ms_storeExceptionInfos;  }
            set { ms_storeExceptionInfos = value;  }
        }
    }
}
