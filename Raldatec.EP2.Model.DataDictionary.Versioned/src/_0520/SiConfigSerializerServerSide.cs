/*
 * Converts the 0520 SI CONFIG messages between XML and the Unversioned objects on the server side,
 * as the mirror image of SiConfigSerializerClientSide. Incoming XDocuments are parsed by
 * GenericEp2Serializer.Deserialize into versioned Message classes, together with a caller-supplied
 * list of encrypted data elements, and then mapped to Unversioned objects by
 * GenericMapper.MapIncoming. Outgoing Unversioned objects are mapped with MapOutgoing and then
 * serialized into a SerializationResponse. The using aliases bind each short name to the
 * Unversioned SICONFIG type, so the versioned classes are always reached through their Message
 * suffix.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;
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
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    /// <summary>
    /// Class for serialization and deserialization of the UnEp2 SI CONFIG messages.
    /// These version-specific message objects are referenced by the server-side, and
    /// can be mapped to the message objects defined in the serverside library (Raldatec.EP2.Model namespace).
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Handles both directions of mapping; each method calls it once, after deserializing or
        /// before serializing.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Only forwarded to GenericEp2Serializer; this class never logs on its own.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed with the logger into every serializer call and not read here.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Keeps the given instances for the lifetime of the object; nothing else is stored between
        /// calls.
        /// </summary>
        public SiConfigSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Unlike the client side, the encrypted-items list comes from the caller and is passed
        /// through unchanged. What the deserializer does with it is not decided here.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The deserializer is given the versioned ActivateConfigDataAckMessage as its target
            // type, so the XML is read in the 0520 layout.
            var versionedMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(
                logger, modelRepository, request, encryptedItems);

            // Maps the versioned ack to the Unversioned SICONFIG ActivateConfigDataAck named by
            // the alias.
            return mapper.MapIncoming<ActivateConfigDataAck>(versionedMessage);
        }

        /// <summary>
        /// Reads what SiConfigSerializerClientSide.SerializeConfigDataAck writes, with the same
        /// encrypted-items pass-through.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(
                logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ConfigDataAck>(versionedMessage);
        }

        /// <summary>
        /// The reply to a ConfigDataRequest sent by SerializeConfigDataRequest below.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(
                logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ConfigDataResponse>(versionedMessage);
        }

        /// <summary>
        /// Parses the removal ack through RemoveConfigDataAckMessage before mapping.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(
                logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<RemoveConfigDataAck>(versionedMessage);
        }

        /// <summary>
        /// Reads the answer to the notification written by SerializeResetTerminalNotification.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(
                logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ResetTerminalAck>(versionedMessage);
        }

        /// <summary>
        /// Reads the session start that the client writes with SerializeSessionStart.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<SessionStartMessage>(
                logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<SessionStart>(versionedMessage);
        }

        /// <summary>
        /// Every outgoing method here names its parameter response, even
        /// SerializeConfigDataRequest. Only the mapped type pair decides what is written.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            // The mapping must come first, because Serialize works on the versioned message
            // object.
            var message = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Written here and read on the client by DeserializeConfigDataRequest.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var message = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Writes the notification that the client answers with a ResetTerminalAck.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var message = mapper.MapOutgoing<ResetTerminalNotification, ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Writes the message that the client reads with DeserializeSessionEnd.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var message = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            // The SerializationResponse is returned as produced, without inspection.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
