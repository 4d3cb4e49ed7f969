namespace Raldatec.EP2.Client.XmlMessageSender
{
    using System;

    /// <summary>
    /// Class to handle internal errors in the XML message sender.
    /// </summary>
    public class XmlMessageSenderException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XmlMessageSenderException"/> class.
        /// </summary>
        public XmlMessageSenderException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlMessageSenderException"/> class.
        /// </summary>
        /// <param name="message">Message describing the error.</param>
        public XmlMessageSenderException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlMessageSenderException"/> class.
        /// </summary>
        /// <param name="message">Message describing the error.</param>
        /// <param name="innerException">Thrown exception.</param>
        public XmlMessageSenderException(string message, Exception innerException): base(message, innerException)
        {
        }
    }
}
