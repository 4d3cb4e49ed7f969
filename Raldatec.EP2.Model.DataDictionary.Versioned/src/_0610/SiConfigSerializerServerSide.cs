/*
 * Converts SICONFIG messages on the server side between XML and the unversioned model, using the
 * 0610 message classes as the intermediate form. For incoming XML,
 * GenericEp2Serializer.Deserialize builds a 0610 class with a Message suffix from the document and
 * the caller's encrypted items, and GenericMapper.MapIncoming then turns it into the unversioned
 * type. Outgoing objects go the other way: MapOutgoing builds the 0610 class and
 * GenericEp2Serializer.Serialize turns it into a SerializationResponse. Every method uses the same
 * logger, model repository and mapper from readonly fields. The class keeps no per-call state, so
 * its methods can be called in any order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;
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
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    /// <summary>
    /// Implements ISiConfigSerializerServerSide for version 0610 with six deserializers for
    /// incoming messages and six serializers for outgoing ones.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// The mapper, logger and repository are shared by every method. The constructor assigns
        /// them once and nothing replaces them afterwards.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// The constructor stores the dependencies without null checks. A null argument is only
        /// noticed when a method first passes it to the serializer or mapper.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Reads in two steps. The XML and encryptedItems go to the generic deserializer, which
        /// returns an ActivateConfigDataAckMessage, and the mapper converts that to the unversioned
        /// ActivateConfigDataAck. There is no try/catch, so an exception from either step reaches
        /// the caller unchanged.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ActivateConfigDataAckMessage = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(ActivateConfigDataAckMessage);
        }

        /// <summary>
        /// Same two-step read as above, producing the unversioned ConfigDataAck from
        /// ConfigDataAckMessage.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ConfigDataAckMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(ConfigDataAckMessage);
        }

        /// <summary>
        /// Reads a ConfigDataResponseMessage and maps it to the unversioned ConfigDataResponse.
        /// Encrypted items are passed through as received.
        /// </summary>
        public ConfigDataResponse DeserializeConfigDataResponse(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ConfigDataResponseMessage = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(ConfigDataResponseMessage);
        }

        /// <summary>
        /// Same read path, producing RemoveConfigDataAck.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var RemoveConfigDataAckMessage = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(RemoveConfigDataAckMessage);
        }

        /// <summary>
        /// Same read path, producing ResetTerminalAck from ResetTerminalAckMessage.
        /// </summary>
        public ResetTerminalAck DeserializeResetTerminalAck(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var ResetTerminalAckMessage = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(ResetTerminalAckMessage);
        }

        /// <summary>
        /// Reads the SessionStart message through the same deserialize-then-map sequence.
        /// </summary>
        public SessionStart DeserializeSessionStart(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            var SessionStartMessage = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<SessionStart>(SessionStartMessage);
        }

        /// <summary>
        /// Writes in two steps, the reverse of a read. MapOutgoing builds the 0610
        /// ActivateConfigDataNotificationMessage from the unversioned object, and the generic
        /// serializer then produces the SerializationResponse. The mapping must come first because
        /// the serializer works on the 0610 class.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            var ActivateConfigDataNotificationMessage = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ActivateConfigDataNotificationMessage);
            
        }

        /// <summary>
        /// Maps ConfigDataNotification to its 0610 message and serializes it.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            var ConfigDataNotificationMessage = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ConfigDataNotificationMessage);
        }

        /// <summary>
        /// Same write path for ConfigDataRequest. It is the only outgoing request in this class;
        /// the other outgoing messages are notifications or SessionEnd.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            var ConfigDataRequestMessage = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ConfigDataRequestMessage);
        }

        /// <summary>
        /// Maps and serializes RemoveConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            var RemoveConfigDataNotificationMessage = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, RemoveConfigDataNotificationMessage);
        }

        /// <summary>
        /// Maps and serializes ResetTerminalNotification.
        /// </summary>
        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            var ResetTerminalNotificationMessage = mapper.MapOutgoing<ResetTerminalNotification, ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, ResetTerminalNotificationMessage);
        }

        /// <summary>
        /// Maps SessionEnd to SessionEndMessage and serializes it through the same generic
        /// serializer call.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            var SessionEndMessage = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, SessionEndMessage);
        }
    }
}
