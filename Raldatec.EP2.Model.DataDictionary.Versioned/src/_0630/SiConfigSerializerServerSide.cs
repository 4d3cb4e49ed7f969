/*
 * Converts SICONFIG messages between version 0630 XML and the version-independent message model on
 * the server side. Incoming acks, the config data response and the session start are parsed from
 * an XDocument into the versioned Message-suffixed types by GenericEp2Serializer, and the mapper
 * then turns them into the unversioned types. Outgoing notifications, the config data request and
 * the session end take the reverse path: they are mapped first and serialized last. The three
 * collaborators are injected once and shared read-only by every method, and no method depends on
 * another having run.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    using System.Collections.Generic;
    using System.Xml.Linq;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.Security;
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

    /// <summary>
    /// The using aliases above bind the short message names to the unversioned SICONFIG types.
    /// Public signatures therefore expose only version-independent models, while the versioned
    /// types are named with their Message suffix or the Messages.SICONFIG prefix.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Converts between versioned and unversioned message types. MapIncoming is given only the
        /// target type, while MapOutgoing is given both source and target.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed, together with the logger, into every GenericEp2Serializer call.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the three dependencies as given, without checks.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Incoming pattern shared by all six Deserialize methods. The XML is first parsed into the
        /// versioned message type, with the caller's encrypted item list handed to the serializer.
        /// Only then is it mapped to the unversioned result, because the mapper works on the parsed
        /// object rather than on XML.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(r);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(r);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(r);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(r);
        }

        /// <summary>
        /// ResetTerminalAck is read here, while ResetTerminalNotification is written by
        /// SerializeResetTerminalNotification. The class holds no state linking the two.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(r);
        }

        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var r = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(r);
        }

        /// <summary>
        /// Outgoing pattern shared by all six Serialize methods. The unversioned model is mapped to
        /// its versioned 0630 message first, because GenericEp2Serializer is given the versioned
        /// type. The SerializationResponse it builds is returned directly.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<ActivateConfigDataNotification, Messages.SICONFIG.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<ConfigDataNotification, Messages.SICONFIG.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        /// <summary>
        /// The parameter is named response, as in the other Serialize methods, but the argument is
        /// the outgoing ConfigDataRequest itself.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var r = mapper.MapOutgoing<ConfigDataRequest, Messages.SICONFIG.ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var r = mapper.MapOutgoing<RemoveConfigDataNotification, Messages.SICONFIG.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var r = mapper.MapOutgoing<ResetTerminalNotification, Messages.SICONFIG.ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var r = mapper.MapOutgoing<SessionEnd, Messages.SICONFIG.SessionEndMessage>(response);
            // Serialization uses the same logger and repository instances as deserialization.
            return GenericEp2Serializer.Serialize(logger, modelRepository, r);
        }
    }
}
