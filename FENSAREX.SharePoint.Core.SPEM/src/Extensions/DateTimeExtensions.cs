using System; 

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Helpers treating both the CLR and the SQL Server date limits as "no date", since DateTime is
    /// a value type and cannot be null.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Checks to see if a DateTime Object is Null
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this DateTime dateTime)
        {
            // Only the date part is compared, so any time on one of these four boundary days
            // counts as empty.
            return (dateTime.Date == DateTime.MinValue.Date) || 
                   (dateTime.Date == DateTime.MaxValue.Date) ||
                   (dateTime.Date == System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date) ||
                   (dateTime.Date == System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date);
        }

        /// <summary>
        /// Returns a DateTime Object representing the first instance of the day.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime StartOfDay(this DateTime dateTime)
        {
            // Rejects sentinel dates so the caller cannot mistake a placeholder for a real day.
            if (dateTime.IsNullOrEmpty()) { throw new ArgumentNullException("dateTime", "The current DateTime parameter must not be null, minimum date, or maximum date."); }
            return dateTime.Date;
        }

        /// <summary>
        /// Returns a DateTime Object representing the last instance of the day.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static DateTime EndOfDay(this DateTime dateTime)
        {
            if (dateTime.IsNullOrEmpty()) { throw new ArgumentNullException("dateTime", "The current DateTime parameter must not be null, minimum date, or maximum date."); }
            // Seconds precision only: a time such as 23:59:59.500 on the same day is later than
            // this result.
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 23, 59, 59);
        }
    }
}
