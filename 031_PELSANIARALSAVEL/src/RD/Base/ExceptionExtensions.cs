/*
 * Flattens an exception chain into one message text, and wraps an exception in a new parent that
 * already carries a stack trace.
 */
using System;

namespace PELSANIA.RALSAVEL.RD.Base
{
    public static class ExceptionExtensions
    {
        [System.Diagnostics.DebuggerStepThrough]
        public static string MessageExpanded(this Exception exception)
        {
            if (exception is AggregateException)
            {
                // The aggregate's own message is dropped; each inner branch is numbered, as in
                // "[1] a[2] b", with no separator.
                string messageExpanded = "";
                int i = 0;

                foreach(var exc in ((AggregateException) exception).InnerExceptions)
                    messageExpanded += "[" + (++i) + "] " + MessageExpanded(exc);
            
                return messageExpanded;
            }

            return exception.Message + (exception.InnerException != null
                ? "\n" + MessageExpanded(exception.InnerException)
                : "");
        }

        [System.Diagnostics.DebuggerStepThrough]
        public static System.Exception CreateParent(this Exception exception, string message)
        {
            try
            {
                // Throwing and catching fills in the new exception's StackTrace, which a plain
                // constructor call leaves null.
                throw new System.Exception(message, exception);
            }
            catch (System.Exception ex)
            {
                return ex;
            }
        }
    }
}
