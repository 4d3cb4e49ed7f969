/*
 * Converts card expiry strings between the EP2 forms "yyMM" and "yyMMdd" and the ExpirationDate
 * model, whose Day is null exactly when the short form was used. The century for the two-digit
 * year comes from the injected internationalization configuration rather than from the parse, so
 * changing CalendarTwoDigitYearMax shifts every parsed year. The AutoMapper overloads forward to
 * the two public Convert methods.
 */
using System;
using System.Globalization;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.ModelRepository.Contract;
using AutoMapper;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class Ep2ExpirationDateConverter : ITypeConverter<string, ExpirationDate>,
                                              ITypeConverter<ExpirationDate, string>
    {
        private readonly IInternationalizationConfiguration internationalizationConfiguration;

        public Ep2ExpirationDateConverter(IInternationalizationConfiguration internationalizationConfiguration)
        {
            this.internationalizationConfiguration = internationalizationConfiguration;
        }

        public ExpirationDate Convert(string ep2ExpiryDateString)
        {
            if (string.IsNullOrEmpty(ep2ExpiryDateString))
            {
                return null;
            }

            DateTime dateTime;
            ExpirationDate result;

            // Only the length picks the format: four characters are read as year and month, and
            // any other non-empty length is tried as "yyMMdd", so a five- or seven-character value
            // throws a FormatException.
            if (ep2ExpiryDateString.Length == 4)
            {
                dateTime = DateTime.ParseExact(ep2ExpiryDateString, "yyMM", CultureInfo.InvariantCulture, DateTimeStyles.None);
                // ParseExact has already chosen a century from the invariant calendar; Year % 100
                // throws that away so GetFourDigitYear can apply the configured window instead.
                int fourDigitYear = GetFourDigitYear(internationalizationConfiguration.CalendarTwoDigitYearMax, (dateTime.Year % 100));
                result = new ExpirationDate { Day = null, Month = (short) dateTime.Month, Year = (short) fourDigitYear };
            }
            else
            {
                dateTime = DateTime.ParseExact(ep2ExpiryDateString, "yyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None);
                int fourDigitYear = GetFourDigitYear(internationalizationConfiguration.CalendarTwoDigitYearMax, (dateTime.Year % 100));
                result = new ExpirationDate { Day = (short)dateTime.Day, Month = (short)dateTime.Month, Year = (short)fourDigitYear };
            }

            return result;
        }

        public string Convert(ExpirationDate expirationDate)
        {
            if (expirationDate == null)
            {
                return null;
            }

            DateTime datetime;
            string resultString;

            if (expirationDate.Day != null)
            {
                // Building a DateTime checks the parts, so month 13 or day 31 in a 30-day month
                // throws ArgumentOutOfRangeException instead of producing a string.
                datetime = new DateTime(expirationDate.Year, expirationDate.Month, (int) expirationDate.Day);
                resultString = datetime.ToString(@"yyMMdd");
            }
            else
            {
                datetime = new DateTime(expirationDate.Year, expirationDate.Month, 1);
                // Day 1 only makes the DateTime valid; the "yyMM" format leaves it out and writes
                // the year as its last two digits.
                resultString = datetime.ToString(@"yyMM");
            }

            return resultString;
        }

        #region Automapper

        public ExpirationDate Convert(string source, ExpirationDate destination, ResolutionContext context)
        {
            return Convert(source);
        }

        public string Convert(ExpirationDate source, string destination, ResolutionContext context)
        {
            return Convert(source);
        }

        #endregion

        private int GetFourDigitYear(int calendarTwoDigitYearMax, int twoDigitYear)
        {
            // Places the two-digit year in the hundred years ending at the configured maximum:
            // with 2049, 30 gives 2049 - 49 + 30 = 2030, which is kept, while 50 gives 2050, above
            // the maximum, so it becomes 1950.
            int congruentYear = (calendarTwoDigitYearMax - (calendarTwoDigitYearMax % 100) + twoDigitYear);
            if (congruentYear > calendarTwoDigitYearMax)
            {
                congruentYear -= 100;
            }

            return congruentYear;
        }
    }
}
#pragma warning restore 1591
