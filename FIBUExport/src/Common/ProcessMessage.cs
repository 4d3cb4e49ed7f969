namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System.Xml;

    /// <summary>
    /// A message about one processed file; the file name is kept with the message.
    /// </summary>
    public class ProcessMessage : MessageObject
    {
        private string fileName;

        public ProcessMessage(Classification classification, string title, string message, string fileName)
            : base(classification, title, message)
        {
            this.fileName = fileName ?? string.Empty;
        }

        public ProcessMessage(XmlElement element)
            : base(element)
        {
            fileName = element.GetAttribute("file");
        }

        public string FileName { get { return fileName; } }

        public override XmlElement getXMLElement()
        {
            XmlElement element = base.getXMLElement();
            element.SetAttribute("file", fileName);
            return element;
        }
    }
}
