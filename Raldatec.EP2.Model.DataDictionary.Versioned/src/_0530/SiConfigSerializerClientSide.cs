/*
 * Converts SICONFIG messages between the unversioned model and the 0530 wire format on the client
 * side. Each Deserialize method parses an XDocument as one specific 0530 message class and then
 * maps it to its unversioned counterpart. Each Serialize method does the reverse: it maps the
 * unversioned object to the 0530 message and then serializes it. The class holds only the three
 * injected dependencies and no per-call state, so the methods do not depend on one another or on
 * call order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The type argument fixes which 0530 message the document must parse as. A document
        /// holding a different message is handed to GenericEp2Serializer as that type.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new empty list of EncryptedDataElementExpanded is created for each call, so no
            // list is shared between calls or between methods.
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            // Only the target type is named. The source is the versioned message parsed on the
            // previous line.
            return mapper.MapIncoming<ActivateConfigDataNotification>(versionedResponse);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(versionedResponse);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(versionedResponse);
        }

        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionEndMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(versionedResponse);
        }

        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalNotificationMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ResetTerminalNotification>(versionedResponse);
        }

        /// <summary>
        /// Follows the same parse-then-map pattern as the notifications above, with
        /// ConfigDataRequestMessage as the wire type.
        /// </summary>
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            var versionedResponse = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataRequestMessage>(logger, modelRepository, response, new List<Model.Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataRequest>(versionedResponse);
        }

        /// <summary>
        /// Each Serialize method maps first and serializes second, because GenericEp2Serializer
        /// receives only the 0530 message type. The SerializationResponse comes straight from
        /// GenericEp2Serializer.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var versionedResponse = mapper.MapOutgoing<ActivateConfigDataAck, Messages.SICONFIG.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var versionedResponse = mapper.MapOutgoing<ConfigDataAck, Messages.SICONFIG.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var versionedResponse = mapper.MapOutgoing<RemoveConfigDataAck, Messages.SICONFIG.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }

        /// <summary>
        /// SessionStart leaves through the same map-then-serialize path as the acknowledgements.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var versionedResponse = mapper.MapOutgoing<SessionStart, Messages.SICONFIG.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }

        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            var versionedResponse = mapper.MapOutgoing<ResetTerminalAck, Messages.SICONFIG.ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }

        /// <summary>
        /// ConfigDataResponse is mapped to ConfigDataResponseMessage and then serialized like the
        /// other outgoing messages.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            var versionedResponse = mapper.MapOutgoing<ConfigDataResponse, Messages.SICONFIG.ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponse);
        }
    }
}
