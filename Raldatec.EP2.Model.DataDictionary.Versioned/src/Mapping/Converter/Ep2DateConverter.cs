/*
 * Converts between EP2 date strings in the fixed eight-digit "yyyyMMdd" form and DateTime or
 * DateTimeOffset values, reading and writing the calendar day in the time zone passed to the
 * constructor. The AutoMapper overloads only adapt signatures and forward to
 * ConvertToDateTimeOffset, ConvertToDateTime or the two public Convert formatters, so the parsing
 * and formatting rules live in those four methods. Null passes through as null, and text that is
 * not eight digits forming a real date makes ParseExact throw a FormatException.
 */
using System;
using System.Globalization;
using AutoMapper;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class Ep2DateConverter : ITypeConverter<string, DateTimeOffset?>, ITypeConverter<DateTimeOffset, string>,
        ITypeConverter<DateTimeOffset?, string>, ITypeConverter<DateTime, string>, ITypeConverter<DateTime?, string>,
        ITypeConverter<string, DateTime>, ITypeConverter<string, DateTime?>
        
    {
        private readonly TimeZoneInfo timeZone;

        public Ep2DateConverter(TimeZoneInfo timeZone)
        {
            this.timeZone = timeZone;
        }

        #region AutoMapper Involving ITypeConverter

        public DateTimeOffset? Convert(string source, DateTimeOffset? destination, ResolutionContext context)
        {
            return ConvertToDateTimeOffset(source);
        }


        public string Convert(DateTimeOffset source, string destination, ResolutionContext context)
        {
            return Convert(new DateTimeOffset?(source));
        }

        public string Convert(DateTimeOffset? source, string destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public string Convert(DateTime source, string destination, ResolutionContext context)
        {
            return Convert(new DateTime?(source));
        }

        public string Convert(DateTime? source, string destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public DateTime Convert(string source, DateTime destination, ResolutionContext context)
        {
            DateTime? converted = ConvertToDateTime(source);

            if (converted == null)
            {
                // The non-nullable target cannot hold null, so a null source ends here as an
                // ArgumentNullException named "DateTime"; malformed text has already thrown a
                // FormatException inside ConvertToDateTime.
                throw new ArgumentNullException("DateTime", $"Cannot convert '{source}' to DateTime.");
            }

            return (DateTime)converted;
        }

        public DateTime? Convert(string source, DateTime? destination, ResolutionContext context)
        {
            if (source == null)
            {
                return null;
            }

            return DateTime.ParseExact(source, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        #endregion

        public DateTimeOffset? ConvertToDateTimeOffset(string ep2DateString)
        {
            DateTime? result = ConvertToDateTime(ep2DateString);
            if (result == null)
            {
                return null;
            }

            // The parsed value is midnight of that day with an unspecified kind, so the offset is
            // the zone's offset at that midnight and follows daylight saving; a zone one hour
            // ahead of UTC in winter yields midnight with +01:00.
            var offset = timeZone.GetUtcOffset((DateTime)result);
            return new DateTimeOffset((DateTime)result, offset);
        }

        public DateTime? ConvertToDateTime(string ep2DateString)
        {
            if (ep2DateString == null)
            {
                return null;
            }

            return DateTime.ParseExact(ep2DateString, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
        }


        public string Convert(DateTimeOffset? date)
        {
            if (date == null)
            {
                return null;
            }

            // Shifting into the configured zone before formatting decides the day: an instant at
            // 23:30 UTC is already the next calendar day in a zone at +01:00, and that later day
            // is written.
            var convertedTime = TimeZoneInfo.ConvertTime(date.Value, timeZone);

            return convertedTime.ToString(@"yyyyMMdd");
        }

        public string Convert(DateTime? date)
        {
            if (date == null)
            {
                return null;
            }

            // TimeZoneInfo.ConvertTime reads the source according to its Kind and treats
            // Unspecified as Local, so the same DateTime can give a different day depending on how
            // its Kind was set.
            var convertedTime = TimeZoneInfo.ConvertTime((DateTime)date, timeZone);

            return convertedTime.ToString(@"yyyyMMdd");
        }
    }
}
#pragma warning restore 1591
