namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System.Xml;

    /// <summary>
    /// A message written to the log file.
    /// </summary>
    public class LogMessage : MessageObject
    {
        public LogMessage(Classification classification, string title, string message)
            : base(classification, title, message)
        {
        }

        public LogMessage(XmlElement element)
            : base(element)
        {
        }
    }
}
