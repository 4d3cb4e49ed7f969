/*
 * Root of one merchant's schedule-plan file, holding a list of raf-file entries. XmlDataAccess
 * reads this list, changes it and writes it back whole on each call.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Raldatec.EP2.RafCollector.Module.DataAccess.Xml.Configuration
{
    [XmlRoot("schedule-plan")]
    public class RafSchedulePlan
    {
        #region deprecated in 1.4 moved to RafFile/Retries

        /// <summary>
        /// Obsolete as an error, so any code that touches NextDate or Retries fails to compile. The
        /// live data is in RafFiles.
        /// </summary>
        [Obsolete("Deprecated with new DataAccess interface", true)]
        [XmlElement("next-date")]
        public DateTime NextDate { get; set; }

        [Obsolete("Deprecated with new DataAccess interface", true)]
        [XmlArray("retry-dates")]
        [XmlArrayItem("retry", typeof(RafRetry))]
        public List<RafRetry> Retries { get; set; }

        #endregion

        [XmlArray("raf-files")]
        [XmlArrayItem("raf-file", typeof(RafFileEntry))]
        public List<RafFileEntry> RafFiles { get; set; }
    }
}
