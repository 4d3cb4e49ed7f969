/*
 * Acquirer key: the format attribute names a PublicKeyFormat value, and the element text is read
 * as base64 bytes.
 */
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    public class PublicKey
    {
        [XmlAttribute("format")]
        public string Format { get; set; }

        [XmlText]
        public byte[] KeyData { get; set; }
    }
}
