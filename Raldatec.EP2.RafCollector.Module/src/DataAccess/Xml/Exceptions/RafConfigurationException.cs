/*
 * An internal exception type for configuration failures that can carry a message, a wrapped inner
 * exception, or both.
 */
using System;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Exceptions
{
    internal class RafConfigurationException : Exception
    {
        internal RafConfigurationException(String message) : base(message) { }
        /// <summary>
        /// With only a cause given, it uses a fixed message and keeps the cause as InnerException.
        /// </summary>
        internal RafConfigurationException(Exception iException) : base("Failed to load configuration", iException){}
        internal RafConfigurationException(String message, Exception iException) : base(message, iException) { }
    }
}
