/*
 * Joins an exception's message, inner exception and stack trace into one string for logging.
 */
using System;

namespace QualaLin
{
    public static class LogException
    {
        public static string ToLogString(this Exception e)
        {
            return "Message: " + e.Message + ", Inner Exception: " + e.InnerException?.ToString() + ", StackTrace: " + e.StackTrace?.ToString();
        }
    }
}
