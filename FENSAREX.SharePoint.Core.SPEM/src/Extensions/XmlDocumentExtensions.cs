/*
 * Reads the text of the first node that matches an XPath expression, returning "" when nothing
 * matches.
 */
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class XmlDocumentExtensions
    {
        public static string GetNodeStringValue(this XmlDocument xmlDoc, string path)
        {
            XmlNode xmlNode = xmlDoc.SelectSingleNode(path);
            if (xmlNode != null)
            {
                try
                {
                    // Only a plain text first child counts. An element with no children, or one
                    // whose first child is a CDATA section or an element, falls into the catch and
                    // gives "".
                    XmlText xmlText = (XmlText)xmlNode.ChildNodes[0];
                    return xmlText.Value;
                }
                catch
                {
                    return "";
                }
            }
            return "";
        }
    }
}
