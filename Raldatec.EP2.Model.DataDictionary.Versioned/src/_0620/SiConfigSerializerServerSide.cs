/*
 * Converts SI_CONFIG messages on the server side between the unversioned model and the 0620 wire
 * message classes. For an outgoing message, the shared GenericMapper first maps the unversioned
 * object to its 0620 message. GenericEp2Serializer.Serialize then receives that message together
 * with the logger and model repository. Incoming messages take the reverse path:
 * GenericEp2Serializer.Deserialize builds the 0620 message from the XDocument and the caller's
 * encrypted items, and only then does the mapper produce the unversioned type. The three
 * collaborators are injected once and shared by every method, and no method keeps its own state
 * between calls.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
    // Versioned entry point for SI_CONFIG message serialization that is based on protocol version 0620
    public class SiConfigSerializerServerSide : Unversioned.Serialization.ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Used in both directions: MapOutgoing turns unversioned objects into 0620 messages, and
        /// MapIncoming turns deserialized 0620 messages back.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Handed unchanged to every GenericEp2Serializer call.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Also handed unchanged to every GenericEp2Serializer call, along with the logger.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the collaborators as given, without null checks; every method below relies on all
        /// three.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region Serialization of SI_CONFIG messages

        /// <summary>
        /// Mapping comes before serialization, so the serializer only ever sees the 0620
        /// ActivateConfigDataNotificationMessage, and its SerializationResponse is returned as is.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(Unversioned.Messages.SICONFIG.ActivateConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// Same two steps for config data: the unversioned ConfigDataNotification becomes a
        /// ConfigDataNotificationMessage, which is then serialized.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(Unversioned.Messages.SICONFIG.ConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The generic arguments pair the unversioned ConfigDataRequest with
        /// ConfigDataRequestMessage, so changing either message type means changing this pairing.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(Unversioned.Messages.SICONFIG.ConfigDataRequest response)
        {
            var msg = this.mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// Maps the removal notification to its 0620 message and serializes it through the same
        /// shared logger and repository.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(Unversioned.Messages.SICONFIG.RemoveConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The reset notification follows the identical map-then-serialize path.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(Unversioned.Messages.SICONFIG.ResetTerminalNotification response)
        {
            var msg = this.mapper.MapOutgoing<ResetTerminalNotification, ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The session end is mapped to SessionEndMessage before serializing, like every other
        /// outgoing SI_CONFIG message.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(Unversioned.Messages.SICONFIG.SessionEnd response)
        {
            var msg = this.mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        #endregion Serialization of SI_CONFIG messages

        #region Deserialization of SI_CONFIG messages

        /// <summary>
        /// The XML and the caller's encrypted items are first deserialized into the 0620
        /// ActivateConfigDataAckMessage; the mapper then produces the unversioned ack. The
        /// encrypted-item list is passed straight through.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// Same order for the config data ack: deserialize into the 0620 message first, then map it
        /// back.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ConfigDataAck>(message);
        }

        /// <summary>
        /// Reads the config data response as a 0620 message, then maps it to the unversioned
        /// ConfigDataResponse.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ConfigDataResponse>(message);
        }

        /// <summary>
        /// Deserializes the removal ack into its 0620 message before mapping it.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<RemoveConfigDataAck>(message);
        }

        /// <summary>
        /// The reset ack takes the same two steps, with the caller's encrypted items passed
        /// through.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ResetTerminalAck>(message);
        }

        /// <summary>
        /// The session start is deserialized into SessionStartMessage, then mapped to the
        /// unversioned type.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<SessionStartMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<SessionStart>(message);
        }

        #endregion Deserialization of SI_CONFIG messages
    }
}
