using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Linq;

namespace Raldatec.Utils.Common
{
    /// <summary>
    /// Extension methods for enums and XML.
    /// </summary>
    public static class Extensions
    {
        /// <summary>Gets the text of the value's Description attribute, or its name if it has none.</summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field == null ? null : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes != null && attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>Converts the element to an XmlNode.</summary>
        public static XmlNode GetXmlNode(this XElement element)
        {
            using (var reader = element.CreateReader())
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return xmlDocument.DocumentElement;
            }
        }

        /// <summary>Converts the document to an XDocument.</summary>
        public static XDocument GetXDocument(this XmlDocument document)
        {
            using (var reader = new XmlNodeReader(document))
            {
                return XDocument.Load(reader);
            }
        }
    }
}
