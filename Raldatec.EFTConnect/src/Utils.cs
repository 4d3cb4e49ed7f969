/*
 * Tags a parsed XML document with the endpoint it came from and later recovers that endpoint from
 * a saved file. The two methods share the attribute name, and the integer written by one is parsed
 * back by the other.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Linq;
using Raldatec.Utils.Common;

namespace Raldatec.EFTConnect
{
    public class Utils
    {
        private const string attributeNameEndpointPMS = "EndpointPMS";

        internal static bool AppendAttributeEndpointPMS(XDocument xmlData, EndpointPMS endpointPMS)
        {
            var rootElement = xmlData.Root;
            // Returns false without changes when there is no root or the root is namespaced, so
            // only plain roots get the attribute.
            if (rootElement == null || rootElement.Name.NamespaceName.Length > 0)
                return false;   // Ignore namespaced (vendor spec.) elements

            var attributeEndpointPMS = new XAttribute(attributeNameEndpointPMS, (int)endpointPMS);
            rootElement.Add(attributeEndpointPMS);

            return true;
        }

        /// <summary>Gets the endpoint PMS from XML file.</summary>
        /// <param name="xmlFilename">The XML filename.</param>
        public static EndpointPMS GetEndpointPMS(string xmlFilename)
        {
            // Parse custom extended attribute
            using (StreamReader sr = new StreamReader(xmlFilename))
            using (XmlTextReader reader = new XmlTextReader(sr))
            {
                // Nulling the resolver stops the reader from fetching external DTDs or entities
                // while scanning.
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        var hasNamespace = !string.IsNullOrEmpty(reader.NamespaceURI);
                        if (hasNamespace)
                        {
                            // The first namespaced element decides the result; if no value's
                            // description matches, FirstOrDefault yields the enum's zero value.
                            return Enum.GetValues(typeof(EndpointPMS)).Cast<EndpointPMS>()
                                .FirstOrDefault(v => v.GetDescription() == reader.NamespaceURI);
                        }

                        // Elements without a namespace are checked for the attribute; if it is
                        // absent, reading moves on to later elements.
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Name.Equals(attributeNameEndpointPMS))
                                return (EndpointPMS)int.Parse(reader.Value);
                        }
                    }
                }
            }

            // Reached only when no element had a namespace or the attribute.
            return EndpointPMS.TopasPMS;
        }
    }
}
