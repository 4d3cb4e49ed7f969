/*
 * Per-acquirer scheduling values, copied into every RafFileConfiguration of that acquirer.
 */
using System;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    public class SchedulingConfiguration
    {
        [XmlElement("start-date")]
        public DateTime StartDate { get; set; }

        [XmlElement("max-retry-count")]
        public int MaxRetryCount { get; set; }

        /// <summary>
        /// Read through XmlTimeSpan. GetConfigurations keeps only its absolute value.
        /// </summary>
        [XmlElement("retry-delay", Type = typeof(XmlTimeSpan))]
        public TimeSpan RetryDelay { get; set; }
    }
}
