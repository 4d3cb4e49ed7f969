/*
 * Reads the InternationalizationConfiguration section and copies its time zone and two-digit-year
 * limit into a plain object behind IInternationalizationConfiguration. Each call reads the section
 * again and builds a new object. A missing section throws ConfigurationErrorsException.
 */
using System;
using System.Configuration;
using Raldatec.EP2.Model.ModelRepository.Configuration.ConfigSections;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Model.ModelRepository.Configuration
{
    public class ConfigFileBasedInternationalizationConfiguration : IInternationalizationConfiguration
    {
        public TimeZoneInfo TimeZone { get; set; }
        public int CalendarTwoDigitYearMax { get; set; }

        public static ConfigFileBasedInternationalizationConfiguration LoadFromConfig()
        {
            InternationalizationConfigurationSection deviationConfigurationSection = ConfigurationManager.GetSection("InternationalizationConfiguration") as InternationalizationConfigurationSection;
            if (deviationConfigurationSection == null)
            {
                throw new ConfigurationErrorsException("InternationalizationConfiguration does not exist in the current configuration file.");
            }

            ConfigFileBasedInternationalizationConfiguration result = new ConfigFileBasedInternationalizationConfiguration()
                                                                        {
                                                                            TimeZone = deviationConfigurationSection.TimeZone,
                                                                            CalendarTwoDigitYearMax = deviationConfigurationSection.CalendarTwoDigitYearMax
                                                                        };
            return result;
        }
    }
}
