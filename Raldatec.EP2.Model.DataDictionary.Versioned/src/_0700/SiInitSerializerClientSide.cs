/*
 * Converts SIINIT messages for the client end, between the unversioned model and the 0700 SIINIT
 * message classes. Incoming XML is read by GenericEp2Serializer.Deserialize into a 0700 type and
 * then mapped to the unversioned one with MapIncoming. Outgoing objects are mapped with
 * MapOutgoing and serialized into a SerializationResponse. The methods mirror
 * SiInitSerializerServerSide: what the server writes (notifications, SessionEnd) is read here, and
 * what the server reads (acks, SessionStart) is written here. The logger, repository and mapper
 * are the only shared state.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using MsgVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    /// <summary>
    /// Client role of ISiInitSerializerClientSide for version 0700; the MsgVersioned alias fixes
    /// the _0700 SIINIT namespace for every versioned type.
    /// </summary>
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Keeps the arguments as given, and all methods need all three.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Takes no encrypted items from the caller. A new empty list is built on each call and
        /// passed to Deserialize, so no list is shared between calls.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification>(input);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(input);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.RemoveConfigDataNotificationMessage>(
                logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(input);
        }

        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(input);
        }

        /// <summary>
        /// Maps to ActivateConfigDataAckMessage before serializing, because Serialize works on the
        /// versioned object.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            var request = mapper.MapOutgoing<ActivateConfigDataAck, MsgVersioned.ActivateConfigDataAckMessage>(activateConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, request);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            var request = mapper.MapOutgoing<ConfigDataAck, MsgVersioned.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, request);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            var request = mapper.MapOutgoing<RemoveConfigDataAck, MsgVersioned.RemoveConfigDataAckMessage>(removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, request);
        }


        /// <summary>
        /// Writes SessionStart as the 0700 SIINIT message that
        /// SiInitSerializerServerSide.DeserializeSessionStart reads.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart
            
            )
        {
            var request = mapper.MapOutgoing<SessionStart, MsgVersioned.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, request);
        }
    }
}
