/*
 * Converts SIINIT messages for the server end, between the unversioned model and the 0700 SIINIT
 * message classes. A read goes from the XML through GenericEp2Serializer.Deserialize into a 0700
 * type and then through MapIncoming. A write goes through MapOutgoing to a 0700 type and then
 * through Serialize into a SerializationResponse. It has the same shape as
 * SiConfigSerializerServerSide but uses the SIINIT namespace and has no ConfigDataRequest,
 * ConfigDataResponse or ResetTerminal methods. It writes what SiInitSerializerClientSide reads and
 * reads what the client side writes.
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
    /// Server role of ISiInitSerializerServerSide for 0700. The MsgVersioned alias points at the
    /// _0700 SIINIT types, not SICONFIG, even where the type names match.
    /// </summary>
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the collaborators as given, and they are the only state the methods share.
        /// </summary>
        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }
        
        /// <summary>
        /// Mapping comes first because Serialize takes the versioned ConfigDataNotificationMessage
        /// rather than the unversioned object.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<ConfigDataNotification, MsgVersioned.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<ActivateConfigDataNotification, MsgVersioned.ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var input = mapper.MapOutgoing<SessionEnd, MsgVersioned.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        /// <summary>
        /// Unlike the client side, reads here take the caller's encryptedItems and pass them to
        /// Deserialize unchanged.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(input);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(input);
        }

        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(input);
        }

        /// <summary>
        /// Pairs with DeserializeRemoveConfigDataAck below, which reads the matching ack through
        /// the same 0700 SIINIT types.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var input = mapper.MapOutgoing<RemoveConfigDataNotification, MsgVersioned.RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, input);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var input = GenericEp2Serializer.Deserialize<MsgVersioned.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(input);
        }
    }
}
