/*
 * Handles SIINIT messages on the server side of protocol version 0620 and mirrors the client-side
 * serializer. It serializes the config data, activation and removal notifications and the session
 * end. It deserializes the session start and the three acknowledgements. Outgoing objects are
 * mapped to 0620 messages by the GenericMapper and then passed to GenericEp2Serializer.Serialize.
 * Incoming XDocuments go through GenericEp2Serializer.Deserialize together with the caller's
 * encrypted items before the mapper returns unversioned types. All methods share the three
 * collaborators injected at construction.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
    // Versioned entry point for SIINIT message serialization that is based on protocol version 0620.
    public class SiInitSerializerServerSide : Unversioned.Serialization.ISiInitSerializerServerSide
    {
        /// <summary>
        /// Maps unversioned objects to 0620 messages on the way out and back on the way in.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Given to every GenericEp2Serializer call without change.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Also forwarded unchanged, next to the logger, to each GenericEp2Serializer call.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the collaborators as passed in, with no null checks.
        /// </summary>
        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region Serialization of SIINIT messages

        /// <summary>
        /// Mapping precedes serialization, so the serializer receives the 0620
        /// ConfigDataNotificationMessage, and its SerializationResponse is returned directly.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(Unversioned.Messages.SIINIT.ConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The activation notification takes the same two steps.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(Unversioned.Messages.SIINIT.ActivateConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The session end is mapped to SessionEndMessage, then serialized.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(Unversioned.Messages.SIINIT.SessionEnd response)
        {
            var msg = this.mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        #endregion Serialization of SIINIT messages

        #region Deserialization of SIINIT messages

        /// <summary>
        /// Here the caller's encrypted items are passed through to deserialization, unlike on the
        /// client side; the mapper only runs on the finished 0620 message.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<SessionStartMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<SessionStart>(message);
        }

        /// <summary>
        /// The config data ack is deserialized with the caller's encrypted items, then mapped.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ConfigDataAck>(message);
        }

        /// <summary>
        /// Same order for the activation ack: parse the 0620 message first, then map it.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// Although it sits in the deserialization region, this is an outgoing call and follows the
        /// map-then-serialize path of the methods above.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(Unversioned.Messages.SIINIT.RemoveConfigDataNotification response)
        {
            var msg = this.mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// Deserializes the removal ack into its 0620 message with the caller's encrypted items,
        /// then maps it to the unversioned type.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<RemoveConfigDataAck>(message);
        }

        #endregion Deserialization of SIINIT messages
    }
}
