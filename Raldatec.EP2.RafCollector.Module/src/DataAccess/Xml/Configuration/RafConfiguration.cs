/*
 * Root raf-configuration element, where each repeated pms child becomes one list entry, read by
 * GetConfigurations from the RAFConfigurationPath setting.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    [XmlRoot("raf-configuration")]
    public class RafConfiguration
    {
        [XmlElement("pms")]
        public List<PmsConfiguration> PmsConfigurations { get; set; }
    }
}
