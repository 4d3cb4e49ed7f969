namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System.Xml;

    /// <summary>
    /// A message shown to the user as the result of a check or job.
    /// </summary>
    public class InfoMessage : MessageObject
    {
        public InfoMessage(Classification classification, string title, string message)
            : base(classification, title, message)
        {
        }

        public InfoMessage(XmlElement element)
            : base(element)
        {
        }
    }
}
