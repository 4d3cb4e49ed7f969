/*
 * Maps one acquirer element of the RAF XML configuration. GetConfigurations turns each listed
 * merchant of an enabled acquirer into one RafFileConfiguration.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    public class Acquirer
    {
        /// <summary>
        /// When false, GetConfigurations adds no configuration for any of this acquirer's
        /// merchants.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }
        
        [XmlElement("acq-id")]
        public string AcquirerId { get; set; }

        [XmlElement("ep2-version")]
        public string Ep2Version { get; set; }

        [XmlElement("ip-address")]
        public string IpAddress { get; set; }

        [XmlElement("port")]
        public int Port { get; set; }

        [XmlElement("public-key")]
        public PublicKey PublicKey { get; set; }

        [XmlElement("component-secret")]
        public byte[] ComponentSecret { get; set; }

        /// <summary>
        /// Each merchant-id yields its own configuration, sharing this acquirer's connection, key
        /// and scheduling values.
        /// </summary>
        [XmlArray("merchants")]
        [XmlArrayItem(typeof(string), ElementName = "merchant-id")]
        public List<string> MerchantIds { get; set; }

        [XmlElement("scheduling-configuration")]
        public SchedulingConfiguration SchedulingConfiguration { get; set; }
    }
}
