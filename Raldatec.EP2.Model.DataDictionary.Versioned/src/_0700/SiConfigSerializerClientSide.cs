/*
 * Converts configuration-session messages between the unversioned model and the 0700 XML model on
 * the client side. Each Deserialize method passes an XDocument to GenericEp2Serializer, typed with
 * the matching 0700 message class and given a new list for expanded encrypted data elements. It
 * then maps the resulting message to its unversioned counterpart. Each Serialize method does the
 * reverse, mapping an unversioned message to its 0700 class and serializing it into a
 * SerializationResponse. The methods share only the logger, model repository and mapper passed to
 * the constructor and keep no state between calls, so their order does not matter.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;        
        private readonly GenericMapper mapper;

        /// <summary>
        /// Dependencies are stored as given, and nothing is checked or created here.
        /// </summary>
        public SiConfigSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;            
            this.mapper = mapper;
        }

        public Unversioned.Messages.SICONFIG.ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // Each call gets its own list for the deserializer, and the list is local, so nothing
            // collected in one call reaches another.
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();            
            // The type argument fixes which 0700 message the document is read as, and the mapper
            // then converts that message to the unversioned notification.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification>(ntfMsg);
        }

        public Unversioned.Messages.SICONFIG.ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();
            // Same two steps as the activation case, with the 0700 config data notification as the
            // expected message.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataNotificationMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ConfigDataNotification>(ntfMsg);
        }

        public Unversioned.Messages.SICONFIG.RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();
            // Removal notifications follow the same read-then-map path with their own 0700 message
            // type.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>(ntfMsg);
        }

        public Unversioned.Messages.SICONFIG.SessionEnd DeserializeSessionEnd(XDocument response)
        {
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();
            // The session end message is read the same way, so a document of another type is
            // handled by the generic deserializer, not here.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionEndMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.SessionEnd>(ntfMsg);
        }

        public Unversioned.Messages.SICONFIG.ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();
            // Reset notifications likewise go through the 0700 message class first and reach
            // callers only in unversioned form.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalNotificationMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ResetTerminalNotification>(ntfMsg);
        }

        public Unversioned.Messages.SICONFIG.ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            IList<EncryptedDataElementExpanded> encryptedDataElementsExpanded = new List<EncryptedDataElementExpanded>();
            // Requests use the same path as notifications.
            var ntfMsg = GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataRequestMessage>(logger, modelRepository, response, encryptedDataElementsExpanded);
            return mapper.MapIncoming<Unversioned.Messages.SICONFIG.ConfigDataRequest>(ntfMsg);
        }

        public SerializationResponse SerializeActivateConfigDataAck(Unversioned.Messages.SICONFIG.ActivateConfigDataAck activateConfigDataAck)
        {
            // Outgoing messages are mapped to the 0700 class first, so the serializer only ever
            // sees 0700 types.
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, Messages.SICONFIG.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }

        public SerializationResponse SerializeConfigDataAck(Unversioned.Messages.SICONFIG.ConfigDataAck configDataAck)
        {
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ConfigDataAck, Messages.SICONFIG.ConfigDataAckMessage>(configDataAck);
            // The config data acknowledgement follows the same map-then-serialize steps.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(Unversioned.Messages.SICONFIG.RemoveConfigDataAck removeConfigDataAck)
        {
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Messages.SICONFIG.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }

        public SerializationResponse SerializeSessionStart(Unversioned.Messages.SICONFIG.SessionStart sessionStart)
        {
            // SessionStart is the one outgoing message here that is neither an acknowledgement nor
            // a response, yet it follows the same map-then-serialize path.
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.SessionStart, Messages.SICONFIG.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }    

        public SerializationResponse SerializeResetTerminalAck(Unversioned.Messages.SICONFIG.ResetTerminalAck resetTerminalAck)
        {
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ResetTerminalAck, Messages.SICONFIG.ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }

        public SerializationResponse SerializeConfigDataResponse(Unversioned.Messages.SICONFIG.ConfigDataResponse configDataResponse)
        {
            // Answers a ConfigDataRequest read by DeserializeConfigDataRequest, though the two are
            // paired only by message type and no state links the two calls.
            var result = mapper.MapOutgoing<Unversioned.Messages.SICONFIG.ConfigDataResponse, Messages.SICONFIG.ConfigDataResponseMessage>(configDataResponse);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, result);
        }
    }
}
