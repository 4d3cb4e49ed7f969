/*
 * Defines the Ep2ExtensionsConfiguration section, whose one required child is the collection of
 * extension assembly entries read by the extension configuration loader.
 */
using System.Configuration;

namespace Raldatec.EP2.Model.Extensions.Configuration.ConfigSections
{
    public class Ep2ExtensionsConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("ExtensionAssemblies", IsRequired = true)]
        public Ep2ExtensionAssemblyCollection ExtensionAssemblies
        {
            get { return this["ExtensionAssemblies"] as Ep2ExtensionAssemblyCollection; }
            set { this["ExtensionAssemblies"] = value; }
        }
    }
}
