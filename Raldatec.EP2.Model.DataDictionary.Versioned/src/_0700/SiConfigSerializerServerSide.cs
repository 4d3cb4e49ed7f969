/*
 * Converts SICONFIG messages for the server end, between the unversioned model and the 0700
 * SICONFIG message classes. A read passes the XML to GenericEp2Serializer.Deserialize, which
 * produces a 0700 message type, and GenericMapper.MapIncoming turns that into the unversioned
 * object. A write takes the reverse path: MapOutgoing to the 0700 type, then Serialize into a
 * SerializationResponse. All methods share the logger, model repository and mapper given to the
 * constructor, keep no other state, and need no particular call order. Acks, ConfigDataResponse
 * and SessionStart are read; notifications, ConfigDataRequest and SessionEnd are written.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using MsgVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    /// <summary>
    /// Server role of ISiConfigSerializerServerSide for version 0700. The MsgVersioned alias points
    /// every versioned type at the _0700 SICONFIG namespace, and that alias is what fixes the
    /// version.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Translates between unversioned and 0700 message objects in both directions, and every
        /// method calls it exactly once.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the three collaborators as given, and every method relies on all of them.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The type argument given to Deserialize decides which 0700 message shape the XML is read
        /// as, and the MapIncoming target decides the returned type.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The caller's encryptedItems go to the generic deserializer unchanged, together with
            // the request document.
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(input);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(input);
        }

        /// <summary>
        /// Of the serializers here, ConfigDataResponse is read only by this SICONFIG one;
        /// SiInitSerializerServerSide has no such method.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(input);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(input);
        }

        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(input);
        }

        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(input);
        }

        /// <summary>
        /// Mapping comes first because Serialize is given the versioned message object, not the
        /// unversioned one.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<ActivateConfigDataNotification, MsgVersioned.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<ConfigDataNotification, MsgVersioned.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        /// <summary>
        /// The parameter is the outgoing request; it is named response only like the other
        /// Serialize methods.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var input = mapper.MapOutgoing<ConfigDataRequest, MsgVersioned.ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<RemoveConfigDataNotification, MsgVersioned.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        /// <summary>
        /// ResetTerminalNotification is written here and its ack is read by
        /// DeserializeResetTerminalAck above; the SIINIT serializers have no such methods.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var input = mapper.MapOutgoing<ResetTerminalNotification, MsgVersioned.ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        /// <summary>
        /// SessionEnd is the outgoing counterpart of the SessionStart read by
        /// DeserializeSessionStart.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var input = mapper.MapOutgoing<SessionEnd, MsgVersioned.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }
    }
}
