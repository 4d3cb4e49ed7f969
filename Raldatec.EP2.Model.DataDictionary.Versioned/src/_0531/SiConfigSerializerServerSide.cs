/*
 * Converts between the unversioned SICONFIG message model and the version 0531 SICONFIG message
 * classes on the server side. Each Deserialize method first reads the incoming XDocument into the
 * matching versioned message through GenericEp2Serializer, passing along the caller's encrypted
 * items. It then maps that message to the unversioned type with MapIncoming. Each Serialize method
 * runs the other way: MapOutgoing builds the versioned message first, then GenericEp2Serializer
 * turns it into a SerializationResponse. The logger, model repository and mapper are set once in
 * the constructor and shared by every method.
 */
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Converts between unversioned SICONFIG types and the _0531 message classes in both
        /// directions.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed to GenericEp2Serializer together with the logger on every call; this class never
        /// uses either of them directly.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the three dependencies as given, with no null checks.
        /// </summary>
        public SiConfigSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Nothing here catches exceptions, so any failure while parsing or mapping reaches the
        /// caller unchanged.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The generic argument selects the SICONFIG message class the XML is read into;
            // encryptedItems is passed straight through and never inspected here.
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.ActivateConfigDataAckMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            // Callers get only the unversioned type back, so they stay independent of the _0531
            // classes.
            return this.mapper.MapIncoming<ActivateConfigDataAck>(ep2Message);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.ConfigDataAckMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<ConfigDataAck>(ep2Message);
        }

        /// <summary>
        /// Reads ConfigDataResponseMessage; unlike the SIINIT serializers, this class also handles
        /// a config data request and response pair.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.ConfigDataResponseMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<ConfigDataResponse>(ep2Message);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.RemoveConfigDataAckMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<RemoveConfigDataAck>(ep2Message);
        }

        /// <summary>
        /// Reset terminal acknowledgement, another message the SIINIT serializers do not cover.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.ResetTerminalAckMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<ResetTerminalAck>(ep2Message);
        }

        /// <summary>
        /// Uses SICONFIG.SessionStartMessage, not the SIINIT class of the same name, so the
        /// namespace prefix matters when editing.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ep2Message = GenericEp2Serializer.Deserialize<
                _0531.Messages.SICONFIG.SessionStartMessage>(
                    this.logger, this.modelRepository, request, encryptedItems);

            return this.mapper.MapIncoming<SessionStart>(ep2Message);
        }

        /// <summary>
        /// The outgoing direction reverses the order: map to the versioned class first, then
        /// serialize that.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            // Both type arguments are explicit: the unversioned source comes first and the _0531
            // SICONFIG message class second.
            var mappedResponse = this.mapper.MapOutgoing<
                ActivateConfigDataNotification,
                _0531.Messages.SICONFIG.ActivateConfigDataNotificationMessage>(response);

            // The serializer only ever sees the mapped versioned message, never the unversioned
            // input.
            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                ConfigDataNotification,
                _0531.Messages.SICONFIG.ConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        /// <summary>
        /// The parameter is called response here too, though it carries the outgoing
        /// ConfigDataRequest.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                ConfigDataRequest,
                _0531.Messages.SICONFIG.ConfigDataRequestMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                RemoveConfigDataNotification,
                _0531.Messages.SICONFIG.RemoveConfigDataNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                ResetTerminalNotification,
                _0531.Messages.SICONFIG.ResetTerminalNotificationMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }

        /// <summary>
        /// Maps into SICONFIG.SessionEndMessage; the SIINIT serializers use a separate class with
        /// the same name.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var mappedResponse = this.mapper.MapOutgoing<
                SessionEnd,
                _0531.Messages.SICONFIG.SessionEndMessage>(response);

            return GenericEp2Serializer.Serialize(
                this.logger, this.modelRepository, mappedResponse);
        }
    }
}
