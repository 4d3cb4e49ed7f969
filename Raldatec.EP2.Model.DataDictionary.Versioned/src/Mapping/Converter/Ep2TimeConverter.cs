/*
 * Converts between EP2 six-digit "hhmmss" time strings and TimeSpan values; the static pair does
 * the work and the AutoMapper overloads only forward to it, which is why Ep2DateTimeConverter can
 * call the static formatter directly.
 */
using System;
using System.Globalization;
using AutoMapper;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class Ep2TimeConverter : ITypeConverter<string, TimeSpan>, ITypeConverter<string, TimeSpan?>,
                                    ITypeConverter<TimeSpan, string>, ITypeConverter<TimeSpan?, string>
    {
        public TimeSpan Convert(string source, TimeSpan destination, ResolutionContext context)
        {
            TimeSpan? converted = Convert(source);

            if (converted == null)
            {
                // A null source cannot become a non-nullable TimeSpan, so it is reported as an
                // ArgumentNullException for "source"; malformed text has already thrown a
                // FormatException in ParseExact.
                throw new ArgumentNullException("source", $"Cannot convert '{source}' to TimeSpan.");
            }

            return (TimeSpan)converted;
        }

        public TimeSpan? Convert(string source, TimeSpan? destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public string Convert(TimeSpan source, string destination, ResolutionContext context)
        {
            return Convert(new TimeSpan?(source));
        }

        public string Convert(TimeSpan? source, string destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public static TimeSpan? Convert(string ep2TimeString)
        {
            if (ep2TimeString == null)
            {
                return null;
            }

            return TimeSpan.ParseExact(ep2TimeString, "hhmmss", CultureInfo.InvariantCulture);
        }

        public static string Convert(TimeSpan? timeSpan)
        {
            if (timeSpan == null)
            {
                return null;
            }

            // The "hh" specifier writes only the hours component, so whole days are dropped: a
            // span of one day and two hours becomes "020000".
            return ((TimeSpan)timeSpan).ToString("hhmmss");
        }
    }
}
#pragma warning restore 1591
