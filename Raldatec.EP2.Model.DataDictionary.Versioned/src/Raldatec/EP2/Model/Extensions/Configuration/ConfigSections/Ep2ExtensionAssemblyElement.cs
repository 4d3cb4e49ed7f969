/*
 * Maps one ExtensionAssembly entry's three attributes onto typed properties. AssemblyName and
 * XmlNamespace must be present, while AdditionalXmlNamespaces holds an optional
 * semicolon-separated list that the loader splits.
 */
using System.Configuration;

namespace Raldatec.EP2.Model.Extensions.Configuration.ConfigSections
{
    public class Ep2ExtensionAssemblyElement : ConfigurationElement
    {
        /// <summary>
        /// Passed to Assembly.Load, so this is an assembly name rather than a file path.
        /// </summary>
        [ConfigurationProperty("AssemblyName", IsRequired = true)]
        public string AssemblyName
        {
            get { return this["AssemblyName"] as string; }
            set { this["AssemblyName"] = value; }
        }

        [ConfigurationProperty("XmlNamespace", IsRequired = true, IsKey = true)]
        public string XmlNamespace
        {
            get { return this["XmlNamespace"] as string; }
            set { this["XmlNamespace"] = value; }
        }

        [ConfigurationProperty("AdditionalXmlNamespaces", IsRequired = false, IsKey = true)]
        public string AdditionalXmlNamespaces
        {
            get { return this["AdditionalXmlNamespaces"] as string; }
            set { this["AdditionalXmlNamespaces"] = value; }
        }
    }
}
