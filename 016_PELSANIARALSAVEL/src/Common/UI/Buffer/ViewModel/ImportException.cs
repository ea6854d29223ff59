/*
 * Exception that pairs a message with the exception that caused it.
 */
using System;

namespace PELSANIA.RALSAVEL.Common.UI.Buffer.ViewModel
{
    public class ImportException : Exception
    {
        /// <summary>
        /// The only constructor, so every instance carries an inner exception.
        /// </summary>
        public ImportException(string message, Exception innerException) : base(message, innerException)
        {

        }
    }
}
