using System;
using System.Xml.Serialization;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.BusinessYearFolder
{
    /// <summary>
    /// Representation of a business year with start and end date.<br />
    /// For each business year an identifier can be specified. This identifier
    /// is used as a prefix for accounts.
    /// </summary>
    public class BusinessYear : IComparable
    {
        private DateTime startDateTime;
        private DateTime endDateTime;
        private string identifier = String.Empty;

        #region constructor

        /// <summary>
        /// Default constructor, covers the current calendar year
        /// </summary>
        public BusinessYear()
        {
            DateTime now = DateTime.Now;
            // Steps back DayOfYear - 1 days to the first day of the current year; on day 45 that
            // is 44 days back. Date drops the time of day.
            this.startDateTime = now.AddDays((now.DayOfYear - 1) * -1).Date;
            // One year later minus one day gives the last day of the same calendar year, which is
            // inclusive.
            this.endDateTime = this.startDateTime.AddYears(1).AddDays(-1).Date;
        }
        #endregion constructor

        /// <summary>
        /// Value used as an identifier for this business year.<br />
        /// </summary>
        [XmlAttribute("Identifier")]
        public string Identifier
        {
            get { return identifier; }
            set { this.identifier = value; }
        }

        /// <summary>
        /// Start date of business year
        /// </summary>
        [XmlAttribute("StartDateTime")]
        public DateTime StartDateTime
        {
            get { return this.startDateTime; }
            // Setters keep only the date, so range checks compare whole days.
            set { this.startDateTime = value.Date; }
        }

        /// <summary>
        /// End date of business year
        /// </summary>
        [XmlAttribute("EndDateTime")]
        public DateTime EndDateTime
        {
            get { return this.endDateTime; }
            set { this.endDateTime = value.Date; }
        }

        #region IComparable Members

        public virtual int CompareTo(object obj)
        {
            // Sorts by start date. obj must be a BusinessYear, or the cast throws.
            return this.StartDateTime.CompareTo(((BusinessYear)obj).StartDateTime);
        }

        #endregion
    }

}
