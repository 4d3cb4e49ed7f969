using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ActivateConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ActivateConfigDataAckMessage;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ActivateConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ActivateConfigDataNotificationMessage;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ConfigDataAckMessage;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ConfigDataNotificationMessage;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using ConfigDataRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ConfigDataRequestMessage;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using ConfigDataResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ConfigDataResponseMessage;
using System.Collections.Generic;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.RemoveConfigDataAckMessage;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using RemoveConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.RemoveConfigDataNotificationMessage;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using ResetTerminalAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ResetTerminalAckMessage;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using ResetTerminalNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.ResetTerminalNotificationMessage;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionEndMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.SessionEndMessage;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using SessionStartMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG.SessionStartMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{

    /// <summary>
    /// VERSIONED side of serializing Server Initiated Configuration (SiConfig) messages sent by a client.
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        /// <summary>The VERSIONED mapper, which allows the unversioned side to set into a VERSIONED template, to keep logic versions together</summary>
        private readonly GenericMapper mapper;

        /// <summary>Model logger used for logging</summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>Contains the complete EP2 model which is used for EP2 serialization</summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelRepository">The model repository for reading and writing to the model and for Logging</param>
        /// <param name="logger">Model logger used for logging</param>
        /// <param name="mapper">The mapper used for VERSIONED messages</param>
        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>Deserializes a ActivateConfigDataNotification messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(System.Xml.Linq.XDocument response)
        {
            // An empty list of encrypted data elements is passed, so each deserialization starts
            // with no expanded encrypted elements.
            var activateConfigDataNotification = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            // The parsed 7.10 message is mapped back into the version-neutral model that callers
            // work with.
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(activateConfigDataNotification);
        }

        /// <summary>Deserializes a ConfigDataNotification messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public ConfigDataNotification DeserializeConfigDataNotification(System.Xml.Linq.XDocument response)
        {
            // Each Deserialize method follows the same two steps: parse the XML as the matching
            // 7.10 message, then map it to the unversioned type.
            var configDataNotification = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataNotification>(configDataNotification);
        }

        /// <summary>Deserializes a RemoveConfigDataNotification messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(System.Xml.Linq.XDocument response)
        {
            // The target message type fixes which XML root is expected; a document of another
            // message type is left to the generic deserializer to reject.
            var removeConfigDataNotification = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<RemoveConfigDataNotification>(removeConfigDataNotification);
        }

        /// <summary>Deserializes a SessionEnd messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public SessionEnd DeserializeSessionEnd(System.Xml.Linq.XDocument response)
        {
            // Session end is parsed with the same empty encrypted-element list as the other
            // messages.
            var sessionEnd = GenericEp2Serializer.Deserialize<SessionEndMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<SessionEnd>(sessionEnd);
        }

        /// <summary>Deserializes a ResetTerminalNotification messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public ResetTerminalNotification DeserializeResetTerminalNotification(System.Xml.Linq.XDocument response)
        {
            // The reset notification is mapped to the unversioned type only after the XML has been
            // fully parsed.
            var resetTerminalNotification = GenericEp2Serializer.Deserialize<ResetTerminalNotificationMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ResetTerminalNotification>(resetTerminalNotification);
        }

        /// <summary>Deserializes a ConfigDataRequest messages from an XML structure</summary>
        /// <param name="response">The XML document to deserialize</param>
        public ConfigDataRequest DeserializeConfigDataRequest(System.Xml.Linq.XDocument response)
        {
            // The configuration request is parsed as the 7.10 request message and then mapped into
            // the version-neutral model.
            var configDataRequest = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataRequest>(configDataRequest);
        }

        /// <summary>Serializes a ActivateConfigDataAck messages to an XML based serialization response</summary>
        /// <param name="activateConfigDataAck">The ActivateConfigDataAck message to serialize</param>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            // Each Serialize method maps the unversioned message into its 7.10 counterpart before
            // writing, so mapping errors surface before any XML is produced.
            var activateConfigDataAckMessage = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            // The generic serializer returns a SerializationResponse rather than writing to a
            // stream, so the caller decides where the XML goes.
            return GenericEp2Serializer.Serialize(logger, modelRepository, activateConfigDataAckMessage);
        }

        /// <summary>Serializes a ConfigDataAck messages to an XML based serialization response</summary>
        /// <param name="configDataAck">The ConfigDataAck message to serialize</param>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            // The configuration acknowledgement is mapped to the 7.10 message and then serialized
            // the same way as the other acknowledgements.
            var configDataAckMessage = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, configDataAckMessage);
        }

        /// <summary>Serializes a RemoveConfigDataAck messages to an XML based serialization response</summary>
        /// <param name="removeConfigDataAck">The RemoveConfigDataAck message to serialize</param>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            // The removal acknowledgement follows the same map-then-serialize order.
            var removeConfigDataAckMessage = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, removeConfigDataAckMessage);
        }

        /// <summary>Serializes a SessionStart messages to an XML based serialization response</summary>
        /// <param name="sessionStart">The SessionStart message to serialize</param>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            // Session start is sent by this side, unlike session end, which is only ever
            // deserialized here.
            var sessionStartMessage = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, sessionStartMessage);
        }

        /// <summary>Serializes a ResetTerminalAck messages to an XML based serialization response</summary>
        /// <param name="resetTerminalAck">The ResetTerminalAck message to serialize</param>
        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            // The reset acknowledgement answers the reset notification deserialized above and is
            // serialized the same way.
            var resetTerminalAckMessage = mapper.MapOutgoing<ResetTerminalAck, ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, resetTerminalAckMessage);
        }

        /// <summary>Serializes a ConfigDataResponse messages to an XML based serialization response</summary>
        /// <param name="configDataResponse">The ConfigDataResponse message to serialize</param>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            // The configuration response answers the configuration request deserialized above and
            // is also mapped before it is serialized.
            var configDataResponseMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, configDataResponseMessage);
        }
    }
}
