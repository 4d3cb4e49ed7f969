/*
 * Converts SIINIT messages between version 0630 XML and the unversioned message model for the
 * client side, mirroring the server-side SIINIT serializer: it reads notifications and the session
 * end, and writes acks and the session start. Reading parses the XDocument into the versioned
 * Message type and then maps it to the unversioned type, while writing maps first and then
 * serializes. Unlike the server-side classes, the Deserialize methods accept no encrypted item
 * list.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.Security;
    using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
    using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
    using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
    using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
    using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
    using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
    using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
    using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;

    /// <summary>
    /// The aliases above bind the short names to the unversioned SIINIT types. The versioned types
    /// are referenced through their Message suffix or the Messages.SIINIT prefix.
    /// </summary>
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        /// <summary>
        /// Shared read-only by every method and set once in the constructor.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// A fresh empty encrypted item list is passed on each call, so no encrypted elements are
        /// supplied to the serializer and no list is shared between calls. The parsed message is
        /// then mapped to the unversioned type.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            var m = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification>(m);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var m = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(m);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var m = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(m);
        }

        /// <summary>
        /// Uses the same versioned SessionEndMessage type that the server-side SIINIT serializer
        /// writes in SerializeSessionEnd.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var m = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(m);
        }

        /// <summary>
        /// Outgoing pattern shared by the four Serialize methods. The unversioned model is mapped
        /// to its versioned 0630 message, then GenericEp2Serializer writes it, and its
        /// SerializationResponse is returned directly.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var r = mapper.MapOutgoing<ActivateConfigDataAck, Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var r = mapper.MapOutgoing<ConfigDataAck, Messages.SIINIT.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var r = mapper.MapOutgoing<RemoveConfigDataAck, Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        /// <summary>
        /// The session start is written on this side, while the server-side SIINIT class reads it
        /// in DeserializeSessionStart together with an encrypted item list.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var r = mapper.MapOutgoing<SessionStart, Messages.SIINIT.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }
    }
}
