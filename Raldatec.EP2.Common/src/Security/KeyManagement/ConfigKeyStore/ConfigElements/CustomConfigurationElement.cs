/*
 * Configuration element whose whole text content XmlReader converts to T, such as base64 bytes, a
 * byte or a DateTime. Attributes are not read.
 */
using System.Configuration;
using System.Xml;

namespace Raldatec.EP2.Common.Security.KeyManagement.ConfigKeyStore.ConfigElements
{
    internal class CustomConfigurationElement<T> : ConfigurationElement
    {
        public T Value { get; private set; }

        protected override void DeserializeElement(XmlReader reader, bool serializeCollectionKey)
        {
            this.Value = (T) reader.ReadElementContentAs(typeof (T), null);
        }
    }
}
