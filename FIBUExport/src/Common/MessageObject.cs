namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System;
    using System.Globalization;
    using System.Xml;

    /// <summary>
    /// A message shown to the user and kept in the monthly log. getXMLElement writes it as a
    /// "message" element whose type attribute names the class, so Util.GetLog can create the same
    /// class again through its XmlElement constructor.
    /// </summary>
    public class MessageObject
    {
        private Classification classification;
        private string title;
        private string message;
        private DateTime time;

        public MessageObject(Classification classification, string title, string message)
        {
            this.classification = classification;
            this.title = title ?? string.Empty;
            this.message = message ?? string.Empty;
            this.time = DateTime.Now;
        }

        public MessageObject(XmlElement element)
        {
            Enum.TryParse(element.GetAttribute("classification"), out classification);
            title = element.GetAttribute("title");
            message = element.InnerText;
            DateTime.TryParse(element.GetAttribute("time"), CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }

        public Classification Classification { get { return classification; } }

        public string Title { get { return title; } }

        public string Message { get { return message; } }

        public DateTime Time { get { return time; } }

        public virtual XmlElement getXMLElement()
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement("message");
            element.SetAttribute("type", GetType().Name);
            element.SetAttribute("classification", classification.ToString());
            element.SetAttribute("title", title);
            element.SetAttribute("time", time.ToString("s", CultureInfo.InvariantCulture));
            element.InnerText = message;
            return element;
        }

        public override string ToString()
        {
            return string.Format("{0} {1}: {2}", classification, title, message);
        }
    }
}
