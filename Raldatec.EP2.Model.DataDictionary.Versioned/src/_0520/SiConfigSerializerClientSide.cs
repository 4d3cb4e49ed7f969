/*
 * Converts the 0520 SI CONFIG messages between XML and the Unversioned objects that a client works
 * with. Each incoming XDocument is first parsed into its versioned Message class by
 * GenericEp2Serializer.Deserialize and then turned into the Unversioned object by
 * GenericMapper.MapIncoming. Each outgoing Unversioned object goes the other way: MapOutgoing
 * first, then GenericEp2Serializer.Serialize. The six types read here are the six that
 * SiConfigSerializerServerSide writes, and the six written here are the six it reads. The only
 * state is the three constructor dependencies, shared by every call, so the methods can be called
 * in any order.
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
    /// The Unversioned versions of these version-specific message objects are stored in
    /// a clientside library (in the IUnEp2Client interface) that can be used from the Unilink operator GUI.
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        /// <summary>
        /// Turns versioned message objects into Unversioned ones with MapIncoming, and does the
        /// reverse with MapOutgoing; every method in this class uses it exactly once.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Never written to by this class itself; it is only handed on to GenericEp2Serializer
        /// together with the model repository.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed alongside the logger into each Serialize and Deserialize call; this class reads
        /// nothing from it directly.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the dependencies as given, and all twelve methods then use the same instances.
        /// </summary>
        public SiConfigSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(
            XDocument response)
        {
            // A fresh empty list is passed as the encrypted-items argument, so on the client side
            // the deserializer gets no encrypted data elements. The server-side serializer passes
            // the caller's list instead.
            var versionedMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            // Mapping can only follow deserialization, because MapIncoming takes the versioned
            // ActivateConfigDataNotificationMessage and not XML. The result type is the
            // Unversioned class fixed by the using alias.
            return mapper.MapIncoming<ActivateConfigDataNotification>(versionedMessage);
        }

        /// <summary>
        /// Same parse-then-map path as above, with ConfigDataNotificationMessage as the
        /// intermediate versioned type.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(versionedMessage);
        }

        /// <summary>
        /// Reads the removal notification through RemoveConfigDataNotificationMessage, again with
        /// an empty encrypted-items list.
        /// </summary>
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(versionedMessage);
        }

        /// <summary>
        /// SessionEnd here is the Unversioned SICONFIG class, chosen by the alias; its versioned
        /// counterpart is SessionEndMessage.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<SessionEndMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(versionedMessage);
        }

        /// <summary>
        /// Pairs with SerializeResetTerminalAck below. SiInitSerializerClientSide has no
        /// ResetTerminal methods.
        /// </summary>
        public ResetTerminalNotification DeserializeResetTerminalNotification(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ResetTerminalNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ResetTerminalNotification>(versionedMessage);
        }

        /// <summary>
        /// Pairs with SerializeConfigDataResponse, the other request/response exchange that only SI
        /// CONFIG has here.
        /// </summary>
        public ConfigDataRequest DeserializeConfigDataRequest(
            XDocument response)
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<ConfigDataRequest>(versionedMessage);
        }

        /// <summary>
        /// Outgoing path: the Unversioned ack is mapped first, because
        /// GenericEp2Serializer.Serialize works on the versioned ActivateConfigDataAckMessage.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(
            ActivateConfigDataAck activateConfigDataAck)
        {
            // MapOutgoing needs both the source and target types spelled out, since the target
            // cannot be inferred from the argument.
            var message = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
            // The SerializationResponse is returned exactly as the serializer produced it; this
            // class does not inspect it.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataAck(
            ConfigDataAck configDataAck)
        {
            var message = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// The remove acknowledgement is mapped to RemoveConfigDataAckMessage before it is
        /// serialized.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataAck(
            RemoveConfigDataAck removeConfigDataAck)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Writes the message that SiConfigSerializerServerSide reads with DeserializeSessionStart.
        /// </summary>
        public SerializationResponse SerializeSessionStart(
            SessionStart sessionStart)
        {
            var message = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Answers a ResetTerminalNotification read by DeserializeResetTerminalNotification above.
        /// </summary>
        public SerializationResponse SerializeResetTerminalAck(
            ResetTerminalAck resetTerminalAck)
        {
            var message = mapper.MapOutgoing<ResetTerminalAck, ResetTerminalAckMessage>(resetTerminalAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Sends the reply to a ConfigDataRequest read by DeserializeConfigDataRequest.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(
            ConfigDataResponse configDataResponse)
        {
            var message = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(configDataResponse);
            // As in the other outgoing methods, any failure handling inside Serialize is left to
            // the serializer and to the caller of this method.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

    }
}
