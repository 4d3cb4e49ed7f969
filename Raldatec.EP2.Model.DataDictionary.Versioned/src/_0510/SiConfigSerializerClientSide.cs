/*
 * Converts v5.10 si.CONFIG traffic on the terminal side between XML envelopes and the unversioned
 * domain messages. Incoming messages arrive as an XDocument and follow one path:
 * GenericEp2Serializer builds the versioned _0510 message class, then the mapper turns it into the
 * unversioned type. Outgoing messages take the reverse path: the mapper builds the versioned
 * message, and GenericEp2Serializer turns it into a SerializationResponse. The three fields are
 * set once in the constructor and are only read afterwards, so the methods keep no state between
 * calls.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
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
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;
    using Unversioned.Serialization;

    /// <summary>
    /// EP2 terminal endpoint for v5.10
    /// </summary>
    public class SiConfigSerializerClientSide : ISiConfigSerializerClientSide
    {
        /// <summary>
        /// Translates in both directions between unversioned domain types and the _0510 message
        /// classes; incoming mapping names only the target type, outgoing mapping names both source
        /// and target.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Passed unchanged to every GenericEp2Serializer call, together with the repository below.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// SiConfigSerializer constructor
        /// </summary>
        /// <param name="modelRepository">a repository for all security, schema, domain and registration info for this EP2 version</param>
        /// <param name="logger">a logger</param>
        /// <param name="mapper">a bi-directional mapper to/from domain entities</param>
        public SiConfigSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // No null checks are made here, so a missing dependency appears only when a method
            // first uses it.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <inheritdoc />
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A new, empty EncryptedDataElementExpanded list is passed on every Deserialize call
            // in this class; it is never kept or read afterwards.
            var activateConfigDataNotification = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            // The aliases at the top of the file make ActivateConfigDataNotification mean the
            // Unversioned.Messages.SICONFIG type, so the result is the domain object and not the
            // _0510 message class.
            return this.mapper.MapIncoming<ActivateConfigDataNotification>(activateConfigDataNotification);
        }

        /// <inheritdoc />
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            // The generic argument selects the versioned class to parse into, so the XDocument
            // must hold a config data notification.
            var configDataNotificationMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            // Mapping runs only after Deserialize has returned a message; any exception from
            // either step goes straight to the caller.
            return this.mapper.MapIncoming<ConfigDataNotification>(configDataNotificationMessage);
        }

        /// <inheritdoc />
        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var removeConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            // Same two-step pattern as above: deserialize into the versioned class, then map to
            // the unversioned RemoveConfigDataNotification.
            return this.mapper.MapIncoming<RemoveConfigDataNotification>(removeConfigDataNotificationMessage);
        }

        /// <inheritdoc />
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            // SessionEnd is only ever deserialized here, while SessionStart is only serialized
            // below, so this side receives the end and sends the start of a session.
            var sessionEndMessage = GenericEp2Serializer.Deserialize<SessionEndMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<SessionEnd>(sessionEndMessage);
        }

        /// <inheritdoc />
        public ResetTerminalNotification DeserializeResetTerminalNotification(XDocument response)
        {
            var resetTerminalNotificationMessage = GenericEp2Serializer.Deserialize<ResetTerminalNotificationMessage>(
                this.logger,
                this.modelRepository, 
                response, 
                new List<EncryptedDataElementExpanded>());

            // The result is the unversioned ResetTerminalNotification; its answer is built with
            // SerializeResetTerminalAck.
            return this.mapper.MapIncoming<ResetTerminalNotification>(resetTerminalNotificationMessage);
        }

        /// <inheritdoc />
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument response)
        {
            // This request is incoming; its reply goes out through SerializeConfigDataResponse at
            // the end of the class.
            var configDataRequestMessage = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(
                this.logger,
                this.modelRepository, 
                response, 
                new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<ConfigDataRequest>(configDataRequestMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            // Outgoing path: the domain ack is mapped to the _0510 message first, because
            // Serialize is given the versioned message and not the domain object.
            var activateConfigDataAckMessage = this.mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);

            // The message is returned as a SerializationResponse instead of being written to a
            // stream, unlike the streaming mi.REC and mi.SUBM serializers, which need a Start call
            // first.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, activateConfigDataAckMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var configDataAckMessage = this.mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);

            // No call order is enforced, so each Serialize method can be called on its own.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataAckMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var removeConfigDataAckMessage = this.mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);

            // Same map-then-serialize pattern, producing the ack for a remove config data
            // notification.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, removeConfigDataAckMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            var sessionStartMessage = this.mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);

            // SessionStart is the one outgoing message here that is not an ack or a response to an
            // incoming message.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, sessionStartMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeResetTerminalAck(ResetTerminalAck resetTerminalAck)
        {
            var resetTerminalAckMessage = this.mapper.MapOutgoing<ResetTerminalAck, ResetTerminalAckMessage>(resetTerminalAck);

            // Built as the answer to a ResetTerminalNotification deserialized above.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, resetTerminalAckMessage);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse configDataResponse)
        {
            var configDataResponseMessage = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(configDataResponse);

            // Completes the request and response pair begun by DeserializeConfigDataRequest.
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataResponseMessage);
        }
    }
}
