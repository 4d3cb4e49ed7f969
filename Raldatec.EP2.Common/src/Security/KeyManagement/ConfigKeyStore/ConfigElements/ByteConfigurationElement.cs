/*
 * Configuration element that copies each XML attribute into its property bag and then decodes the
 * element's BinHex text into the Value byte array. The Obsolete error flag makes any use of it
 * fail to compile.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    [Obsolete("Use the CustomConfigurationElement.", true)]
    internal class ByteConfigurationElement : ConfigurationElement
    {
        public byte[] Value { get; private set; }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {

            for (int x = reader.AttributeCount, i = 0; i < x; i ++) 
            {
                reader.MoveToAttribute(i);
                var name = reader.Name;
                this[name] = reader.Value;
                //Parse attribs
            }
            reader.MoveToElement();

            using (var internalStream = new MemoryStream())
            {
                var buffer = new byte[1000];
                int bytesRead = 0;
                var writer = new BinaryWriter(internalStream); 

                // Each call copies at most 50 decoded bytes into the 1000-byte buffer. The loop
                // ends when the call returns 0 at the end of the content.
                while ((bytesRead = reader.ReadElementContentAsBinHex(buffer, 0, 50)) >  0)
                {
                    writer.Write(buffer, 0, bytesRead);
                }

                this.Value = internalStream.ToArray();
            }
        }
    }
}
