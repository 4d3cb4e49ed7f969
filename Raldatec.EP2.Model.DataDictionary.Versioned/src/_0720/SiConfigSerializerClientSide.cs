/*
 * Converts the configuration management messages handled on the client side between the
 * unversioned model and the 0720 message types. Each of the six Deserialize methods reads an
 * XDocument as one 0720 message type through the generic deserializer and maps the result into the
 * unversioned model. Each of the six Serialize methods maps an unversioned object to its 0720
 * message type and passes it to the generic serializer, which returns a SerializationResponse. No
 * method depends on another, and the class keeps no state besides the injected repository, logger
 * and mapper, so the methods can be called in any order. The using aliases tie the plain message
 * names and SerializationResponse to the unversioned types, while the names ending in Message
 * resolve to the 0720 namespace.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using SerializationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// Serializer for Configuration Data Management messages. Can only be used from the client side.
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        /// <summary>
        /// These three dependencies are set only in the constructor and are the only fields every
        /// method here uses.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // The type argument selects the 0720 message that the document is read as, and each
            // call passes a new empty list of expanded encrypted elements.
            var versionedMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            // MapIncoming converts the versioned message into the unversioned notification
            // returned to the caller.
            return mapper.MapIncoming<ActivateConfigDataNotification>(versionedMessage);
            
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            // This follows the same two-step path, deserializing and then mapping, with the config
            // data notification message type.
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(versionedMessage);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            // The same path is used here, and a document is read only as the type named in the
            // type argument.
            var versionedMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(versionedMessage);
        }

        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // A session end message goes through the same steps as the notifications, with its own
            // 0720 message type.
            var versionedMessage = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(versionedMessage);
        }

        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            // The reset notification is read and mapped exactly like the other incoming messages.
            var versionedMessage = GenericEp2Serializer.Deserialize<ResetTerminalNotificationMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ResetTerminalNotification>(versionedMessage);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            // This is the only incoming message here that is a request, but it is handled the same
            // way as the notifications.
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataRequest>(versionedMessage);
        }

        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            // The mapping step happens before serialization, so the generic serializer only ever
            // receives the 0720 message type.
            var mappedOutgoing = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            // The config data acknowledgement follows the same map-then-serialize pattern.
            var mappedOutgoing = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            // The remove acknowledgement also follows the same map-then-serialize pattern.
            var mappedOutgoing = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }

        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            // Session start is the one outgoing message here that is not an acknowledgement or a
            // response, and it is mapped and serialized the same way.
            var mappedOutgoing = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }

        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            // The reset acknowledgement is converted with the same two steps.
            var mappedOutgoing = mapper.MapOutgoing<ResetTerminalAck, ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            // The config data response is the reply built for the config data request that
            // DeserializeConfigDataRequest reads.
            var mappedOutgoing = mapper.MapOutgoing<ConfigDataResponse,ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedOutgoing);
        }
    }
}
