/*
 * Reads the DeviationConfiguration section and exposes its Deviations value through
 * IDeviationConfiguration. A missing section stops loading with a ConfigurationErrorsException.
 */
using Raldatec.EP2.Model.Common;
using System.Configuration;
using Raldatec.EP2.Model.ModelRepository.Configuration.ConfigSections;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Model.ModelRepository.Configuration
{
    public class ConfigFileBasedDeviationConfiguration : IDeviationConfiguration
    {
        public Deviations Deviations { get; set; }

        public static ConfigFileBasedDeviationConfiguration LoadFromConfig()
        {
            DeviationConfigurationSection deviationConfigurationSection = ConfigurationManager.GetSection("DeviationConfiguration") as DeviationConfigurationSection;
            if (deviationConfigurationSection == null)
            {
                throw new ConfigurationErrorsException("DevitationConfiguration does not exist in the current configuration file.");
            }

            ConfigFileBasedDeviationConfiguration result = new ConfigFileBasedDeviationConfiguration()
                                                               {
                                                                    Deviations = deviationConfigurationSection.Deviations
                                                               };
            return result;
        }
    }
}
