/*
 * Converts SICONFIG messages on the client side for model 0600. Each Deserialize method parses an
 * XDocument as one specific 0600 message class and maps it to the matching unversioned type. Each
 * Serialize method maps an unversioned message to its 0600 class and serializes it into a
 * SerializationResponse. The methods keep no state beyond the three injected collaborators, so
 * they can be called in any order and repeatedly. Every deserialization passes its own new, empty
 * list of EncryptedDataElementExpanded, and none of these methods reads that list afterwards.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Each method pairs one unversioned message type with exactly one 0600 class. Supporting a new
    /// message means adding one such pair here.
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiConfigSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The generic argument fixes which root message the document must contain. A document
        /// holding a different message is left to the serializer to reject.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A fresh empty list is passed on every call, so no encrypted-element data is shared
            // between calls.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ActivateConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            // Mapping runs only after parsing has produced a versioned message. The caller
            // receives only the unversioned form.
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(versionedMessage);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            // Same pattern as above, with ConfigDataNotificationMessage as the expected root.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataNotification>(versionedMessage);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            // Parses a removal notification. As in the other methods, the list passed in is
            // created per call and discarded.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.RemoveConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<RemoveConfigDataNotification>(versionedMessage);
        }

        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // Session end is parsed like the notifications, then mapped to the unversioned
            // SessionEnd.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionEndMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<SessionEnd>(versionedMessage);
        }

        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            // Parses the reset notification using the same serializer, logger and model repository
            // as every other method.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ResetTerminalNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ResetTerminalNotification>(versionedMessage);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            // A config data request is also read here, and its reply is written by
            // SerializeConfigDataResponse.
            var versionedMessage = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Deserialize<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ConfigDataRequestMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataRequest>(versionedMessage);
        }

        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            // Outgoing direction: mapping to the 0600 message must happen first, because the
            // serializer accepts only versioned message types.
            var versionedMessage = this.mapper.MapOutgoing<ActivateConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ActivateConfigDataAckMessage>(activateConfigDataAck);
            // The generic type of Serialize is inferred from versionedMessage, so the 0600 class
            // chosen in the mapping decides which message schema is written.
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            // Maps the acknowledgement for a config data notification before serializing it.
            var versionedMessage = this.mapper.MapOutgoing<ConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ConfigDataAckMessage>(configDataAck);
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            // Acknowledges a removal notification using the same map-then-serialize steps.
            var versionedMessage = this.mapper.MapOutgoing<RemoveConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }

        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            // Session start is sent from this side, while session end is only read, as in
            // DeserializeSessionEnd.
            var versionedMessage = this.mapper.MapOutgoing<SessionStart, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionStartMessage>(sessionStart);
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }

        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            // Produces the acknowledgement that answers a reset terminal notification.
            var versionedMessage = this.mapper.MapOutgoing<ResetTerminalAck, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ResetTerminalAckMessage>(resetTerminalAck);
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            // Serializes the reply to a request read by DeserializeConfigDataRequest. The result
            // is returned as a SerializationResponse for the caller to send.
            var versionedMessage = this.mapper.MapOutgoing<ConfigDataResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.ConfigDataResponseMessage>(configDataResponse);
            return Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.GenericEp2Serializer.Serialize(this.logger, this.modelRepository, versionedMessage);
        }
    }
}
