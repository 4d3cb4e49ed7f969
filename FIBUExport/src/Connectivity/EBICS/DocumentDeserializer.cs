/*
 * Reads an XML file into any requested type with XmlSerializer, writing each unknown node, element
 * or attribute it meets to standard error instead of stopping on it. Every call builds a new
 * serializer, wires up the three reporting handlers and reads straight from a FileStream.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace FIBUExport.Connectivity.EBICS
{
    public class DocumentDeserializer
    {
        /// <summary>
        /// FileMode.Open requires an existing file, so a missing path throws; the using block
        /// closes the stream even when deserializing throws.
        /// </summary>
        public TDocument Deserialize<TDocument>(string path)
        {
            var serializer = this.CreateTolerantSerializer(typeof(TDocument));

            using (var fileStream = new FileStream(path, FileMode.Open))
            {
                return (TDocument)serializer.Deserialize(fileStream);
            }
        }

        /// <summary>
        /// The handlers only report, and XmlSerializer skips the unknown content and keeps filling
        /// the rest of the object.
        /// </summary>
        private System.Xml.Serialization.XmlSerializer CreateTolerantSerializer(Type typeToDeserialize)
        {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeToDeserialize);
            serializer.UnknownAttribute += UnknownAttributeHandler;
            serializer.UnknownElement += UnknownElementHandler;
            serializer.UnknownNode += UnknownNodeHandler;

            return serializer;
        }

        /// <summary>
        /// Each message gives the name, the line and column in the source file, the object being
        /// filled and the node's text, so the unmatched input can be located.
        /// </summary>
        private void UnknownNodeHandler(object sender, XmlNodeEventArgs e)
        {
            Console.Error.WriteLine(
              string.Format(
                "Document contains unknown XML node: name='{0}'; line={1}; pos={2}; Object being deserialized = '{3}'; node type = '{4}'; text = '{5}'",
                e.Name, e.LineNumber, e.LinePosition, e.ObjectBeingDeserialized, e.NodeType, e.Text));
        }

        private void UnknownElementHandler(object sender, XmlElementEventArgs e)
        {
            Console.Error.WriteLine(
              string.Format(
                "Document contains unknown XML Element: name='{0}'; line={1}; pos={2}; Object being deserialized = '{3}'; node type = '{4}'; text = '{5}'",
                e.Element.Name, e.LineNumber, e.LinePosition, e.ObjectBeingDeserialized, e.Element.NodeType, e.Element.InnerText));
        }

        private void UnknownAttributeHandler(object sender, XmlAttributeEventArgs e)
        {
            Console.Error.WriteLine(
              string.Format(
                "Document contains unknown XML Attribute: name='{0}'; line={1}; pos={2}; Object being deserialized = '{3}'; node type = '{4}'; text = '{5}'",
                e.Attr.Name, e.LineNumber, e.LinePosition, e.ObjectBeingDeserialized, e.Attr.NodeType, e.Attr.InnerText));
        }
    }
}
