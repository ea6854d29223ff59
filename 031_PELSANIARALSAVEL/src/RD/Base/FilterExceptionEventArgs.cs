/*
 * Event data that carries an exception, with Cancel inherited from CancelEventArgs; the second
 * constructor sets both, and Cancel defaults to false.
 */
using System;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.RD.Base
{
    [Serializable]
    public class FilterExceptionEventArgs : CancelEventArgs
    {
        public Exception Exception { get; set; }

        public FilterExceptionEventArgs()
        {
        }

        public FilterExceptionEventArgs(Exception exception, bool cancel = false)
        {
            Exception = exception;
            Cancel = cancel;
        }
    }
}
