/*
 * Handles SIINIT messages on the client side of protocol version 0620. It serializes the
 * acknowledgements and the session start that this side emits, and deserializes the notifications
 * and session end it reads. For outgoing objects, the GenericMapper maps them to 0620 message
 * classes before GenericEp2Serializer produces a SerializationResponse. Incoming XDocuments are
 * parsed into 0620 messages first and mapped to unversioned types afterwards. Unlike the
 * server-side serializers, its deserialize methods take no encrypted items and pass a new empty
 * list instead.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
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
    public class SiInitSerializerClientSide : Unversioned.Serialization.ISiInitSerializerClientSide
    {
        /// <summary>
        /// Converts between unversioned SIINIT objects and 0620 messages in both directions.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Forwarded unchanged, together with the model repository, to each GenericEp2Serializer
        /// call.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Keeps the injected collaborators without checking them, and all eight methods use all
        /// three.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region Serialization of SIINIT messages

        /// <summary>
        /// Maps the activation ack to its 0620 message before serialization, so the serializer
        /// never handles unversioned objects.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var msg = this.mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// Same map-then-serialize path for the config data ack.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var msg = this.mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The removal ack is mapped to RemoveConfigDataAckMessage, then serialized.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var msg = this.mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        /// <summary>
        /// The session start is mapped and serialized like the acks above.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var msg = this.mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, msg);
        }

        #endregion Serialization of SIINIT messages

        #region Deserialization of SIINIT messages

        /// <summary>
        /// Passes a new empty encrypted-item list on each call, so deserialization works from the
        /// XDocument alone; the resulting 0620 message is then mapped to the unversioned
        /// notification.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(message);
        }

        /// <summary>
        /// Also deserializes with an empty encrypted-item list, then maps the config data
        /// notification back.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<ConfigDataNotification>(message);
        }

        /// <summary>
        /// The removal notification follows the same path: parse into the 0620 message, then map.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<RemoveConfigDataNotification>(message);
        }

        /// <summary>
        /// Reads the session end into SessionEndMessage with no encrypted items, then maps it to
        /// the unversioned type.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var message = GenericEp2Serializer.Deserialize<SessionEndMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<SessionEnd>(message);
        }

        #endregion Deserialization of SIINIT messages
    }
}
