/*
 * Builds lookup tables, once per instance, by reflecting over the main model assembly and any
 * extension assemblies: request and response message types, per-version mappers and serializers,
 * extension serializers, and flattened data-element lists per container type. Initialize runs the
 * loading steps in a fixed order under a lock, because later steps index tables that earlier ones
 * fill. After that, most public and interface methods are plain dictionary lookups keyed by
 * version string, interface or type, and they throw on unknown keys. The two Create methods are
 * the exception: they scan the main assembly on each call and return a new serializer. Container
 * walks for data elements, encrypted elements and extension namespaces all recurse through nested
 * container properties and list element types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.ModelRepository.Helpers;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.ModelRepository
{
    /// <summary>
    /// Provides all definitions of EP2 as enabled in the Model Repository.
    /// </summary>
    public class Ep2ModelRepository : Ep2ModelVersionInfo,
                                      IEp2ModelRepositoryServerSide,
                                      IEp2ModelRepositoryClientSide,
                                      IEp2ModelRepositorySerializer
    {
        /// <summary>
        /// Handed to every GenericMapper constructor in InitializeModelMappers.
        /// </summary>
        private readonly IInternationalizationConfiguration internationalizationConfiguration;
        /// <summary>
        /// Only read by Deviations, which tolerates it being null.
        /// </summary>
        private readonly IDeviationConfiguration devitationConfiguration;
        private List<Tuple<string, XNamespace>> Namespaces;

        /// <summary>
        /// Set only after every loading step in Initialize has completed, and read both outside and
        /// inside the lock.
        /// </summary>
        private bool isInitialized;

        /// <summary>
        /// Keyed by (version, interface, message name). Each error notification message type is
        /// stored twice, once under SiInit and once under SiConfig.
        /// </summary>
        private readonly Dictionary<Tuple<string, Ep2Interface, string>, Ep2RequestMessageInfo> RequestMessageInfos =
            new Dictionary<Tuple<string, Ep2Interface, string>, Ep2RequestMessageInfo>();

        /// <summary>
        /// Filled only through RegisterRequestProcessorFactory, where a later registration for the
        /// same interface replaces the earlier one.
        /// </summary>
        private readonly Dictionary<Ep2Interface, IRequestProcessorFactory>
            RequestProcessorFactories = new Dictionary<Ep2Interface, IRequestProcessorFactory>();

        /// <summary>
        /// Keyed by the full type name, so two response types with the same full name in different
        /// assemblies make LoadResponseMessages throw on Add.
        /// </summary>
        private readonly Dictionary<string, Type> ResponseModels = new Dictionary<string, Type>();

        /// <summary>
        /// Maps (version, message name) to every interface whose request type with that name is
        /// marked as the first message of a session. One key can hold several interfaces, which
        /// GetInterfacesForMessage narrows down.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, List<Ep2Interface>> FirstMessageNameOfSession =
            new Dictionary<Tuple<string, string>, List<Ep2Interface>>();

        /// <summary>
        /// Holds each expanded container type's data elements. It also holds each extending type
        /// under its own key with only the elements that type declares. Because a key is present
        /// once expansion of that type has begun, the table also stops ExpandContainer from
        /// revisiting a type.
        /// </summary>
        private readonly Dictionary<Type, IReadOnlyCollection<Ep2DataElement>> ExpandedEp2Containers =
            new Dictionary<Type, IReadOnlyCollection<Ep2DataElement>>();

        /// <summary>
        /// Holds only request and response model types as keys, each with the encrypted elements
        /// collected from the model and the containers nested in it.
        /// </summary>
        private readonly Dictionary<Type, IReadOnlyCollection<Ep2DataElement>> EncryptedDataElementsPerModel =
            new Dictionary<Type, IReadOnlyCollection<Ep2DataElement>>();

        /// <summary>
        /// Keyed by the base container type. The list gets one frontend mapper for each extending
        /// type marked with SerializeAdditionalExtensionsAttribute.
        /// </summary>
        private readonly Dictionary<Type, IList<IEp2ModelExtensionFrontendMapper>>
            TypesRequiringAdditionalEp2ExtensionSerialization =
                new Dictionary<Type, IList<IEp2ModelExtensionFrontendMapper>>();

        /// <summary>
        /// One mapper per version string. LoadSerializersOfInterface and the Create methods index
        /// this table by version, so a serializer version without a mapper fails there.
        /// </summary>
        private readonly Dictionary<string, GenericMapper> ModelMappers = new Dictionary<string, GenericMapper>();


        /// <summary>
        /// Each serializer table below is keyed by version string and filled from the main assembly
        /// by LoadSerializersOfInterface. A second type for the same interface and version throws
        /// on Add.
        /// </summary>
        private readonly Dictionary<string, ICoiSerializerServerSide> CoiSerializersServerSide =
            new Dictionary<string, ICoiSerializerServerSide>();

        private readonly Dictionary<string, IMiRecDeserializerServerSide> MiRecDeserializersServerSide =
            new Dictionary<string, IMiRecDeserializerServerSide>();

        private readonly Dictionary<string, IMiSubmSerializerServerSide> MiSubmSerializersServerSide =
            new Dictionary<string, IMiSubmSerializerServerSide>();

        private readonly Dictionary<string, ISiInitSerializerServerSide> SiInitSerializersServerSide =
            new Dictionary<string, ISiInitSerializerServerSide>();

        private readonly Dictionary<string, IFeSerializerServerSide> FeSerializersServerSide =
            new Dictionary<string, IFeSerializerServerSide>();

        private readonly Dictionary<string, ISiConfigSerializerServerSide> SiConfigSerializersServerSide =
            new Dictionary<string, ISiConfigSerializerServerSide>();

        private readonly Dictionary<string, ICoiSerializerClientSide> CoiSerializersClientSide =
            new Dictionary<string, ICoiSerializerClientSide>();

        private readonly Dictionary<string, IMiRecSerializerClientSide> MiRecSerializersClientSide =
            new Dictionary<string, IMiRecSerializerClientSide>();

        private readonly Dictionary<string, IMiSubmDeserializerClientSide> MiSubmDeserializersClientSide =
            new Dictionary<string, IMiSubmDeserializerClientSide>();

        private readonly Dictionary<string, ISiInitSerializerClientSide> SiInitSerializersClientSide =
            new Dictionary<string, ISiInitSerializerClientSide>();

        private readonly Dictionary<string, IFeSerializerClientSide> FeSerializersClientSide =
            new Dictionary<string, IFeSerializerClientSide>();

        private readonly Dictionary<string, ISiConfigSerializerClientSide> SiConfigSerializersClientSide =
            new Dictionary<string, ISiConfigSerializerClientSide>();

        private readonly Dictionary<string, IErrorNotificationSerializer> ErrorNotificationSerializers =
            new Dictionary<string, IErrorNotificationSerializer>();

        /// <summary>
        /// Two-level table: interface first, then version, filled from the extension assemblies
        /// only.
        /// </summary>
        private readonly Dictionary<Ep2Interface, Dictionary<string, IEp2ExtensionSerializer>> ExtensionSerializers =
            new Dictionary<Ep2Interface, Dictionary<string, IEp2ExtensionSerializer>>();
        /// <summary>
        /// Guards the one-time load in Initialize.
        /// </summary>
        private readonly object initializationLock = new object();

        /// <summary>
        /// The logger and ep2ModelExtensionProvider used throughout the class are given to the base
        /// class, which this class does not declare itself.
        /// </summary>
        internal Ep2ModelRepository(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration, IDeviationConfiguration devitationConfiguration)
            : base(logger, ep2ModelExtensionProvider)
        {
            this.internationalizationConfiguration = internationalizationConfiguration;
            this.devitationConfiguration = devitationConfiguration;
        }

        public Deviations Deviations
        {
            // Yields Deviations.None both when no configuration was supplied and when the
            // configuration returns null.
            get { return devitationConfiguration?.Deviations ?? Deviations.None; }
        }

        /// <summary>
        /// Initializes the Model Repository.
        /// </summary>
        public override void Initialize()
        {
            // The base step runs on every call, outside the lock and before the guard, even after
            // this instance has finished loading.
            base.Initialize();
            
            // The outer test skips the lock once loading is done. The inner test stops a thread
            // that waited on the lock from loading a second time, which would throw on the
            // duplicate Add calls.
            if (!isInitialized)
            {
                lock (initializationLock)
                {
                    if (!isInitialized)
                    {
                        // The order matters. Request and response tables must exist before
                        // ExpandContainers walks them. Mappers must precede LoadSerializers, whose
                        // constructors receive ModelMappers[version]. Expansion must precede
                        // validation. External request processors come last, so initializers see
                        // the loaded tables.
                        LoadRequestMessages();
                        LoadResponseMessages();
                        InitializeModelMappers();
                        LoadSerializers();
                        LoadExternalSerializers();
                        ExpandContainers();
                        ValidateExpandedContainers();
                        RegisterExternalRequestProcessors();

                        // Only reached when no step threw.
                        isInitialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns all data elements referenced in the EP2 Container Model.
        /// </summary>
        /// <param name="messageType">The type of the message for which the data elements should be provided.</param>
        /// <returns>All data elements referenced in the EP2 Container Model.</returns>
        public IReadOnlyCollection<Ep2DataElement> GetDataElements(Type messageType)
        {
            // Throws KeyNotFoundException for a type that expansion never reached. Reached types
            // are message models, containers nested in them, and extending types found in
            // extension assemblies.
            return ExpandedEp2Containers[messageType];
        }

        /// <summary>
        /// Returns all encrypted data elements referenced in the EP2 Container Model.
        /// The encrypted data elements are automatically deserialized into EP2 EncryptedDataElements.
        /// </summary>
        /// <param name="messageType">The type of the message for which the encrypted data elements should be provided.</param>
        /// <returns>All encrypted data elements referenced in the EP2 Container Model.</returns>
        public IReadOnlyCollection<Ep2DataElement> GetEncryptedDataElements(Type messageType)
        {
            // Only request and response model types are keys here; a nested container type throws
            // KeyNotFoundException.
            return EncryptedDataElementsPerModel[messageType];
        }

        public IList<EncryptedDataElementExpanded> GetDataElementsForDecryption(Type model, XDocument xml, IKeyInfoProvider keyInfoProvider)
        {
            // Passes this repository along so the helper can query it while collecting encrypted
            // elements from the XML.
            return EncryptionItemSerializationHelper.GetDataElementsForDecryption(model, xml, keyInfoProvider, this);
        }

        public void SerializeEncryptedDataElements(SerializationResponse response)
        {
            // Delegates to the helper together with this repository's logger.
            EncryptionItemSerializationHelper.SerializeEncryptedDataElements(response, logger);
        }

        /// <summary>
        /// Server and client methods share names, so each is an explicit interface implementation,
        /// chosen by the interface the caller holds. All of these getters are lookups by version
        /// and throw KeyNotFoundException for an unknown version.
        /// </summary>
        ICoiSerializerServerSide IEp2ModelRepositoryServerSide.GetCoiSerializer(string ep2Version)
        {
            return CoiSerializersServerSide[ep2Version];
        }

        ICoiSerializerClientSide IEp2ModelRepositoryClientSide.GetCoiSerializer(string ep2Version)
        {
            return CoiSerializersClientSide[ep2Version];
        }

        IMiRecDeserializerServerSide IEp2ModelRepositoryServerSide.GetMiRecDeserializer(string ep2Version)
        {
            return MiRecDeserializersServerSide[ep2Version];
        }

        /// <summary>
        /// Unlike the getters, this scans every type of the main assembly on each call and
        /// constructs a fresh serializer. It takes the first type implementing the interface whose
        /// version matches, and calls its (repository, logger, mapper) constructor. If no type
        /// matches, it throws KeyNotFoundException. If the version has no mapper, the ModelMappers
        /// indexer throws first.
        /// </summary>
        IMiRecSerializerServerSide IEp2ModelRepositoryServerSide.CreateMiRecSerializer(string ep2Version)
        {
            Type matchedType = MainModelAssembly.GetTypes()
                                                .Where(t => t.GetInterfaces()
                                                             .Contains(typeof (IMiRecSerializerServerSide)))
                                                .FirstOrDefault(s => s.GetEp2Version() == ep2Version);

            if (matchedType != null)
            {
                return (IMiRecSerializerServerSide) Activator.CreateInstance(matchedType, this, logger, ModelMappers[ep2Version]);
            }

            throw new KeyNotFoundException(string.Format("No serializer for version {0} defined!", ep2Version));
        }

        IMiRecSerializerClientSide IEp2ModelRepositoryClientSide.GetMiRecSerializer(string ep2Version)
        {
            return MiRecSerializersClientSide[ep2Version];
        }

        IMiSubmSerializerServerSide IEp2ModelRepositoryServerSide.GetMiSubmSerializer(string ep2Version)
        {
            return MiSubmSerializersServerSide[ep2Version];
        }

        IMiSubmDeserializerClientSide IEp2ModelRepositoryClientSide.GetMiSubmDeserializer(string ep2Version)
        {
            return MiSubmDeserializersClientSide[ep2Version];
        }

        /// <summary>
        /// Same scan-and-construct pattern as CreateMiRecSerializer, here for the client-side
        /// submission serializer, so each call returns a new instance.
        /// </summary>
        IMiSubmSerializerClientSide IEp2ModelRepositoryClientSide.CreateMiSubmSerializer(string ep2Version)
        {
            Type matchedType = MainModelAssembly.GetTypes()
                                                .Where(t => t.GetInterfaces()
                                                             .Contains(typeof (IMiSubmSerializerClientSide)))
                                                .FirstOrDefault(s => s.GetEp2Version() == ep2Version);

            if (matchedType != null)
            {
                return (IMiSubmSerializerClientSide) Activator.CreateInstance(matchedType, this, logger, ModelMappers[ep2Version]);
            }

            throw new KeyNotFoundException(string.Format("No serializer for version {0} defined!", ep2Version));
        }

        ISiInitSerializerServerSide IEp2ModelRepositoryServerSide.GetSiInitSerializer(string ep2Version)
        {
            return SiInitSerializersServerSide[ep2Version];
        }

        ISiInitSerializerClientSide IEp2ModelRepositoryClientSide.GetSiInitSerializer(string ep2Version)
        {
            return SiInitSerializersClientSide[ep2Version];
        }

        IFeSerializerServerSide IEp2ModelRepositoryServerSide.GetFeSerializer(string ep2Version)
        {
            return FeSerializersServerSide[ep2Version];
        }

        IFeSerializerClientSide IEp2ModelRepositoryClientSide.GetFeSerializer(string ep2Version)
        {
            return FeSerializersClientSide[ep2Version];
        }


        ISiConfigSerializerServerSide IEp2ModelRepositoryServerSide.GetSiConfigSerializer(string ep2Version)
        {
            return SiConfigSerializersServerSide[ep2Version];
        }

        ISiConfigSerializerClientSide IEp2ModelRepositoryClientSide.GetSiConfigSerializer(string ep2Version)
        {
            return SiConfigSerializersClientSide[ep2Version];
        }

        /// <summary>
        /// The only serializer getter exposed publicly rather than through one of the side-specific
        /// interfaces. It throws KeyNotFoundException for an unknown version.
        /// </summary>
        public IErrorNotificationSerializer GetErrorNotificationSerializer(string ep2Version)
        {
            return ErrorNotificationSerializers[ep2Version];
        }

	    /// <summary>
	    /// Picks the interfaces that can open a session with this message. Without additional
	    /// namespaces, it returns all candidates sorted by Id. With additional namespaces, it keeps
	    /// the candidates that share the most namespaces with the request, ties included. For
	    /// example, A(Id 1, {x}), B(Id 2, {x,y}) and C(Id 3, {x,y}) with request {x,y} give A then
	    /// 1 match, B then 2 (replacing A) and C then 2, so the result is [B, C].
	    /// </summary>
	    public List<Ep2Interface> GetInterfacesForMessage(string ep2Version, string messageName, List<string> additionalNamespaces = null)
	    {
		    Tuple<string, string> key = new Tuple<string, string>(ep2Version, messageName);

		    if (!FirstMessageNameOfSession.ContainsKey(key))
		    {
				// An unknown version and message-name pair is reported as an EP2 protocol error
				// rather than a KeyNotFoundException.
				throw new Ep2ErrorException(ErrorCode.UnknownMessageReceived, string.Format("Unknown ep2Version:messageName {0}:{1}", ep2Version, messageName));
		    }

		    // The result is a new list, so callers changing it do not alter the stored table.
		    var foundInterfaces = FirstMessageNameOfSession[key]
										.OrderBy(i => i.Id)
										.ToList();

		    if (additionalNamespaces != null && additionalNamespaces.Any())
		    {
			    var filteredFoundInterfaces = new List<Ep2Interface>();
			    int matchCount = 0;
				foreach (var foundInterface in foundInterfaces)
				{
					// Intersect counts distinct values, so a namespace listed twice in the request
					// counts once. A candidate with fewer matches than the current best falls
					// through every branch and is dropped.
					int matches = additionalNamespaces.Intersect(foundInterface.AdditionalNamespaces).Count();
					if (matches == 0)
						continue;

					if (matches == matchCount)
					{
						filteredFoundInterfaces.Add(foundInterface);
						continue;
					}

					if (matches > matchCount)
					{
						filteredFoundInterfaces.Clear();
						filteredFoundInterfaces.Add(foundInterface);
						matchCount = matches;
					}
				}

			    // When no candidate shares any namespace with the request, the namespace filter is
			    // ignored and every candidate is returned.
			    if (!filteredFoundInterfaces.Any())
				    return foundInterfaces;
			    
				return filteredFoundInterfaces;
		    }
			
			return foundInterfaces;
	    }

        /// <summary>
        /// A container with no marked extension gets a new empty list on each call.
        /// </summary>
        public IReadOnlyCollection<IEp2ModelExtensionFrontendMapper> GetEp2ExtensionFrontendMappersForAdditionalSerialization(Type ep2ContainerType)
        {
            if (!TypesRequiringAdditionalEp2ExtensionSerialization.ContainsKey(ep2ContainerType))
            {
                IReadOnlyCollection<IEp2ModelExtensionFrontendMapper>
                    emptyList = new List<
                        IEp2ModelExtensionFrontendMapper>();
                return emptyList;
            }

            // Returns the stored List itself, typed as read-only. List implements
            // IReadOnlyCollection, so the cast does not yield null.
            return TypesRequiringAdditionalEp2ExtensionSerialization[ep2ContainerType] as IReadOnlyCollection<IEp2ModelExtensionFrontendMapper>;
        }

        /// <summary>
        /// The version is checked first. An unsupported version yields an UnknownProtocolVersion
        /// error, while a supported version with an unknown interface or message name throws
        /// KeyNotFoundException from the indexer.
        /// </summary>
        public Ep2RequestMessageInfo GetRequestMessageInfo(string version, Ep2Interface ep2Interface, string messageName)
        {
            if (SupportedEp2Versions.Contains(version))
            {
                return RequestMessageInfos[new Tuple<string, Ep2Interface, string>(version, ep2Interface, messageName)];
            }

            throw new Ep2ErrorException(ErrorCode.UnknownProtocolVersion);
        }

        public List<Tuple<string, XNamespace>> GetAdditionalXmlNamespacesForMessage(Type messageType)
        {
            // The result is computed for the requested message type on every call.
            var namespaces = new List<Tuple<string, XNamespace>>();
            // The walk reads GetDataElements for each container, so messageType must be a type
            // that expansion reached, or KeyNotFoundException is thrown.
            SetAdditionalXmlNamespacesForContainer(messageType, ref namespaces);
            return namespaces;
        }

        public IEp2ExtensionSerializer
            GetExtensionSerializer(Ep2Interface ep2Interface, string ep2Version)
        {
            // Either level throws KeyNotFoundException when the interface or the version has no
            // extension serializer.
            return ExtensionSerializers[ep2Interface][ep2Version];
        }

        /// <summary>
        /// Replaces an existing factory for the interface or adds a new one, so the last
        /// registration wins.
        /// </summary>
        public void RegisterRequestProcessorFactory(Ep2Interface ep2Interface, IRequestProcessorFactory requestProcessorFactory)
        {
            if (RequestProcessorFactories.ContainsKey(ep2Interface))
            {
                RequestProcessorFactories[ep2Interface] = requestProcessorFactory;
            }
            else
            {
                RequestProcessorFactories.Add(ep2Interface, requestProcessorFactory);
            }
        }

        public IRequestProcessorFactory GetRequestProcessorFactory(Ep2Interface ep2Interface)
        {
            // Throws KeyNotFoundException when nothing was registered for the interface.
            return RequestProcessorFactories[ep2Interface];
        }

        /// <summary>
        /// These internal accessors wrap the live dictionaries instead of copying them. Later
        /// changes stay visible, and mutable values such as the interface lists can still be
        /// altered.
        /// </summary>
        internal ReadOnlyDictionary<Tuple<string, Ep2Interface, string>, Ep2RequestMessageInfo> GetRequestMessageInfos()
        {
            return new ReadOnlyDictionary<Tuple<string, Ep2Interface, string>, Ep2RequestMessageInfo>(RequestMessageInfos);
        }

        internal ReadOnlyDictionary<string, Type> GetResponseModels()
        {
            return new ReadOnlyDictionary<string, Type>(ResponseModels);
        }

        internal ReadOnlyDictionary<Tuple<string, string>, List<Ep2Interface>> GetFirstMessageNameOfSession()
        {
            return new ReadOnlyDictionary<Tuple<string, string>, List<Ep2Interface>>(FirstMessageNameOfSession);
        }

        internal ReadOnlyDictionary<Type, IReadOnlyCollection<Ep2DataElement>> GetExpandedEp2Containers()
        {
            return new ReadOnlyDictionary<Type, IReadOnlyCollection<Ep2DataElement>>(ExpandedEp2Containers);
        }

        internal ReadOnlyDictionary<Type, IReadOnlyCollection<Ep2DataElement>> GetEncryptedDataElementsPerModel()
        {
            return new ReadOnlyDictionary<Type, IReadOnlyCollection<Ep2DataElement>>(EncryptedDataElementsPerModel);
        }

        /// <summary>
        /// Only the server-side serializer tables have such accessors.
        /// </summary>
        internal ReadOnlyDictionary<string, ICoiSerializerServerSide> GetCoiSerializers()
        {
            return new ReadOnlyDictionary<string, ICoiSerializerServerSide>(CoiSerializersServerSide);
        }

        internal ReadOnlyDictionary<string, IMiRecDeserializerServerSide> GetMiRecDeserializers()
        {
            return new ReadOnlyDictionary<string, IMiRecDeserializerServerSide>(MiRecDeserializersServerSide);
        }

        internal ReadOnlyDictionary<string, IMiSubmSerializerServerSide> GetMiSubmSerializers()
        {
            return new ReadOnlyDictionary<string, IMiSubmSerializerServerSide>(MiSubmSerializersServerSide);
        }

        internal ReadOnlyDictionary<string, ISiInitSerializerServerSide> GetSiInitSerializers()
        {
            return new ReadOnlyDictionary<string, ISiInitSerializerServerSide>(SiInitSerializersServerSide);
        }

        internal ReadOnlyDictionary<string, IFeSerializerServerSide> GetFeSerializers()
        {
            return new ReadOnlyDictionary<string, IFeSerializerServerSide>(FeSerializersServerSide);
        }

        internal ReadOnlyDictionary<string, ISiConfigSerializerServerSide> GetSiConfigSerializers()
        {
            return new ReadOnlyDictionary<string, ISiConfigSerializerServerSide>(SiConfigSerializersServerSide);
        }

        internal ReadOnlyDictionary<string, IErrorNotificationSerializer> GetErrorNotificationSerializers()
        {
            return new ReadOnlyDictionary<string, IErrorNotificationSerializer>(ErrorNotificationSerializers);
        }

        /// <summary>
        /// Splits the namespace on dots and compares each segment, ignoring case through ToUpper,
        /// with the names of all Ep2Interface values. No matching segment throws
        /// ArgumentOutOfRangeException, and two matching segments make SingleOrDefault throw
        /// InvalidOperationException. FromString receives the segment in its original casing.
        /// </summary>
        internal static Ep2Interface GetEp2InterfaceFromNamespace(string namespaceName)
        {
            string[] models = namespaceName.Split(new char[] {'.'});
            IEnumerable<string> ep2Interfaces = Ep2Interface.List()
                                                              .Select(s => s.Name.ToUpper());
            string ep2InterfaceName = models.SingleOrDefault(s => ep2Interfaces.Contains(s.ToUpper()));

            if (ep2InterfaceName != null)
            {
                return Ep2Interface.FromString(ep2InterfaceName);
            }

            throw new ArgumentOutOfRangeException(string.Format("Ep2Interface not found in namespace: {0}", namespaceName));
        }

        /// <summary>
        /// A message type must declare exactly one public instance property of its own. None throws
        /// ArgumentOutOfRangeException, and more than one makes SingleOrDefault throw
        /// InvalidOperationException.
        /// </summary>
        internal static string GetEp2MessageNameForRequestOrResponseMessage(Type type)
        {
            PropertyInfo property = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                                         .SingleOrDefault();

            if (property == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("No property found for type: {0}", type.FullName));
            }

            // The message name comes from the attribute on the property's type, not on the
            // property.
            var ep2XmlItemAttribute = property.PropertyType.GetCustomAttribute<Ep2XmlItemAttribute>();

            if (ep2XmlItemAttribute == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("Ep2XmlItemAttribute not found on: {0}", property.PropertyType.FullName));
            }

            return ep2XmlItemAttribute.Name;
        }

        /// <summary>
        /// Records problems instead of throwing. Keys are the type's full name or
        /// "TypeFullName.PropertyName", and the value is the reason, so ValidateExpandedContainers
        /// can report every problem at once.
        /// </summary>
        internal static void ValidateContainerType(Type containerType, ref Dictionary<string, string> invalidItems)
        {
            if (!typeof (Ep2Container).IsAssignableFrom(containerType))
            {
                invalidItems.Add(containerType.FullName,
                                    string.Format("Is not descendant of {0}",
                                                    typeof (Ep2Container).FullName));
            }

            containerType.GetXmlItemAttribute<Ep2XmlItemAttribute>();

            // Uses the same exclusions as ExpandContainer, so validation sees the property set
            // that expansion stored. Inherited properties are checked as well.
            foreach (PropertyInfo property in containerType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                             .Where(p => p.Name != "ParentContainer" &&
                                                                         p.Name != "Ep2Extensions"))
            {
                if (!CheckType(property.PropertyType))
                {
                    invalidItems.Add(string.Format("{0}.{1}", containerType.FullName, property.Name),
                                        "Invalid Property Type");
                }

                if (property.GetCustomAttributes(typeof (Ep2ConditionCodeAttribute)) == null)
                {
                    invalidItems.Add(string.Format("{0}.{1}", containerType.FullName, property.Name),
                                        "Missing Ep2ConditionCodeAttribute Annotation");
                }
            }
        }

        /// <summary>
        /// Gathers response model types from the main assembly and from every extension assembly. A
        /// null assembly collection from the provider means there are no extensions.
        /// </summary>
        private void LoadResponseMessages()
        {
            List<Type> responseMessages = GetTypesOfAssembltyWithAnnotationOfType(MainModelAssembly, typeof (Ep2ResponseMessageAttribute)).ToList();
            
            if(ep2ModelExtensionProvider.GetExtensionAssemblies() != null)
            {
                foreach (var extensionAssembly in ep2ModelExtensionProvider.GetExtensionAssemblies())
                {
                    responseMessages.AddRange(GetTypesOfAssembltyWithAnnotationOfType(extensionAssembly.Value, typeof(Ep2ResponseMessageAttribute)));
                }
            }

            foreach (Type type in responseMessages)
            {
                // A duplicate full type name throws ArgumentException and aborts Initialize.
                ResponseModels.Add(type.FullName, type);
            }
        }

        /// <summary>
        /// Registers every annotated request type under its version, interface and message name.
        /// The version comes from GetEp2Version, the name from the type's single declared property,
        /// and the interface from its namespace segments.
        /// </summary>
        private void LoadRequestMessages()
        {
            List<Type> requestMessageTypes = GetTypesOfAssembltyWithAnnotationOfType(MainModelAssembly, typeof (Ep2RequestMessageAttribute)).ToList();

            if (ep2ModelExtensionProvider.GetExtensionAssemblies() != null)
            {
                foreach (var extensionAssembly in ep2ModelExtensionProvider.GetExtensionAssemblies())
                {
                    requestMessageTypes.AddRange(GetTypesOfAssembltyWithAnnotationOfType(extensionAssembly.Value, typeof(Ep2RequestMessageAttribute)));
                }
            }

            foreach (Type requestMessageType in requestMessageTypes)
            {
                string messageVersion = requestMessageType.GetEp2Version();
                string messageName = GetEp2MessageNameForRequestOrResponseMessage(requestMessageType);

                // Error notification types are registered for both SiInit and SiConfig, and skip
                // the namespace lookup and the first-message table.
                if (IsErrorNotification(requestMessageType))
                {
                    RequestMessageInfos.Add(new Tuple<string, Ep2Interface, string>(messageVersion, Ep2Interface.SiInit, messageName),
                                            new Ep2RequestMessageInfo(requestMessageType, messageName, Ep2Interface.SiInit, messageVersion));
                    RequestMessageInfos.Add(new Tuple<string, Ep2Interface, string>(messageVersion, Ep2Interface.SiConfig, messageName),
                                            new Ep2RequestMessageInfo(requestMessageType, messageName, Ep2Interface.SiConfig, messageVersion));
                    continue;
                }
                
                var ep2Interface = GetEp2InterfaceFromNamespace(requestMessageType.Namespace);

                // A second request type with the same version, interface and name throws
                // ArgumentException here.
                RequestMessageInfos.Add(new Tuple<string, Ep2Interface, string>(messageVersion, ep2Interface, messageName),
                                        new Ep2RequestMessageInfo(requestMessageType, messageName, ep2Interface, messageVersion));

				// Only types whose attribute sets FirstMessageOfSession are entered into the
				// session-start table.
				if (!requestMessageType.GetCustomAttribute<Ep2RequestMessageAttribute>()
					.FirstMessageOfSession)
				{
					continue;
				}

                // The key omits the interface, so the same message name in two interfaces of one
                // version collects both interfaces under one key.
                var key = new Tuple<string, string>(messageVersion, messageName);

                if (!FirstMessageNameOfSession.ContainsKey(key))
                {
                    FirstMessageNameOfSession.Add(key,
                                                  new List<Ep2Interface>());
                }

                FirstMessageNameOfSession[key]
                    .Add(ep2Interface);
            }
        }

        /// <summary>
        /// Every table is filled from the main assembly only. Each serializer type needs a
        /// (repository, logger, GenericMapper) constructor, and one type implementing several of
        /// these interfaces is constructed separately for each table.
        /// </summary>
        private void LoadSerializers()
        {
            LoadSerializersOfInterface(MainModelAssembly, CoiSerializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, CoiSerializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, MiRecDeserializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, MiRecSerializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, MiSubmSerializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, MiSubmDeserializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, SiInitSerializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, SiInitSerializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, SiConfigSerializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, SiConfigSerializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, FeSerializersServerSide);
            LoadSerializersOfInterface(MainModelAssembly, FeSerializersClientSide);
            LoadSerializersOfInterface(MainModelAssembly, ErrorNotificationSerializers);
        }

        /// <summary>
        /// For each extension assembly, creates every non-interface type implementing
        /// IEp2ExtensionSerializer through its parameterless constructor and initializes it with
        /// this repository and the logger. These serializers are initialized before
        /// ExpandContainers runs, so the container tables are still empty at that moment.
        /// </summary>
        private void LoadExternalSerializers()
        {
            if (ep2ModelExtensionProvider.GetExtensionAssemblies() == null)
            {
                return;
            }

            foreach (var extensionAssembly in ep2ModelExtensionProvider.GetExtensionAssemblies())
            {
                List<Type> externalSerializerDirect = extensionAssembly.Value.GetTypes()
                                                                       .Where(t => t.GetInterfaces().Contains(typeof(IEp2ExtensionSerializer)))
                                                                       .ToList();

                List<Type> externalSerializer = new List<Type>();
                // Interfaces that derive from IEp2ExtensionSerializer also list it among their
                // interfaces, and Activator cannot instantiate them, so they are dropped.
                foreach (var directSerializer in externalSerializerDirect)
                {
                    if (!directSerializer.IsInterface)
                    {
                        externalSerializer.Add(directSerializer);
                    }
                }

                foreach (Type type in externalSerializer)
                {
                    var messageVersion = type.GetEp2Version();
                    var ep2Interface = GetEp2InterfaceFromNamespace(type.Namespace);

                    IEp2ExtensionSerializer extensionSerializer = (IEp2ExtensionSerializer)Activator.CreateInstance(type);
                    extensionSerializer.Initialize(this, logger);

                    // Serializers are grouped by the interface named in their namespace. A second
                    // serializer for the same interface and version throws on the inner Add.
                    if (ExtensionSerializers.ContainsKey(ep2Interface))
                    {
                        ExtensionSerializers[ep2Interface]
                            .Add(messageVersion, extensionSerializer);
                    }
                    else
                    {
                        Dictionary<string, IEp2ExtensionSerializer> versionedExtensionSerializer = new Dictionary<string, IEp2ExtensionSerializer>();
                        versionedExtensionSerializer.Add(messageVersion, extensionSerializer);
                        ExtensionSerializers.Add(ep2Interface, versionedExtensionSerializer);
                    }
                }
            }
        }

        /// <summary>
        /// Each request and response model is expanded before its encrypted elements are collected,
        /// because that collection reads the expanded table for the model and for the containers
        /// nested in it.
        /// </summary>
        private void ExpandContainers()
        {
            foreach (Ep2RequestMessageInfo requestMessageInfo in RequestMessageInfos.Values)
            {
                ExpandContainer(requestMessageInfo.Model);
                ExpandedEncryptedDataElementsForMessageType(requestMessageInfo.Model);
            }

            foreach (Type responseModel in ResponseModels.Values)
            {
                ExpandContainer(responseModel);
                ExpandedEncryptedDataElementsForMessageType(responseModel);
            }
        }

        /// <summary>
        /// Flattens one container type and, recursively, the containers its properties refer to.
        /// Extending types from extension assemblies append their own declared properties.
        /// </summary>
        private void ExpandContainer(Type containerType)
        {
            if (ExpandedEp2Containers.ContainsKey(containerType))
            {
                return;
            }

            // Includes inherited public instance properties but leaves out ParentContainer and
            // Ep2Extensions.
            List<Ep2DataElement> dataElements = containerType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                                             .Where(p => p.Name != "ParentContainer" &&
                                                                         p.Name != "Ep2Extensions")
                                                             .Select(property => new Ep2DataElement
                                                                                 {
                                                                                     Property = property,
                                                                                     XmlItem = property.GetCustomAttribute(typeof (Ep2XmlItemAttribute), true) as Ep2XmlItemAttribute,
                                                                                     Conditions =
                                                                                             property.GetCustomAttributes(typeof (Ep2ConditionCodeAttribute))
                                                                                                     .Cast<Ep2ConditionCodeAttribute>()
                                                                                                     .ToList(),
                                                                                     EncryptionInfo = property.GetCustomAttribute(typeof (Ep2EncryptedDataElementAttribute),
                                                                                                                                  true) as Ep2EncryptedDataElementAttribute,
                                                                                     IsExtension = false
                                                                                 })
                                                             .ToList();

            // Extending types are subclasses at any depth. For example, container C with P1 and P2
            // and extension X : C declaring E1 end as C → [P1, P2, E1] and X → [E1].
            IList<Type> extendingTypes = GetAllExtendingTypes(containerType);
            foreach (Type extendingType in extendingTypes)
            {
                List<Ep2DataElement> extensionDataElements = GetExtensionDataElements(extendingType);

                dataElements.AddRange(extensionDataElements);

                ExpandedEp2Containers.Add(extendingType, extensionDataElements);

                // For a marked extending type, the provider must supply a frontend mapper for the
                // namespace of the type's XML item, otherwise ArgumentOutOfRangeException aborts
                // Initialize. The mapper is stored under the base container type.
                if (extendingType.GetCustomAttribute(typeof (SerializeAdditionalExtensionsAttribute)) is SerializeAdditionalExtensionsAttribute)
                {
                    Ep2XmlItemAttribute xmlItem = extendingType.GetXmlItemAttribute<Ep2XmlItemAttribute>();
                    if(!TypesRequiringAdditionalEp2ExtensionSerialization.ContainsKey(containerType))
                    {
                        TypesRequiringAdditionalEp2ExtensionSerialization.Add(containerType, new List<IEp2ModelExtensionFrontendMapper>());
                    }

                    IList<IEp2ModelExtensionFrontendMapper> mapper =TypesRequiringAdditionalEp2ExtensionSerialization[containerType];
                    IEp2ModelExtensionFrontendMapper foundMapper = ep2ModelExtensionProvider.GetFrontendMapper(xmlItem.NamespaceString);

                    if (foundMapper == null)
                    {
                        throw new ArgumentOutOfRangeException(string.Format("Type {0} is annotated with {1} and namespace {2}, but no {3} found for this namespace.",
                                                                            extendingType.FullName,
                                                                            typeof(SerializeAdditionalExtensionsAttribute).FullName,
                                                                            xmlItem.NamespaceString,
                                                                            typeof(IEp2ModelExtensionFrontendMapper).FullName));
                    }

                    mapper.Add(foundMapper);
                }
            }

            // The container is stored before its children are walked, so a child that refers back
            // to it returns at the presence check instead of recursing without end.
            ExpandedEp2Containers.Add(containerType, dataElements);

            // Extension elements are part of dataElements, so containers referred to only from
            // extensions are expanded too. A list property is expanded through its element type.
            foreach (Ep2DataElement dataElement in dataElements)
            {
                if (dataElement.Property.PropertyType.IsEp2Container())
                {
                    if (dataElement.Property.PropertyType.IsIList<Ep2Container>())
                    {
                        ExpandContainer(dataElement.Property.PropertyType.GetListType());
                    }

                    if (typeof(Ep2Container).IsAssignableFrom(dataElement.Property.PropertyType))
                    {
                        ExpandContainer(dataElement.Property.PropertyType);
                    }
                }
            }
        }

        /// <summary>
        /// Validates every expanded type, including nested and extending types, and then throws one
        /// ValidationException that lists all collected problems.
        /// </summary>
        private void ValidateExpandedContainers()
        {
            var invalidItems = new Dictionary<string, string>();
            foreach (Type type in ExpandedEp2Containers.Keys)
            {
                ValidateContainerType(type, ref invalidItems);
            }

            if (invalidItems.Any())
            {
                // Each entry is a KeyValuePair rendered by its ToString as "[name, reason]", and
                // the entries are joined with no separator.
                throw new ValidationException(string.Format("The following properties in the ep2 Container Model are invalid: {0}",
                                                            string.Join("", invalidItems.Select(i => string.Join(";", i)))));
            }
        }

        /// <summary>
        /// Constructs one concrete GenericMapper subclass from the main assembly for each version,
        /// using its (logger, provider, internationalization configuration) constructor. A second
        /// mapper for the same version throws on Add.
        /// </summary>
        private void InitializeModelMappers()
        {
            IEnumerable<Type> types = MainModelAssembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(GenericMapper)) && !t.IsAbstract);
            foreach (Type type in types)
            {
                string messageVersion = type.GetEp2Version();

                var mapper = (GenericMapper)Activator.CreateInstance(type, new object[] { logger, ep2ModelExtensionProvider, internationalizationConfiguration });
                ModelMappers.Add(messageVersion, mapper);
            }
        }

        /// <summary>
        /// Runs last, so every extension initializer sees the loaded tables. Each one receives this
        /// repository for both arguments and may call RegisterRequestProcessorFactory.
        /// </summary>
        private void RegisterExternalRequestProcessors()
        {
            foreach (IInitializeEp2Extension initializer in extensionInitializers)
            {
                initializer.RegisterAdditionalRequestProcessors(this, this);
            }
        }

        /// <summary>
        /// T is a serializer interface. Every type listing T among its interfaces is constructed
        /// with (repository, logger, mapper for its version) and stored under its version. A
        /// version without a mapper, or a duplicate version, throws.
        /// </summary>
        private void LoadSerializersOfInterface<T>(Assembly mainModelAssembly, Dictionary<string, T> interfaceSerializers)
        {
            IEnumerable<Type> serializers = mainModelAssembly.GetTypes()
                .Where(t => t.GetInterfaces()
                            .Contains(typeof (T)));
            foreach (Type type in serializers)
            {
                var messageVersion = type.GetEp2Version();
                interfaceSerializers.Add(messageVersion, (T) Activator.CreateInstance(type, this, logger, ModelMappers[messageVersion]));
            }
        }

        /// <summary>
        /// Computed once per model type, each into its own list.
        /// </summary>
        private void ExpandedEncryptedDataElementsForMessageType(Type messageType)
        {
            if (EncryptedDataElementsPerModel.ContainsKey(messageType))
            {
                return;
            }

            var encryptedDataElements = new List<Ep2DataElement>();

            ExpandEncryptedDataElements(messageType, ref encryptedDataElements);

            EncryptedDataElementsPerModel.Add(messageType, encryptedDataElements);
        }

        private void ExpandEncryptedDataElements(Type containerType,
                                                 ref List<Ep2DataElement> encryptedDataElements)
        {
            // Starts the walk with an empty path set.
            ExpandEncryptedDataElements(containerType, ref encryptedDataElements, new HashSet<Type>());
        }

        /// <summary>
        /// Collects encrypted elements of this container and of every container nested beneath it.
        /// Types never expanded contribute nothing. The path set holds only the containers on the
        /// current route, so one container reached by two routes is walked on each route. For
        /// example, model M with properties A and B, both of container type C holding encrypted E,
        /// adds E twice.
        /// </summary>
        private void ExpandEncryptedDataElements(Type containerType,
                                                 ref List<Ep2DataElement> encryptedDataElements,
                                                 HashSet<Type> containersOnPath)
        {
            if (!ExpandedEp2Containers.ContainsKey(containerType))
            {
                return;
            }

            // A container already on the current path is skipped, which ends cyclic references.
            if (!containersOnPath.Add(containerType))
            {
                return;
            }

            List<Ep2DataElement> containerEncryptedDataElements = ExpandedEp2Containers[containerType]
                                               .Where(d => d.EncryptionInfo != null)
                                               .ToList();
            encryptedDataElements.AddRange(containerEncryptedDataElements);

            foreach (Ep2DataElement encryptedDataElement in containerEncryptedDataElements)
            {
                if (!encryptedDataElement.Property.PropertyType.IsEp2Container())
                {
                    // For a plain encrypted value that names a re-encryption key index property,
                    // the property is looked up on the containing type and cached on the shared
                    // data element object. Later models reusing this element keep the first value,
                    // and GetProperty gives null when no property has that name.
                    if (encryptedDataElement.EncryptionInfo.ReencryptionKeyIndexPropertyName != null)
                    {
                        if (encryptedDataElement.ReencryptionKeyIndexProperty == null)
                        {
                            encryptedDataElement.ReencryptionKeyIndexProperty = containerType.GetProperty(encryptedDataElement.EncryptionInfo.ReencryptionKeyIndexPropertyName);
                        }
                    }

                    continue;
                }

                // Encrypted containers are walked here, and the loop below walks every container
                // property, encrypted or not.
                if (encryptedDataElement.Property.PropertyType.IsIList<Ep2Container>())
                {
                    ExpandEncryptedDataElements(encryptedDataElement.Property.PropertyType.GetListType(),
                                                ref encryptedDataElements, containersOnPath);
                }

                if (typeof(Ep2Container).IsAssignableFrom(encryptedDataElement.Property.PropertyType))
                {
                    ExpandEncryptedDataElements(encryptedDataElement.Property.PropertyType, ref encryptedDataElements, containersOnPath);
                }
            }

            // GetProperties without flags returns public instance and static properties, so this
            // loop is not limited to the expanded data elements.
            foreach (PropertyInfo property in containerType.GetProperties())
            {
                if (property.PropertyType.IsEp2Container())
                {
                    if (property.PropertyType.IsIList<Ep2Container>())
                    {
                        ExpandEncryptedDataElements(property.PropertyType.GetListType(), ref encryptedDataElements, containersOnPath);
                    }

                    if (typeof(Ep2Container).IsAssignableFrom(property.PropertyType))
                    {
                        ExpandEncryptedDataElements(property.PropertyType, ref encryptedDataElements, containersOnPath);
                    }
                }
            }

            // Removing the type on the way out lets sibling branches walk the same container
            // again.
            containersOnPath.Remove(containerType);
        }

        /// <summary>
        /// Exact match against the fixed set of per-version error notification message types. A
        /// type not in this set is handled like any other request message, through the lookup from
        /// its namespace.
        /// </summary>
        private bool IsErrorNotification(Type requestMessageType)
        {
            return (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.ErrorNotificationMessage)) ||
                   (requestMessageType == typeof(Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.ErrorNotificationMessage));
        }

        /// <summary>
        /// Matches only the exact attribute type declared on the type itself, because inherit is
        /// false. A subclass of an annotated message is not picked up unless it carries the
        /// attribute too.
        /// </summary>
        private static IEnumerable<Type> GetTypesOfAssembltyWithAnnotationOfType(Assembly mainModelAssembly, Type annotationType)
        {
            return mainModelAssembly.GetTypes()
                                    .Where(t => t.GetCustomAttributes(false)
                                                 .Any(a => a.GetType() == annotationType));
        }

        /// <summary>
        /// Accepts container types, encrypted wrappers with exactly one generic argument that is an
        /// allowed value type, and allowed value types. Anything else becomes an "Invalid Property
        /// Type" entry during validation.
        /// </summary>
        private static bool CheckType(Type type)
        {
            if (type.IsEp2Container())
            {
                return true;
            }

            if (type.IsEp2EncryptedDataElement())
            {
                Type[] encapsulatedTypes = type.GetGenericArguments();
                if (encapsulatedTypes.Length != 1)
                {
                    return false;
                }
                return CheckValueType(encapsulatedTypes[0]);
            }

            return CheckValueType(type);
        }

        /// <summary>
        /// Allowed are string, byte[], and byte, short, int, long and decimal with their nullable
        /// forms. Types such as bool or DateTime fail validation.
        /// </summary>
        private static bool CheckValueType(Type type)
        {
            if (type == typeof(string))
            {
                return true;
            }
            if ((type == typeof(byte)) || type.IsNullable<byte>())
            {
                return true;
            }
            if ((type == typeof(short)) || type.IsNullable<short>())
            {
                return true;
            }
            if ((type == typeof(int)) || type.IsNullable<int>())
            {
                return true;
            }
            if ((type == typeof(long)) || type.IsNullable<long>())
            {
                return true;
            }
            if ((type == typeof(byte[])) || type.IsNullable<byte[]>())
            {
                return true;
            }
            if ((type == typeof(decimal)) || type.IsNullable<decimal>())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Loads every type of every extension assembly on each call. It returns an empty list when
        /// the provider reports no extension assemblies.
        /// </summary>
        private IList<Type> GetAllExtendingTypes(Type model)
        {
            var extendingTypes = new List<Type>();

            var extensionAssemblies = ep2ModelExtensionProvider.GetExtensionAssemblies();
            if (extensionAssemblies != null)
            {
                extendingTypes = extensionAssemblies.SelectMany(a => a.Value.GetTypes())
                                                    .Where(t => t.IsSubclassOf(model))
                                                    .ToList();
            }

            return extendingTypes;
        }

        /// <summary>
        /// DeclaredOnly keeps only the extension's own properties, so properties inherited from the
        /// base container are not listed twice. Elements are flagged as extensions.
        /// </summary>
        private List<Ep2DataElement> GetExtensionDataElements(Type extendingType)
        {
            return extendingType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                                .Select(p => new Ep2DataElement
                                             {
                                                 Property = p,
                                                 XmlItem = p.GetCustomAttribute(typeof (Ep2XmlItemAttribute), true) as Ep2XmlItemAttribute,
                                                 Conditions = p.GetCustomAttributes(typeof (Ep2ConditionCodeAttribute))
                                                               .Cast<Ep2ConditionCodeAttribute>()
                                                               .ToList(),
                                                 EncryptionInfo =
                                                         p.GetCustomAttribute(typeof (Ep2EncryptedDataElementAttribute), true) as
                                                         Ep2EncryptedDataElementAttribute,
                                                 IsExtension = true
                                             })
                                .ToList();
        }

        private void SetAdditionalXmlNamespacesForContainer(Type container, ref List<Tuple<string, XNamespace>> namespaces)
        {
            // Starts the walk with an empty visited set.
            SetAdditionalXmlNamespacesForContainer(container, ref namespaces, new HashSet<Type>());
        }

        /// <summary>
        /// Unlike the encrypted walk, the visited set is never cleared, so each container type is
        /// handled once per call.
        /// </summary>
        private void SetAdditionalXmlNamespacesForContainer(Type container, ref List<Tuple<string, XNamespace>> namespaces, HashSet<Type> visitedContainers)
        {
            // Each container is walked once, which also ends cyclic references.
            if (!visitedContainers.Add(container))
            {
                return;
            }

            var extensions = GetAllExtendingTypes(container);

            foreach (var extensionType in extensions)
            {
                var extensionDataElements = GetExtensionDataElements(extensionType);
                // Only the first extension element with an XML item supplies the namespace, so one
                // extension type contributes at most one (prefix, namespace) pair.
                var dataElement = extensionDataElements.FirstOrDefault(d => d.XmlItem != null);

                if (dataElement != null)
                {
                    var xNamespace = new Tuple<string, XNamespace>(dataElement.XmlItem.NamespacePrefix, dataElement.XmlItem.NamespaceString);
                    // Tuples compare component by component, so two extensions declaring the same
                    // prefix and namespace add a single entry.
                    if (!namespaces.Contains(xNamespace))
                    {
                        namespaces.Add(xNamespace);
                    }
                }
            }

            // Throws KeyNotFoundException for a container that was never expanded. Extension
            // elements are included, so containers nested inside extensions are walked as well.
            foreach (var property in GetDataElements(container))
            {
                if (property.Property.PropertyType.IsEp2Container())
                {
                    if (property.Property.PropertyType.IsIList<Ep2Container>())
                    {
                        SetAdditionalXmlNamespacesForContainer(property.Property.PropertyType.GetListType(), ref namespaces, visitedContainers);
                    }

                    if (typeof(Ep2Container).IsAssignableFrom(property.Property.PropertyType))
                    {
                        SetAdditionalXmlNamespacesForContainer(property.Property.PropertyType, ref namespaces, visitedContainers);
                    }
                }
            }
        }
    }
}
