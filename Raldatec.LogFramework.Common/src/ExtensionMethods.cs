/*
 * Produces sanitized copies of XML by removing every element whose name is on a fixed list, plus
 * small generic helpers for membership tests and sequence iteration. The string overload parses
 * the text first, then hands off to the document overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;


namespace Raldatec.LogFramework.Common
{
    public static class ExtensionMethods
    {
        public static XmlDocument AppliedSecurityRules(this XmlDocument xmlDocument)
        {
            // Works on a clone, so the caller's document keeps its elements.
            var _internalXMLDocument = (XmlDocument)xmlDocument.Clone();

            var elementNames = new[]
            {
                "ep2:CompSecret",
                "ep2:PMSPubKey",
                "ep2:SCPubKey",
                "ep2:AcqInitPubKey",
                "MerchantPwd",
                "ep2:AcqAuthPubKey",
                "ep2:AcqDSubPubKey"
            };

            foreach (string elementName in elementNames)
            {
                var xmlNamespaceManager = new XmlNamespaceManager(_internalXMLDocument.NameTable);
                // Maps the ep2 prefix so the prefixed names resolve in XPath; unprefixed names
                // such as MerchantPwd match only elements in no namespace.
                xmlNamespaceManager.AddNamespace("ep2", "http://www.eftpos2000.ch");

                // Matches are copied into a list first, so removals run over a fixed snapshot.
                var nodes = _internalXMLDocument.SelectNodes("//" + elementName, xmlNamespaceManager).Cast<XmlNode>().ToList();
                foreach (XmlNode node in nodes)
                {
                    if (node.ParentNode == null)
                    {
                        _internalXMLDocument.RemoveChild(node);
                    }
                    else
                    {
                        node.ParentNode.RemoveChild(node);
                    }
                }
            }

            return _internalXMLDocument;
        }

        public static XmlDocument AppliedSecurityRules(this string xmlString)
        {
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xmlString);

            return xmlDocument.AppliedSecurityRules();
        }

        public static bool IsAnyOf<T>(this T source, params T[] list)
        {
            // False for a null source even when the list contains null; otherwise uses default
            // equality.
            return (object)source != null && list.Contains(source);
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            var enumerator = collection.GetEnumerator();

            while (enumerator.MoveNext())
            {
                action(enumerator.Current);
            }
        }
    }
}
