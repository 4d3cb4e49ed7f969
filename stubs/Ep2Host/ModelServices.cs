// Stand-in for the ep2 acquirer / service-centre host: the services the model's repository is
// built with (no logging, no extensions, local time zone), and the per-connection state.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Ep2Host
{
    /// <summary>
    /// A processor of one ep2 interface; one instance serves one connection (one session).
    /// </summary>
    public interface IHostRequestProcessor : IRequestProcessor
    {
        XDocument Process(HostRequest request);
    }

    public class ProcessorFactory : IRequestProcessorFactory
    {
        private readonly Func<IRequestProcessor> create;

        public ProcessorFactory(Func<IRequestProcessor> create)
        {
            this.create = create;
        }

        public IRequestProcessor GetRequestProcessor() => create();
    }

    public class HostRequest
    {
        public string Version { get; set; }
        public string MessageName { get; set; }
        public XDocument Xml { get; set; }
        public HostConnection Connection { get; set; }

        /// <summary>
        /// Versioned model type of the request, as the repository knows it.
        /// </summary>
        public Type Model { get; set; }
    }

    public class HostConnection
    {
        public int Ep2Version { get; set; }
        public byte[] SessionKey { get; set; }
        public Ep2Interface Interface { get; set; }
        public IHostRequestProcessor Processor { get; set; }
        public string TerminalId { get; set; }

        /// <summary>
        /// Set by a processor when its answer ends the session.
        /// </summary>
        public bool Finished { get; set; }
    }

    internal class HostInternationalizationConfiguration : IInternationalizationConfiguration
    {
        public TimeZoneInfo TimeZone { get; set; } = TimeZoneInfo.Local;
        public int CalendarTwoDigitYearMax { get; set; } = 2049;
    }

    internal class NoExtensionProvider : IEp2ModelExtensionProvider
    {
        public Dictionary<string, Assembly> GetExtensionAssemblies() => new Dictionary<string, Assembly>();

        public IEp2ModelExtensionFrontendMapper GetFrontendMapper(string xmlNamespace) => null;

        public ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper> GetFrontendMappers() =>
            new ReadOnlyDictionary<string, IEp2ModelExtensionFrontendMapper>(new Dictionary<string, IEp2ModelExtensionFrontendMapper>());
    }

    internal class HostModelLogger : IEp2ModelLogger
    {
        public void DeserializedEp2Message(string messageName, Type messageModel) { }
        public void DeserializedEp2MessageStreamItem(object model) { }
        public void UnsupportedEp2Element(string type, string ep2Version) { }
        public void ValidatedEp2Message(string messageName, Type messageModel) { }
        public void FailedToSerializeDataElement(Type containerType, string elementName, Exception ex) => Console.Error.WriteLine($"ep2 host: {containerType.Name}.{elementName}: {ex.Message}");
        public void FailedToSerializeEncryptionItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToSetEncryptedItem(Type containerType, string elementName, Exception ex) { }
        public void FailedToConvertAuthorisationResult(short authorisationResult) { }
        public void ConvertToFourLengthByteArrayOverflow(long value) { }
        public void FoundContainerInXmlStream(object parentContainer, object container) { }
        public void MandatoryElementMissingInSerialization(string container, string elementName) => Console.Error.WriteLine($"ep2 host: {container} lacks mandatory {elementName}");
        public void SerializedEp2Message(Type messageModel) { }
        public void StartingToDeserializeEp2MessageStream(Type model) { }
        public void IgnoringXmlTagInStream(Type model, string tagName) { }
    }
}
