namespace Raldatec.Utils.Common
{
    /// <summary>
    /// Handler for logging network traffic (requests and responses) of the connectors.
    /// </summary>
    /// <param name="title">Where the message comes from.</param>
    /// <param name="objectToLog">The request, response or text to log.</param>
    /// <param name="logAlways">true to log even when advanced logging is off.</param>
    public delegate void NetLogEventHandler(string title, object objectToLog, bool logAlways);
}
