/*
 * Records which EP2 versions the main model assembly supports and wires extension assemblies into
 * the model. Initialize runs in two guarded stages. First, the built-in Ep2Interface registrations
 * happen once per process under a static lock. Then each instance loads the supported versions,
 * creates and runs each extension's initializer, and registers the interfaces those initializers
 * add. Both stages use a check, lock and recheck of a flag, so repeated calls do nothing once a
 * stage has completed.
 */
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.ModelRepository.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Raldatec.EP2.Model.ModelRepository
{
    public class Ep2ModelVersionInfo : IEp2ModelVersionInfo
    {
        /// <summary>
        /// Per-instance flag guarding the loading stage of Initialize.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Static and shared by all instances, so the built-in interfaces are registered once for
        /// the process even when many instances are created.
        /// </summary>
        private static bool isProcessWideInitialized;
        private readonly object initializationLock = new object();
        private static readonly object processWideInitializationLock = new object();
        protected readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;
        protected readonly IEp2ModelLogger logger;
        protected readonly Assembly MainModelAssembly;
        /// <summary>
        /// Filled by InitializeExternalAssemblies and read by RegisterExtensionEp2Interfaces, which
        /// is why loading must run before registering.
        /// </summary>
        protected List<IInitializeEp2Extension> extensionInitializers = new List<IInitializeEp2Extension>();
        protected readonly List<string> SupportedEp2Versions = new List<string>();

        internal Ep2ModelVersionInfo(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider)
        {
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
            this.logger = logger;
            // The main model is the assembly that contains GenericMapper; LoadSupportedEp2Versions
            // scans its types.
            this.MainModelAssembly = Assembly.GetAssembly(typeof(DataDictionary.Versioned.Mapping.GenericMapper));
        }

        /// <summary>
        /// Initializes the version information, must be called before an actual instance is fully usable
        /// </summary>
        public virtual void Initialize()
        {
            if (!isProcessWideInitialized)
            {
                lock (processWideInitializationLock)
                {
                    if (!isProcessWideInitialized)
                    {
                        RegisterBuiltInEp2Interfaces();
                        isProcessWideInitialized = true;
                    }
                }
            }

            if (!isInitialized)
            {
                lock (initializationLock)
                {
                    if (!isInitialized)
                    {
                        // Extension initializers must exist before their interfaces can be
                        // registered. If any step throws, isInitialized stays false and the next
                        // call runs all three steps again.
                        LoadSupportedEp2Versions();
                        LoadExtensionAssemblies();
                        RegisterExtensionEp2Interfaces();

                        isInitialized = true;
                    }
                }
            }
        }

        public IReadOnlyList<string> GetSupportedEp2Versions()
        {
            // Returns the live list rather than a copy; it stays empty until Initialize has run.
            return SupportedEp2Versions;
        }

        private void LoadExtensionAssemblies()
        {
            var extensions = ep2ModelExtensionProvider.GetExtensionAssemblies();
            InitializeExternalAssemblies(extensions);
        }

        private void InitializeExternalAssemblies(Dictionary<string, Assembly> extensionAssemblies)
        {
            // A null dictionary is treated as no extensions.
            if (extensionAssemblies != null)
            {
                foreach (var extensionAssemblyKvp in extensionAssemblies)
                {
                    List<Type> implementors = extensionAssemblyKvp.Value.GetTypes()
                        .Where(t => typeof(IInitializeEp2Extension).IsAssignableFrom(t))
                        .ToList();
                    // An assembly without an implementing type is skipped quietly; more than one
                    // implementing type stops loading with NotSupportedException.
                    if (implementors.Count > 0)
                    {
                        if (implementors.Count > 1)
                        {
                            throw new NotSupportedException(
                                "Extension " + extensionAssemblyKvp.Key + ": An extension assembly can only implement one instance of the '"
                                + typeof(IInitializeEp2Extension).FullName + "' interface");
                        }

                        // Creating by type name needs a public parameterless constructor. A null
                        // result is turned into a NotSupportedException naming the extension key.
                        IInitializeEp2Extension extensionInitializer =
                            extensionAssemblyKvp.Value.CreateInstance(implementors[0].FullName) as IInitializeEp2Extension;

                        if (extensionInitializer == null)
                        {
                            throw new NotSupportedException(
                                "Extension " + extensionAssemblyKvp.Key + ": Could not create instance of '"
                                + typeof(IInitializeEp2Extension).FullName + "'.");
                        }

                        // Each initializer runs as soon as it is created, before the next assembly
                        // is scanned, and is kept so its interfaces can be registered afterwards.
                        extensionInitializer.Initialize();

                        this.extensionInitializers.Add(extensionInitializer);
                    }
                }
            }
        }

        private void RegisterBuiltInEp2Interfaces()
        {
            // These calls use Register rather than the not-yet-registered variant, and the static
            // flag keeps them to one run per process.
            Ep2Interface.Register(Ep2Interface.Coi);
            Ep2Interface.Register(Ep2Interface.SiInit);
            Ep2Interface.Register(Ep2Interface.Fe);
            Ep2Interface.Register(Ep2Interface.MiSubm);
            Ep2Interface.Register(Ep2Interface.MiRec);
            Ep2Interface.Register(Ep2Interface.SiConfig);
        }

        private void RegisterExtensionEp2Interfaces()
        {
            foreach (IInitializeEp2Extension extensionInitializer in this.extensionInitializers)
            {
                // An initializer may return null, which adds nothing.
                List<Ep2Interface> ep2Interfaces = extensionInitializer.GetAdditionaEp2Interfaces();
                if (ep2Interfaces != null)
                {
                    foreach (Ep2Interface ep2Interface in ep2Interfaces)
                    {
                        Ep2Interface.RegisterIfNotYetRegistered(ep2Interface);
                    }
                }
            }
        }

        private void LoadSupportedEp2Versions()
        {
            // Each type in the main model assembly that implements IFeSerializerServerSide adds
            // one version string. For example, a serializer in namespace "X._1234.Fe" adds "1234".
            // Two serializers under the same version give two equal entries. A serializer whose
            // namespace has no such segment makes GetEp2Version throw, which aborts
            // initialization.
            var serializationMap = 
                MainModelAssembly.GetTypes().Where(t => t.GetInterfaces().Contains(typeof(IFeSerializerServerSide)));
            foreach (var serialzerType in serializationMap)
            {
                var version = serialzerType.GetEp2Version();
                SupportedEp2Versions.Add(version);
            }
        }
    }
}
