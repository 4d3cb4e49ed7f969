namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System.Xml;

    /// <summary>
    /// A message about the state a job ended in, e.g. aborted.
    /// </summary>
    public class StatusMessage : MessageObject
    {
        public StatusMessage(Classification classification, string title, string message)
            : base(classification, title, message)
        {
        }

        public StatusMessage(XmlElement element)
            : base(element)
        {
        }
    }
}
