using System;
using System.Text;
using System.Globalization;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
public class Ep2DateTimeConverter
    {
        private readonly TimeZoneInfo timeZone;

        public Ep2DateTimeConverter(TimeZoneInfo timeZone)
        {
            this.timeZone = timeZone;
        }

        /// <summary>
        /// An empty date returns null even when a time is given. An empty time gives midnight, and
        /// no time is assumed beyond that.
        /// </summary>
        public DateTimeOffset? Convert(string ep2DateString, string ep2TimeString)
        {
            //this method is to be used when both date and time are present in a single value
            //No time should be assumed if a time value isn't provided
            if (string.IsNullOrEmpty(ep2DateString))
            {
                return null;
            }

            var dateString = ep2DateString;
            var dateFormat = "yyyyMMdd";
            if (!string.IsNullOrEmpty(ep2TimeString))//If a time value is set, append it to the string
            {
                dateString += ep2TimeString;
                dateFormat += "HHmmss";
            }

            // With a time present, the combined string must be exactly fourteen digits
            // (yyyyMMddHHmmss); otherwise ParseExact throws.
            var dateTime = DateTime.ParseExact(dateString, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);

            // The offset belongs to timeZone at the parsed wall-clock time, so a daylight-saving
            // date gets the summer offset.
            var offset = timeZone.GetUtcOffset(dateTime);
            return new DateTimeOffset(dateTime, offset);
        }

        public string ConvertToEp2Time(DateTimeOffset? dateTime)
        {
            if (dateTime == null)
            {
                return null;
            }

            // The time of day is taken after the conversion into timeZone, so it matches the date
            // that ConvertToEp2Date yields for the same instant.
            var converted = TimeZoneInfo.ConvertTime(dateTime.Value, timeZone);

            return Ep2TimeConverter.Convert(converted.TimeOfDay);
        }

        public string ConvertToEp2Date(DateTimeOffset? dateTime)
        {
            var ep2DateConverter = new Ep2DateConverter(timeZone);
            return ep2DateConverter.Convert(dateTime);
        }
    }
}
#pragma warning restore 1591
