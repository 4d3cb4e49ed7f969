/*
 * Binds one componentSecret entry. The required type attribute is parsed into
 * Ep2SenderIdentifierType, the required identifier is kept as a string, and the element's text is
 * decoded as bytes into ComponentSecret.
 */
using System;
using System.Configuration;
using System.Configuration.Assemblies;
using System.Xml;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class ComponentSecretConfigurationElement : ConfigurationElement
    {
        public byte[] ComponentSecret { get; private set; }

        [ConfigurationProperty("type", IsRequired = true)]
        public Ep2SenderIdentifierType Type
        {
            // The stored value is read as a string and parsed with Enum.Parse, so text that is
            // neither a member name nor a number throws ArgumentException.
            get { return (Ep2SenderIdentifierType) Enum.Parse(typeof (Ep2SenderIdentifierType), (string) this["type"]); }
            set { this["type"] = value; }
        }

        [ConfigurationProperty("identifier", IsRequired = true)]
        public String Identifier
        {
            get { return this["identifier"] as String; }
            set { this["identifier"] = value; }
        }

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

            // XmlReader converts byte[] content from base64 text. This comes after the attribute
            // loop and MoveToElement because the reader must sit on the element again.
            ComponentSecret =(byte[]) reader.ReadElementContentAs(typeof (byte[]), null);
        }
    }
}
