/*
 * Keeps the configured business years and maps any date to the year whose inclusive start-to-end
 * range contains it. AddBusinessYear rejects a year that overlaps another, so a date should match
 * at most one year. GetMatchingBusinessYear finds that year by a linear search and remembers it in
 * cachedBusinessYear, and GetBusinessYearIdentifier and GetBusinessYearMonth both build on that
 * lookup. RemoveBusinessYear drops the cache so a removed year is not handed out again from it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.BusinessYearFolder
{
    /// <summary>
    /// Pool of business years to be processed<br />
    /// </summary>
    [XmlRoot("BusinessYearPool")]
    public class BusinessYearPool
    {
        /// <summary>
        /// Kept in insertion order; nothing in this class sorts it.
        /// </summary>
        private List<BusinessYear> businessYears;
        /// <summary>
        /// Last year returned by GetMatchingBusinessYear, checked first on the next lookup so a
        /// date in the same year skips the scan.
        /// </summary>
        [XmlIgnore]
        private BusinessYear cachedBusinessYear;

        #region constructor

        /// <summary>
        /// default constructor
        /// </summary>
        public BusinessYearPool()
        {
            this.businessYears = new List<BusinessYear>();
        }
        #endregion constructor

        /// <summary>
        /// Ranges are inclusive at both ends. The first check catches a start inside an existing
        /// year, the second an end inside it, and the third a candidate that wholly encloses an
        /// existing year. Example: if an existing year covers months 1 to 12, a candidate starting
        /// in month 6 trips the first check. A year ending on the same day another starts also
        /// counts as overlapping. The reference comparison skips the candidate itself, so a year
        /// already in the pool can be rechecked after editing.
        /// </summary>
        public Boolean IsOverlappingExistingBusinessYears(BusinessYear businessYear)
        {
            foreach (BusinessYear existing in businessYears)
            {
                if (businessYear != existing)
                {
                    if (existing.StartDateTime <= businessYear.StartDateTime && existing.EndDateTime >= businessYear.StartDateTime)
                    {
                        return true;
                    }
                    if (existing.StartDateTime <= businessYear.EndDateTime && existing.EndDateTime >= businessYear.EndDateTime)
                    {
                        return true;
                    }
                    if (businessYear.StartDateTime <= existing.StartDateTime && businessYear.EndDateTime >= existing.StartDateTime)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void AddBusinessYear(BusinessYear businessYear)
        {
            // The check runs before the add, so when the exception is thrown the list is left
            // unchanged.
            if (this.IsOverlappingExistingBusinessYears(businessYear))
            {
                throw new ApplicationException(Resource.GetString("S671"));
            }
            this.businessYears.Add(businessYear);
        }
        public void RemoveBusinessYear(BusinessYear businessYear)
        {
            // BusinessYear does not override Equals, so this removes the given instance by
            // reference.
            this.businessYears.Remove(businessYear);
            this.cachedBusinessYear = null;
        }

        /// <summary>
        /// List of business years
        /// </summary>
        [XmlElement("BusinessYear", Type = typeof(BusinessYear))]
        public List<BusinessYear> BusinessYears
        {
            get { return businessYears; }
            set { this.businessYears = value; }
        }
        public ArrayList checkIntegrity()
        {
            ArrayList errors = new ArrayList();
            return errors;
        }

        public String GetBusinessYearIdentifier(DateTime dateTime)
        {
            return this.GetMatchingBusinessYear(dateTime).Identifier;
        }

        public Int32 GetBusinessYearMonth(DateTime dateTime)
        {
            DateTime businessYearStart = this.GetMatchingBusinessYear(dateTime).StartDateTime;
            // Months are counted from the start month of the matching year, which counts as 1, and
            // the Year*12 terms carry the count across a calendar year change. Example: for a year
            // starting in month 7, a date in month 9 of the same calendar year gives (9+1)-7 = 3.
            // A date in month 2 of the next calendar year gives (12+2+1)-7 = 8.
            return (dateTime.Year * 12 + dateTime.Month + 1) - (businessYearStart.Year * 12 + businessYearStart.Month);
        }

        /// <summary>
        /// Throws ApplicationException, with the date formatted into the resource message, when no
        /// year covers the date.
        /// </summary>
        public BusinessYear GetMatchingBusinessYear(DateTime dateTime)
        {
            if (this.cachedBusinessYear != null && this.HitsBusinessYear(dateTime, this.cachedBusinessYear))
            {
                return this.cachedBusinessYear;
            }
            foreach (BusinessYear businessYear in this.businessYears)
            {
                if (this.HitsBusinessYear(dateTime, businessYear))
                {
                    this.cachedBusinessYear = businessYear;
                    return this.cachedBusinessYear;
                }
            }
            throw new ApplicationException(String.Format(Resource.GetString("S672"), dateTime));
        }
        private bool HitsBusinessYear(DateTime dateTime, BusinessYear businessYear)
        {
            // The BusinessYear setters store start and end without a time part, so comparing
            // against dateTime.Date makes the whole end day count as inside.
            if (businessYear.StartDateTime <= dateTime.Date && businessYear.EndDateTime >= dateTime.Date)
            {
                return true;
            }
            return false;
        }

        public Boolean IsBusinessYearNameInUse(String businessYearName)
        {
            foreach (BusinessYear actBusinessYear in businessYears)
            {
                // The comparison ignores case and surrounding whitespace, so " fy1 " matches
                // "FY1".
                if (actBusinessYear.Identifier.Trim().ToUpper() == businessYearName.Trim().ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

    }

}
