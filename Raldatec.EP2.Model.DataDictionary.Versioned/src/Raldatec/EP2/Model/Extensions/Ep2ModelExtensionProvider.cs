/*
 * Turns the configured extension assemblies into one frontend mapper per main XML namespace, all
 * at construction, and then answers lookups by namespace. For each assembly the constructor finds
 * the single type implementing IEp2ModelExtensionFrontendMapper and creates it. It logs start,
 * mapper and finish for each assembly, then freezes the mappers in a read-only dictionary. Lookups
 * try the namespace directly first, then go through the additional-namespace table to a main
 * namespace. The configured assembly dictionary is kept as given and handed out unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using Raldatec.EP2.Model.Extensions.Configuration;
using Raldatec.EP2.Model.Extensions.Logging;

namespace Raldatec.EP2.Model.Extensions
{
    public class Ep2ModelExtensionProvider : IEp2ModelExtensionProvider
    {
        private readonly Dictionary<string, Assembly> assemblies;
        private readonly Dictionary<string, string> additionalXmlNamespaces;
        private readonly ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper> readOnlyFrontendMappers;
        private readonly IEp2ModelExtensionLogger logger;

        public Ep2ModelExtensionProvider(IEp2ModelExtensionConfiguration extensionConfiguration, IEp2ModelExtensionLogger logger)
        {
            this.logger = logger;
            // These dictionaries are the configuration object's own instances, not copies, so
            // later changes to them are seen here.
            this.assemblies = extensionConfiguration.ExtensionAssemblies;
            this.additionalXmlNamespaces = extensionConfiguration.AdditionalXmlNamespaces;

            Dictionary<string, IEp2ModelExtensionFrontendMapper> frontendMappers = new Dictionary<string, IEp2ModelExtensionFrontendMapper>();
            foreach (var ep2ExtensionAssembly in this.assemblies)
            {
                this.logger.StartingLoadingEp2ExtensionAssembly(ep2ExtensionAssembly.Key, ep2ExtensionAssembly.Value.FullName);
                // GetImplementor throws unless exactly one implementing type exists, so a single
                // unsuitable assembly makes the whole constructor fail.
                var frontendMapperInstance = this.GetImplementor(ep2ExtensionAssembly.Value, typeof(IEp2ModelExtensionFrontendMapper));
                frontendMappers.Add(ep2ExtensionAssembly.Key, frontendMapperInstance as IEp2ModelExtensionFrontendMapper);
                this.logger.Ep2ExtensionFrontendMapperLoaded(ep2ExtensionAssembly.Key, frontendMapperInstance.GetType().FullName);
                this.logger.FinishedLoadingEp2ExtensionAssembly(ep2ExtensionAssembly.Key, ep2ExtensionAssembly.Value.FullName);
            }

            this.readOnlyFrontendMappers = new ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper>(frontendMappers);
        }

        public Dictionary<string, Assembly> GetExtensionAssemblies()
        {
            return this.assemblies;
        }

        /// <summary>
        /// Example: if the configuration maps "urn:b" to "urn:a" and "urn:a" has a mapper, a lookup
        /// of "urn:b" returns that mapper. A namespace found in neither table gives null.
        /// </summary>
        public IEp2ModelExtensionFrontendMapper GetFrontendMapper(string xmlNamespace)
        {
            if (this.readOnlyFrontendMappers.ContainsKey(xmlNamespace))
            {
                return this.readOnlyFrontendMappers[xmlNamespace];
            }
            else if (this.additionalXmlNamespaces.ContainsKey(xmlNamespace) && this.readOnlyFrontendMappers.ContainsKey(this.additionalXmlNamespaces[xmlNamespace]))
            {
                return this.readOnlyFrontendMappers[this.additionalXmlNamespaces[xmlNamespace]];
            }

            return null;
        }

        public ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper> GetFrontendMappers()
        {
            return this.readOnlyFrontendMappers;
        }

        protected object GetImplementor(Assembly assembly, Type @interface)
        {
            // GetInterfaces also lists interfaces inherited through base classes, so such types
            // count toward the required single match.
            var assemblyImplementors = assembly.GetTypes().Where(t => t.GetInterfaces().Contains(@interface)).ToList();
            if(assemblyImplementors.Count != 1)
            {
                throw new ArgumentOutOfRangeException($"Assembly {assembly.FullName} contains no, or more than one implementations of {@interface.FullName}");
            }

            // Creating the instance by type name alone needs a public parameterless constructor on
            // the implementing type.
            return assembly.CreateInstance(assemblyImplementors[0].FullName);
        }
    }
}
