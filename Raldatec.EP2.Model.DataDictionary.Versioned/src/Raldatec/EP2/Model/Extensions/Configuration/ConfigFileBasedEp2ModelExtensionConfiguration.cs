/*
 * Reads the Ep2ExtensionsConfiguration section of the application configuration file and builds
 * two lookup tables from it. The first maps each extension's main XML namespace to the assembly
 * loaded by its configured name. The second maps each extra XML namespace listed for that
 * extension back to the main namespace. LoadFromConfig builds a new instance on every call and
 * caches nothing.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using Raldatec.EP2.Model.Extensions.Configuration.ConfigSections;

namespace Raldatec.EP2.Model.Extensions.Configuration
{
    public class ConfigFileBasedEp2ModelExtensionConfiguration : IEp2ModelExtensionConfiguration
    {
        public Dictionary<string, Assembly> ExtensionAssemblies { get; set; }
        public Dictionary<string, string> AdditionalXmlNamespaces { get; set; }

        public static ConfigFileBasedEp2ModelExtensionConfiguration LoadFromConfig()
        {
            Ep2ExtensionsConfigurationSection ep2ExtensionsConfiguration = ConfigurationManager.GetSection("Ep2ExtensionsConfiguration") as Ep2ExtensionsConfigurationSection;

            if (ep2ExtensionsConfiguration == null)
            {
                throw new ConfigurationErrorsException("Ep2ExtensionsConfiguration does not exist in the current configuration file.");
            }

            var extensionAssemblies = new Dictionary<string, Assembly>();
            var additionalXmlNamespaces = new Dictionary<string, string>();
            foreach (Ep2ExtensionAssemblyElement extensionAssemblyElem in ep2ExtensionsConfiguration.ExtensionAssemblies)
            {
                // Dictionary.Add throws if two entries share an XmlNamespace, and Assembly.Load
                // throws if the name cannot be resolved, so one bad entry stops the whole load.
                extensionAssemblies.Add(extensionAssemblyElem.XmlNamespace, Assembly.Load(extensionAssemblyElem.AssemblyName));
                // The list is split on semicolons, so "urn:b;urn:c;" yields "urn:b", "urn:c" and a
                // trailing empty string, which the check below drops.
                foreach (string additionalXmlNamespace in extensionAssemblyElem.AdditionalXmlNamespaces.Split(new char[] { ';' }))
                {
                    if (!String.IsNullOrEmpty(additionalXmlNamespace))
                    {
                        // The extra namespace becomes the key, so listing the same extra namespace
                        // under two extensions makes Add throw.
                        additionalXmlNamespaces.Add(additionalXmlNamespace, extensionAssemblyElem.XmlNamespace);
                    }
                }
            }

            ConfigFileBasedEp2ModelExtensionConfiguration result = new ConfigFileBasedEp2ModelExtensionConfiguration()
                                                                       {
                                                                           ExtensionAssemblies = extensionAssemblies,
                                                                           AdditionalXmlNamespaces = additionalXmlNamespaces
                                                                       };
            return result;
        }
    }
}
