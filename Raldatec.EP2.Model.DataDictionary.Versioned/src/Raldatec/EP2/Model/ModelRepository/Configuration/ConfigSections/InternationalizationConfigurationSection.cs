/*
 * Maps the InternationalizationConfiguration section: a required integer CalendarTwoDigitYearMax
 * and an optional time zone id. The id is exposed both as the raw string and as a resolved
 * TimeZoneInfo.
 */
using System;
using System.Configuration;

namespace Raldatec.EP2.Model.ModelRepository.Configuration.ConfigSections
{
    public class InternationalizationConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("TimeZone", IsRequired = false)]
        public string TimeZoneString
        {
            get { return this["TimeZone"] as string; }
            set { this["TimeZone"] = value; }
        }

        [ConfigurationProperty("CalendarTwoDigitYearMax", IsRequired = true)]
        public int CalendarTwoDigitYearMax
        {
            get { return ((int)this["CalendarTwoDigitYearMax"]); }
            set { this["CalendarTwoDigitYearMax"] = value; }
        }

        public TimeZoneInfo TimeZone
        {
            get
            {
                // A null or empty id means the local zone; any other id must name a system time
                // zone, or FindSystemTimeZoneById throws.
                if (!string.IsNullOrEmpty(TimeZoneString))
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneString);
                }

                return TimeZoneInfo.Local;
            }
            set
            {
                // Setting null stores an empty id, which reads back as the local zone rather than
                // null.
                string timeZoneString = string.Empty;
                if (value != null)
                {
                    timeZoneString = value.Id;
                }

                TimeZoneString = timeZoneString;
            }
        }
    }
}
