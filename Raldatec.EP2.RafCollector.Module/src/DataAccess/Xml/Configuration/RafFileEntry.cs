/*
 * Stored form of a RafFile inside the schedule plan's raf-files list. XmlDataAccess converts
 * between the two with its mapper, and XmlSerializer writes State and Result as enum names.
 */
using System;
using System.Xml.Serialization;
using Raldatec.EP2.RafCollector.Module.Contracts;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    [Serializable]
    public class RafFileEntry
    {
        [XmlElement("AcquirerId")]
        public string AcquirerId { get; set; }

        [XmlElement("MerchantId")]
        public string MerchantId { get; set; }

        /// <summary>
        /// UpdateRafFile finds an entry by this value alone, so it has to be unique within one
        /// plan.
        /// </summary>
        [XmlElement("PeEndDate")]
        public DateTime PeEndDate { get; set; }

        [XmlElement("LastRetry")]
        public DateTime? LastRetry { get; set; }

        [XmlElement("RetryCount")]
        public int RetryCount { get; set; }

        [XmlElement("State")]
        public RafState State { get; set; }

        [XmlElement("Result")]
        public RafResult? Result { get; set; }

        [XmlElement("LastError")]
        public string LastError { get; set; }

        [XmlElement("IsEp2Error")]
        public bool IsEp2Error { get; set; }

        [XmlElement("Ep2ErrorCode")]
        public short? Ep2ErrorCode { get; set; }
    }
}
