/*
 * Handles the server side of SIINIT for the _0720 message classes as the counterpart of the
 * client-side serializer: it writes notifications and SessionEnd, and it reads SessionStart and
 * the acknowledgements. Reads pass the XML document and the caller's encrypted-item list to
 * GenericEp2Serializer.Deserialize, typed to the matching _0720 message, and then map the result
 * to the unversioned type. Writes map with MapOutgoing first and serialize the _0720 object
 * afterwards. Reads and writes are interleaved in the class but share nothing beyond the three
 * collaborators set in the constructor.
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
using MappingDummies = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// The class itself imposes no call order; each method only reads the three readonly
    /// collaborators.
    /// </summary>
    public class SiInitSerializerServerSide : ISiInitSerializerServerSide
    {
        /// <summary>
        /// Used by all eight methods, in both directions.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the collaborators as passed; no other initialisation happens.
        /// </summary>
        public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The mapper must run before Serialize, since the serializer writes the _0720
        /// ConfigDataNotificationMessage rather than the unversioned ConfigDataNotification.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            MappingDummies.ConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<ConfigDataNotification, MappingDummies.ConfigDataNotificationMessage>(response);
            // The SerializationResponse goes back to the caller untouched.
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeActivateConfigDataNotification(
            ActivateConfigDataNotification response)
        {
            MappingDummies.ActivateConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<ActivateConfigDataNotification, MappingDummies.ActivateConfigDataNotificationMessage
                >(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            MappingDummies.SessionEndMessage receivedData =
                mapper.MapOutgoing<SessionEnd, MappingDummies.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        /// <summary>
        /// Here the caller supplies the encrypted-item list, whereas the client side passes an
        /// empty one of its own.
        /// </summary>
        public SessionStart DeserializeSessionStart(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The type argument fixes the _0720 class the XML is read into, and MapIncoming takes
            // that object as its source.
            MappingDummies.SessionStartMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.SessionStartMessage>(logger, modelRepository, request,
                    encryptedItems);
            return mapper.MapIncoming<SessionStart>(deserializedMessage);
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.ConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ConfigDataAckMessage>(logger, modelRepository, request,
                    encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(deserializedMessage);
        }

        /// <summary>
        /// Same read-then-map sequence, for ActivateConfigDataAckMessage.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.ActivateConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ActivateConfigDataAckMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(deserializedMessage);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            MappingDummies.RemoveConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<RemoveConfigDataNotification, MappingDummies.RemoveConfigDataNotificationMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        /// <summary>
        /// Last read; like the others, it forwards encryptedItems unchanged and returns whatever
        /// MapIncoming produces.
        /// </summary>
        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.RemoveConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.RemoveConfigDataAckMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(deserializedMessage);
        }
    }
}
