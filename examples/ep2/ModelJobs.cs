// Jobs of the ep2 message model: a terminal's session start serialized with a version's client-side
// serializer and read back by the server side; a message file checked by the server side (missing or
// invalid elements are rejected with the model's error code); every version's mapping built and checked.
// Input files beside the program: model-sessstart-*.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Extensions.Configuration;
using Raldatec.EP2.Model.Extensions.Logging;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Configuration;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

static class ModelJobs
{
    private static readonly ModelLog Log = new ModelLog();

    private static readonly IEp2ModelExtensionProvider Extensions = new Ep2ModelExtensionProvider(
        new ConfigFileBasedEp2ModelExtensionConfiguration { ExtensionAssemblies = new Dictionary<string, Assembly>(), AdditionalXmlNamespaces = new Dictionary<string, string>() },
        Log);

    private static readonly ConfigFileBasedInternationalizationConfiguration Internationalization =
        new ConfigFileBasedInternationalizationConfiguration { TimeZone = TimeZoneInfo.Utc, CalendarTwoDigitYearMax = 2049 };

    public static int Run(string[] args)
    {
        var job = args.Length > 1 ? args[1] : "";
        var factory = new Ep2ModelRepositoryFactory(Log, Extensions, Internationalization);
        try
        {
            switch (job)
            {
                case "roundtrip":
                {
                    var version = args.Length > 2 ? args[2] : "0730";
                    var request = new SessionStart { Ep2SpecVersion = version, MessageNumber = 1, AcquirerId = 19, TerminalId = "ABCD1234", ConfigDownloadMode = 1 };
                    var xml = factory.GetEp2ModelRepositoryClientSide().GetSiInitSerializer(version).SerializeSessionStart(request).Xml;
                    Console.WriteLine(xml);
                    var back = factory.GetEp2ModelRepositoryServerSide().GetSiInitSerializer(version).DeserializeSessionStart(xml, new List<EncryptedDataElementExpanded>());
                    Console.WriteLine($"server read: specversion {back.Ep2SpecVersion}, msgnum {back.MessageNumber}, AcqID {back.AcquirerId}, TrmID {back.TerminalId}, ConfDlMode {back.ConfigDownloadMode}");
                    var same = back.Ep2SpecVersion == version && back.MessageNumber == 1 && back.AcquirerId == 19 && back.TerminalId == "ABCD1234" && back.ConfigDownloadMode == 1;
                    Console.WriteLine(same ? "same values back" : "values differ");
                    return same ? 0 : 1;
                }
                case "check":
                {
                    var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args[2]);
                    var version = args.Length > 3 ? args[3] : "0730";
                    var back = factory.GetEp2ModelRepositoryServerSide().GetSiInitSerializer(version).DeserializeSessionStart(XDocument.Load(file), new List<EncryptedDataElementExpanded>());
                    Console.WriteLine($"accepted: AcqID {back.AcquirerId}, TrmID {back.TerminalId}");
                    return 0;
                }
                case "mappings":
                {
                    var ok = true;
                    foreach (var type in typeof(GenericMapper).Assembly.GetTypes())
                    {
                        if (!type.IsSubclassOf(typeof(GenericMapper)) || type.IsAbstract) continue;
                        try
                        {
                            Activator.CreateInstance(type, Log, Extensions, Internationalization);
                            Console.WriteLine($"{type.Name}: mapping valid");
                        }
                        catch (TargetInvocationException ex)
                        {
                            ok = false;
                            Console.WriteLine($"{type.Name}: {ex.InnerException.Message}");
                        }
                    }
                    return ok ? 0 : 1;
                }
                default:
                    Console.Error.WriteLine("usage: ep2 model roundtrip VERSION | check FILE VERSION | mappings");
                    return 2;
            }
        }
        catch (Ep2ErrorException ex)
        {
            Console.WriteLine($"rejected: {ex.ErrorCode}");
            Console.WriteLine(ex.Message);
            return 1;
        }
    }

    private class ModelLog : IEp2ModelLogger, IEp2ModelExtensionLogger
    {
        public void DeserializedEp2Message(string messageName, Type messageModel) { }
        public void DeserializedEp2MessageStreamItem(object model) { }
        public void UnsupportedEp2Element(string type, string ep2Version) { }
        public void ValidatedEp2Message(string messageName, Type messageModel) { }
        public void FailedToSerializeDataElement(Type containerType, string elementName, Exception ex) => Console.WriteLine($"cannot serialize {containerType.Name}.{elementName}: {ex.Message}");
        public void FailedToSerializeEncryptionItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToSetEncryptedItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToConvertAuthorisationResult(short authorisationResult) { }
        public void ConvertToFourLengthByteArrayOverflow(long value) { }
        public void FoundContainerInXmlStream(object parentContainer, object container) { }
        public void MandatoryElementMissingInSerialization(string container, string elementName) => Console.WriteLine($"missing while serializing: {container}/{elementName}");
        public void SerializedEp2Message(Type messageModel) { }
        public void StartingToDeserializeEp2MessageStream(Type model) { }
        public void IgnoringXmlTagInStream(Type model, string tagName) { }
        public void StartingLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName) { }
        public void FinishedLoadingEp2ExtensionAssembly(string xmlNamespace, string assemblyName) { }
        public void Ep2ExtensionFrontendMapperLoaded(string xmlNamespace, string typeName) { }
    }
}
