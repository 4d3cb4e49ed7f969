/*
 * Supplies the model repository with the machine's local time zone and the current culture's
 * two-digit-year limit, reading both again on every property access.
 */
using System;
using System.Globalization;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   public class InternationalizationConfiguration : IInternationalizationConfiguration
   {
      public TimeZoneInfo TimeZone
      {
         get
         {
            return TimeZoneInfo.Local;
         }
      }

      public int CalendarTwoDigitYearMax
      {
         get
         {
            return CultureInfo.CurrentCulture.Calendar.TwoDigitYearMax;
         }
      }
   }
}
