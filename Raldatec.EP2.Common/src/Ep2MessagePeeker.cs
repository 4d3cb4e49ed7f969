/*
 * Reads just the start of an XML message from a PeekableStream. It collects the root's prefix,
 * local name, namespace, spec version and extra prefixed namespace declarations, plus the local
 * name of the next start element. Reading stops after the second start element. The bytes in
 * SeekBackBuffer past the starting position are decoded as UTF-8 into a preview, and the stream is
 * then put back at its starting position so the full message can be parsed afterwards. Malformed
 * XML and a missing version, message element or prefix are reported as Ep2ErrorException.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Raldatec.EP2.Common.IO;
using Raldatec.EP2.Common.Types;
using System.Xml.Linq;
namespace Raldatec.EP2.Common
{
    public class Ep2MessagePeeker
    {
        /// <summary>
        /// Everything is set once in the constructor. Only AdditionalNamespaces can be replaced
        /// later.
        /// </summary>
        public class PeekResult
        {
            public PeekResult(string ep2Version, string rootElementName, string messageName, string messagePrefix, string namespaceURI, string xmlPreview, List<string> additionalNamespaces = null)
            {
                Ep2Version = ep2Version;
                RootElementName = rootElementName;
                MessageName = messageName;
                XmlPreview = xmlPreview;
                MessagePrefix = messagePrefix;
                NamespaceURI = namespaceURI;
                AdditionalNamespaces = additionalNamespaces;
            }

            public List<string> AdditionalNamespaces { get; set; }
            public string Ep2Version { get; }
            public string MessageName { get; }
            public string MessagePrefix { get; }
            public string NamespaceURI { get; }
            public string RootElementName { get; }
            public string XmlPreview { get; }
        }

        public static PeekResult Peek(PeekableStream stream)
        {
            // Saved so that later readers see the message from its beginning.
            var originalPosition = stream.Position;
            string version = null;
            string messageName = null;
            string messagePrefix = null;
            string rootElementName = null;
            string messageNamespace = null;
            var additionalNamespaces = new List<string>(); ;
            // Counts start elements seen and never decreases, so the second start element found,
            // which is the root's first child element, is treated as the message element.
            int rootLevel = 0;
            var settings = new XmlReaderSettings() { Async = false };
            using (var xmlReader = XmlReader.Create(stream, settings))
            {
                try
                {
                    while (rootLevel < 2 && xmlReader.Read())
                    {
                        if (xmlReader.IsStartElement())
                        {
                            rootLevel++;
                            switch (rootLevel)
                            {
                                case 1: // root element --> try to read specversion
                                    messagePrefix = xmlReader.Prefix;
                                    rootElementName = xmlReader.LocalName;
                                    messageNamespace = xmlReader.NamespaceURI;
                                    // Attribute names are case-sensitive, so both spellings are
                                    // tried, lower case first.
                                    version = xmlReader.GetAttribute("specversion");
                                    if (string.IsNullOrEmpty(version))
                                        version = xmlReader.GetAttribute("SpecVersion");

                                    // Walks the root's attributes. Only prefixed declarations have
                                    // the xmlns prefix; a default xmlns="..." has an empty prefix
                                    // and is not collected. The ep2 namespace itself is skipped.
                                    while (xmlReader.MoveToNextAttribute())
                                    {
                                        if (xmlReader.Prefix == Constants.XmlNamspaceDefinitionPrefix && (XNamespace)xmlReader.Value != Constants.ep2Namespace)
                                        {
                                            additionalNamespaces.Add(xmlReader.Value);
                                        }
                                    }
                                    break;

                                case 2: // message element
                                    messageName = xmlReader.LocalName;
                                    break;
                            }
                        }
                    }
                }
                catch (XmlException ex)
                {
                    // Parse errors are reported as uninterpretable message data, keeping the
                    // XmlException as the inner exception.
                    throw new Ep2ErrorException(ErrorCode.MessageDataCanNotBeInterpreted, ex);
                }
            }

            // The preview holds only what the stream had buffered when reading stopped, not the
            // whole message.
            var prefix = stream.SeekBackBuffer.Skip((int)originalPosition).ToArray();
            var preview = Encoding.UTF8.GetString(prefix);

            // reset stream
            stream.Position = originalPosition;

            // These checks run after the rewind, so the stream is already reset when they throw.
            if (string.IsNullOrEmpty(version))
                throw new Ep2ErrorException(ErrorCode.MissingMandatoryElementsInMessage, "Xml does not contain ep2 version.");

            if (string.IsNullOrEmpty(messageName))
                throw new Ep2ErrorException(ErrorCode.MessageDataCanNotBeInterpreted, "Xml does not contain message node.");

            // A root element without a prefix fails here even if the version and message element
            // are present.
            if (string.IsNullOrEmpty(messagePrefix))
                throw new Ep2ErrorException(ErrorCode.MessageDataCanNotBeInterpreted, "Xml does not contain a prefix.");

            return new PeekResult(version, rootElementName, messageName, messagePrefix, messageNamespace, preview, additionalNamespaces);
        }
    }
}
