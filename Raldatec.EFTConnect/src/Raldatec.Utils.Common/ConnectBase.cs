using System.Runtime.CompilerServices;

namespace Raldatec.Utils.Common
{
    /// <summary>
    /// Base of the connectors: holds the mandant, the proxy address and the handler that logs
    /// the network traffic.
    /// </summary>
    public class ConnectBase
    {
        /// <summary>Gets or sets the mandant.</summary>
        public string Mandant { get; set; }

        /// <summary>Gets or sets the proxy address.</summary>
        public string ProxyAddress { get; set; }

        /// <summary>Gets or sets the handler for logging the network traffic.</summary>
        public NetLogEventHandler LoggingHandler { get; set; }

        /// <summary>Hands the message to the logging handler, if one is set.</summary>
        /// <param name="message">The request, response or text to log.</param>
        /// <param name="logAlways">true to log even when advanced logging is off.</param>
        protected void LogMessage(object message, bool logAlways = false, [CallerMemberName] string caller = null)
        {
            LoggingHandler?.Invoke(string.Format("{0} : {1}", GetType().Name, caller), message, logAlways);
        }
    }
}
