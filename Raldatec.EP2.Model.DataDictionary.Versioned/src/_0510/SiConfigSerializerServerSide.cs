using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using System.Collections.Generic;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    /// <summary>
    /// EP+ Serializer for SI-Config messages, server side.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Incoming messages are read into the _0510 message classes and then mapped to the
        /// version-independent model, and outgoing models are mapped the other way before writing,
        /// so this mapper is the only link between protocol version 0510 and the shared model.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Initializes a new instance of the <see cref="SiConfigSerializerServerSide" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public SiConfigSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            // The three dependencies are stored as given; no call in this class checks them for
            // null, so a missing one surfaces only when the first message is serialized or
            // deserialized.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Deserializes the activate config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Decrypted elements reach this message only through encryptedItems; the XML is first
            // read into the 0510 SI-Config wire type, and that type fixes which elements are
            // accepted.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.ActivateConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            // Mapping comes after deserialization because the mapper works on the typed 0510
            // message, not on the XML, so a shape the 0510 type cannot hold fails before any
            // mapping is done.
            return mapper.MapIncoming<ActivateConfigDataAck>(message);
        }

        /// <summary>
        /// Deserializes the config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ConfigDataAck DeserializeConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The SI-Config namespace is chosen on purpose: the SI-Init types of the same name are
            // different wire types, and using them here would read the document against the other
            // message set.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.ConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ConfigDataAck>(message);
        }

        /// <summary>
        /// Deserializes the config data response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ConfigDataResponse DeserializeConfigDataResponse(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The same encryptedItems list is handed straight to the generic deserializer, so the
            // caller decides which encrypted elements this config data response can resolve.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.ConfigDataResponseMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ConfigDataResponse>(message);
        }

        /// <summary>
        /// Deserializes the remove config data ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.RemoveConfigDataAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<RemoveConfigDataAck>(message);
        }

        /// <summary>
        /// Deserializes the reset terminal ack.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public ResetTerminalAck DeserializeResetTerminalAck(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Only acknowledgements and the session start are read on the server side, because
            // these are the messages the terminal sends to the server.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.ResetTerminalAckMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<ResetTerminalAck>(message);
        }

        /// <summary>
        /// Deserializes the session start.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted items.</param>
        /// <returns></returns>
        public SessionStart DeserializeSessionStart(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // A session start is read like every other incoming message, so any encrypted elements
            // it carries have to be in encryptedItems before this call.
            var message = GenericEp2Serializer.Deserialize<_0510.Messages.SICONFIG.SessionStartMessage>(
                this.logger, this.modelRepository, request, encryptedItems);

            return mapper.MapIncoming<SessionStart>(message);
        }

        /// <summary>
        /// Serializes the activate config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            // Outgoing messages are mapped from the model to the 0510 SI-Config type before
            // writing, so any model field that the 0510 mapping leaves out is not in the output
            // document.
            var message = mapper.MapOutgoing<ActivateConfigDataNotification,
                _0510.Messages.SICONFIG.ActivateConfigDataNotificationMessage>(response);

            // Serializing takes no encrypted-item list, so whatever an outgoing message must carry
            // is set during mapping and nothing is added afterwards.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<ConfigDataNotification, 
                _0510.Messages.SICONFIG.ConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the config data request.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var message = mapper.MapOutgoing<ConfigDataRequest, 
                _0510.Messages.SICONFIG.ConfigDataRequestMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the remove config data notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var message = mapper.MapOutgoing<RemoveConfigDataNotification,
                _0510.Messages.SICONFIG.RemoveConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the reset terminal notification.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var message = mapper.MapOutgoing<ResetTerminalNotification,
                _0510.Messages.SICONFIG.ResetTerminalNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the session end.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            // A session end is mapped and written in the same two steps as the notifications,
            // which keeps every outgoing SI-Config message on one serialization path.
            var message = mapper.MapOutgoing<SessionEnd,
                _0510.Messages.SICONFIG.SessionEndMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }
    }
}
