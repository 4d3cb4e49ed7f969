/*
 * Reads the reader's current start element with the given name into an XElement, returning null
 * for any other node or for an empty element; only a match moves the reader forward.
 */
using System.Xml;
using System.Xml.Linq;

namespace FIBUExport.Common
{
    public static class Extensions
    {
        public static XElement GetElement(this XmlReader reader, string name)
        {
            if (reader.Name == name && reader.NodeType == XmlNodeType.Element)
            {
                var element = XNode.ReadFrom(reader) as XElement;
                if (!element.IsEmpty)
                {
                    return element;
                }
            }
            return null;
        }
    }
}
