using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Extensions.Configuration;
using Raldatec.EP2.Model.Extensions.Logging;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Configuration;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Tests
{
    /// <summary>
    /// Builds the model repository factory the way a program does, with no extension assemblies,
    /// and a logger that drops what the model reports.
    /// </summary>
    internal static class ModelSetup
    {
        public static readonly ModelLog Log = new ModelLog();

        public static readonly IEp2ModelExtensionProvider Extensions = new Ep2ModelExtensionProvider(
            new ConfigFileBasedEp2ModelExtensionConfiguration
            {
                ExtensionAssemblies = new Dictionary<string, Assembly>(),
                AdditionalXmlNamespaces = new Dictionary<string, string>()
            },
            Log);

        public static readonly IInternationalizationConfiguration Internationalization = new ConfigFileBasedInternationalizationConfiguration
        {
            TimeZone = TimeZoneInfo.Utc,
            CalendarTwoDigitYearMax = 2049
        };

        public static Ep2ModelRepositoryFactory Factory()
        {
            return new Ep2ModelRepositoryFactory(Log, Extensions, Internationalization);
        }

        // One client and one server repository, built once, for every test class.
        public static readonly Lazy<IEp2ModelRepositoryClientSide> Client = new Lazy<IEp2ModelRepositoryClientSide>(() => Factory().GetEp2ModelRepositoryClientSide());
        public static readonly Lazy<IEp2ModelRepositoryServerSide> Server = new Lazy<IEp2ModelRepositoryServerSide>(() => Factory().GetEp2ModelRepositoryServerSide());

        // Every versioned model, for the theories that hold in each of them.
        public static IEnumerable<object[]> Versions => new[] { "0501", "0510", "0520", "0530", "0531", "0600", "0610", "0620", "0630", "0700", "0710", "0720", "0730" }.Select(version => new object[] { version });
    }

    internal class ModelLog : IEp2ModelLogger, IEp2ModelExtensionLogger
    {
        public void DeserializedEp2Message(string messageName, Type messageModel) { }
        public void DeserializedEp2MessageStreamItem(object model) { }
        public void UnsupportedEp2Element(string type, string ep2Version) { }
        public void ValidatedEp2Message(string messageName, Type messageModel) { }
        public void FailedToSerializeDataElement(Type containerType, string elementName, Exception ex) { }
        public void FailedToSerializeEncryptionItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToSetEncryptedItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToConvertAuthorisationResult(short authorisationResult) { }
        public void ConvertToFourLengthByteArrayOverflow(long value) { }
        public void FoundContainerInXmlStream(object parentContainer, object container) { }
        public void MandatoryElementMissingInSerialization(string container, string elementName) { }
        public void SerializedEp2Message(Type messageModel) { }
        public void StartingToDeserializeEp2MessageStream(Type model) { }
        public void IgnoringXmlTagInStream(Type model, string tagName) { }
        public void StartingLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName) { }
        public void FinishedLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName) { }
        public void Ep2ExtensionFrontendMapperLoaded(string xmlNamespace, string typeName) { }
    }
}
