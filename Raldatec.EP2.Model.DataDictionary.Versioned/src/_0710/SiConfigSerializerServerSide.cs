/*
 * Converts SICONFIG messages between the unversioned model and the 0710 message classes on the
 * server side. Each incoming method first turns the XML document, together with the caller's
 * encrypted items, into a 0710 message through GenericEp2Serializer, then maps that message to its
 * unversioned counterpart. Each outgoing method runs the other way: it maps the unversioned object
 * to the matching 0710 message class, then serializes it into a SerializationResponse. All methods
 * share the logger, model repository and mapper handed to the constructor and keep no other state,
 * so calls need no particular order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    /// <summary>
    /// Incoming types are session start, the acknowledgements and the config data response;
    /// outgoing types are the notifications, the config data request and session end.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Translates between unversioned SICONFIG types and the 0710 message classes in both
        /// directions.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// The logger and repository are never used directly here; every GenericEp2Serializer call
        /// receives both of them.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies as given; no method reassigns them afterwards.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The encryptedItems list goes to the deserializer unchanged, alongside the document.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The generic argument picks the 0710 class the XML is read into; the mapping step
            // must follow, because callers expect the unversioned type.
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(result);
        }

        /// <summary>
        /// Same two steps, with ConfigDataAckMessage as the intermediate 0710 class.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(result);
        }

        /// <summary>
        /// Same two steps, reading into ConfigDataResponseMessage before mapping.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(result);
        }

        /// <summary>
        /// Same two steps, reading into RemoveConfigDataAckMessage before mapping.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(result);
        }

        /// <summary>
        /// Same two steps, reading into ResetTerminalAckMessage before mapping.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(result);
        }

        /// <summary>
        /// Same two steps, reading into SessionStartMessage before mapping.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var result = GenericEp2Serializer.Deserialize<VersionedMessages.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(result);
        }

        /// <summary>
        /// Mapping must come first, because the serializer takes the 0710 message class and not the
        /// unversioned object.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<ActivateConfigDataNotification, VersionedMessages.ActivateConfigDataNotificationMessage>(response);

            // The SerializationResponse from the generic serializer is returned as is, with no
            // further handling here.
            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same two steps, mapping to ConfigDataNotificationMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<ConfigDataNotification, VersionedMessages.ConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same two steps, mapping the request to ConfigDataRequestMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var result = mapper.MapOutgoing<ConfigDataRequest, VersionedMessages.ConfigDataRequestMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same two steps, mapping to RemoveConfigDataNotificationMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var result = mapper.MapOutgoing<RemoveConfigDataNotification, VersionedMessages.RemoveConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same two steps, mapping to ResetTerminalNotificationMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var result = mapper.MapOutgoing<ResetTerminalNotification, VersionedMessages.ResetTerminalNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }

        /// <summary>
        /// Same two steps, mapping to SessionEndMessage before serializing.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var result = mapper.MapOutgoing<SessionEnd, VersionedMessages.SessionEndMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, result);
        }
    }
}
