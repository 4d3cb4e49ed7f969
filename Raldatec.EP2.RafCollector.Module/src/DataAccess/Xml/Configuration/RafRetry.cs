/*
 * Per-retry record still named by the obsolete Retries list of RafSchedulePlan. Its Obsolete
 * attribute only warns, so those uses still compile.
 */
using System;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    [Serializable]
    [Obsolete("Deprecated with new DataAccess interface")]
    public class RafRetry
    {
        [XmlElement("PeEndDate")]
        public DateTime PeEndDate { get; set; }

        [XmlElement("RetryCount")]
        public int RetryCount { get; set; }

        /// <summary>
        /// Unlike RafFileEntry.LastRetry this is not nullable, so every record carries a timestamp.
        /// </summary>
        [XmlElement("LastRetry")]
        public DateTime LastRetry { get; set; }

        [XmlElement("IsEp2Error")]
        public bool IsEp2Error { get; set; }

        [XmlElement("Ep2ErrorCode")]
        public int? Ep2ErrorCode { get; set; }

        [XmlElement("ErrorMessage")]
        public string ErrorMessage { get; set; }
    }
}
