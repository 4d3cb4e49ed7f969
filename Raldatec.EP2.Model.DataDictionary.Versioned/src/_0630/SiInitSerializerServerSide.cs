/*
 * Converts SIINIT messages between version 0630 XML and the unversioned message model on the
 * server side. It writes the config data, activate and remove notifications and the session end,
 * and reads the session start and the matching acks. Writing maps the unversioned model to the
 * versioned Message type and then serializes it. Reading parses the XDocument, with the caller's
 * encrypted item list, into the versioned type and then maps it back. The methods share only the
 * three read-only collaborators set in the constructor, so they can be called in any order.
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
    /// Here the versioned types are written without a namespace prefix.
    /// ConfigDataNotificationMessage and the others resolve through the using of the versioned
    /// _0630 SIINIT messages namespace, while the aliases keep the short names on the unversioned
    /// types.
    /// </summary>
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        /// <summary>
        /// The field set matches the other serializers: the mapper handles type conversion, and the
        /// logger and repository are handed to each GenericEp2Serializer call.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Mapping must come first because GenericEp2Serializer.Serialize is given the versioned
        /// message, not the unversioned model.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var r = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        /// <summary>
        /// The encrypted item list comes from the caller, unlike the client-side class, which
        /// always passes a new empty list.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(r);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(r);
        }

        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(r);
        }

        /// <summary>
        /// Follows the same map-then-serialize order as SerializeConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        /// <summary>
        /// Parses into RemoveConfigDataAckMessage before mapping. The result type is the
        /// unversioned RemoveConfigDataAck named by the alias.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(r);
        }
    }
}
