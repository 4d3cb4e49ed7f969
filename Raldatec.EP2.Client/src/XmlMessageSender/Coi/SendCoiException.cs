/*
 * Exception type holding a message and, optionally, the inner exception that caused it.
 */
using System;

namespace Raldatec.EP2.Client.XmlMessageSender.Coi
{
    public class SendCoiException : Exception
    {
        public SendCoiException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Passes the cause on as InnerException so its stack trace is kept.
        /// </summary>
        public SendCoiException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }
}
