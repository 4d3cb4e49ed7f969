/*
 * Converts the 0520 SI-INIT messages between XML and the Unversioned objects used on the client
 * side. Its shape matches the SI CONFIG client serializer, but it uses the SIINIT namespaces. Four
 * incoming types are parsed from XDocuments by GenericEp2Serializer.Deserialize and mapped with
 * MapIncoming. Four outgoing types are mapped with MapOutgoing and then serialized into a
 * SerializationResponse. There is no ResetTerminal or ConfigDataRequest/ConfigDataResponse
 * exchange here.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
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
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    /// <summary>
    /// Class for serialization and deserialization of the UnEp2 SI-INIT messages.
    /// The Unversioned versions of these version-specific message objects are stored in
    /// a clientside library (in the IUnEp2Client interface) that can be used from the Unilink operator GUI.
    /// </summary>
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        /// <summary>
        /// Maps between versioned SIINIT message objects and their Unversioned counterparts, once
        /// per method call.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Forwarded to GenericEp2Serializer only.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed with the logger into each serializer call.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the given instances; all eight methods share them, and no other state exists.
        /// </summary>
        public SiInitSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The short names resolve to the Unversioned SIINIT classes through the aliases, and the
        /// versioned ones carry the Message suffix from the SIINIT messages namespace.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(
            XDocument response)
        {
            // Like the SI CONFIG client serializer, this passes an empty encrypted-items list, so
            // no encrypted data elements reach the deserializer.
            var versionedMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            // Mapping follows parsing because MapIncoming works on the versioned message object.
            return mapper.MapIncoming<ActivateConfigDataNotification>(versionedMessage);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(versionedMessage);
        }

        /// <summary>
        /// The same parse-then-map path, through RemoveConfigDataNotificationMessage.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(versionedMessage);
        }

        /// <summary>
        /// Reads the SIINIT session end through SessionEndMessage.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<SessionEndMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(versionedMessage);
        }

        /// <summary>
        /// Outgoing path: each Unversioned object is mapped first, because Serialize takes the
        /// versioned message.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(
            ActivateConfigDataAck activateConfigDataAck)
        {
            var message = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            // Returns the serializer's SerializationResponse unchanged.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataAck(
            ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Acknowledges a notification read by DeserializeRemoveConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(
            RemoveConfigDataAck removeConfigDataAck)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// The only outgoing SIINIT message in this class that is not an acknowledgement.
        /// </summary>
        public SerializationResponse SerializeSessionStart(
            SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            // The result goes back to the caller without any checks by this class.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
