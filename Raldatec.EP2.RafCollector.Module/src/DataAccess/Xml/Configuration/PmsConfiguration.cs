/*
 * Maps one pms element with its id, directory and acquirers. The pms-id becomes the top folder of
 * the schedule-plan and history paths.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    public class PmsConfiguration
    {
        [XmlElement("pms-id")]
        public string PmsId { get; set; }

        [XmlElement("directory")]
        public string Directory { get; set; }

        [XmlArray("acquirers")]
        [XmlArrayItem(typeof(Acquirer), ElementName = "acquirer")]
        public List<Acquirer> Acquirers { get; set; }
    }
}
