using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.Export.CSV
{
    /// <summary>
    /// The CSV configurations of csvsettings.xml.
    /// </summary>
    [XmlRoot("CSVConfigPool")]
    public class CSVConfigPool
    {
        private List<CSVConfig> csvConfigs;

        public CSVConfigPool()
        {
            csvConfigs = new List<CSVConfig>();
        }

        [XmlElement("CSVConfig", Type = typeof(CSVConfig))]
        public List<CSVConfig> CSVConfigs
        {
            get { return csvConfigs; }
            set { csvConfigs = value; }
        }

        /// <summary>
        /// Returns null for an unknown Guid.
        /// </summary>
        public CSVConfig GetCSVConfig(Guid guid)
        {
            return csvConfigs.Find(x => x.Guid == guid);
        }
    }
}
