/*
 * Converts server-side SICONFIG traffic between the unversioned message model and the _0720
 * message classes. Each Deserialize method reads the XML document into the matching _0720 message
 * through GenericEp2Serializer.Deserialize, passing the caller's encrypted-item list along, and
 * then asks the mapper for the unversioned type. Each Serialize method runs the other way:
 * MapOutgoing builds the _0720 message first, and only that object reaches
 * GenericEp2Serializer.Serialize. The three collaborators set in the constructor are the only
 * state, and the methods read them but never change them.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using MappingDummies = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// The class has no branching or checks of its own, so whatever validation happens is left to
    /// the serializer and mapper calls that each method makes.
    /// </summary>
    public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
    {
        /// <summary>
        /// Used by all twelve methods, through MapIncoming for reads and MapOutgoing for writes.
        /// </summary>
        private readonly GenericMapper mapper;
        /// <summary>
        /// Not called here directly; it is handed to every GenericEp2Serializer call together with
        /// the model repository.
        /// </summary>
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Keeps the collaborators exactly as given; since nothing else is set up, calls on one
        /// instance do not depend on each other's order.
        /// </summary>
        public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// The encrypted-item list is not read here; it goes unchanged to the deserializer with the
        /// document.
        /// </summary>
        public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The type argument picks the _0720 class the XML is read into; MapIncoming then takes
            // that object as its source and is told only the target type.
            MappingDummies.ActivateConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ActivateConfigDataAckMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<ActivateConfigDataAck>(deserializedMessage);
        }

        /// <summary>
        /// Same read-then-map sequence, with ConfigDataAckMessage as the intermediate _0720 type.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.ConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ConfigDataAckMessage>(logger, modelRepository, request,
                    encryptedItems);
            return mapper.MapIncoming<ConfigDataAck>(deserializedMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.ConfigDataResponseMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ConfigDataResponseMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<ConfigDataResponse>(deserializedMessage);
        }

        public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.RemoveConfigDataAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.RemoveConfigDataAckMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<RemoveConfigDataAck>(deserializedMessage);
        }

        public ResetTerminalAck DeserializeResetTerminalAck(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.ResetTerminalAckMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ResetTerminalAckMessage>(logger, modelRepository,
                    request, encryptedItems);
            return mapper.MapIncoming<ResetTerminalAck>(deserializedMessage);
        }

        public SessionStart DeserializeSessionStart(XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            MappingDummies.SessionStartMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.SessionStartMessage>(logger, modelRepository, request,
                    encryptedItems);
            return mapper.MapIncoming<SessionStart>(deserializedMessage);
        }

        /// <summary>
        /// Order matters on the way out: mapping comes first because the serializer is given the
        /// _0720 message object, not the unversioned one.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
        {
            // Both type arguments are spelled out: the unversioned source and the _0720 target
            // that Serialize will write.
            MappingDummies.ActivateConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<ActivateConfigDataNotification, MappingDummies.ActivateConfigDataNotificationMessage
                >(response);
            // The serializer's SerializationResponse is returned as is; this class neither logs it
            // nor inspects it.
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
        {
            MappingDummies.ConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<ConfigDataNotification, MappingDummies.ConfigDataNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        /// <summary>
        /// Same map-then-serialize sequence, producing the _0720 ConfigDataRequestMessage.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
        {
            MappingDummies.ConfigDataRequestMessage receivedData =
                mapper.MapOutgoing<ConfigDataRequest, MappingDummies.ConfigDataRequestMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
        {
            MappingDummies.RemoveConfigDataNotificationMessage receivedData =
                mapper.MapOutgoing<RemoveConfigDataNotification, MappingDummies.RemoveConfigDataNotificationMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
        {
            MappingDummies.ResetTerminalNotificationMessage receivedData =
                mapper.MapOutgoing<ResetTerminalNotification, MappingDummies.ResetTerminalNotificationMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        /// <summary>
        /// Last of the six writes; like the others, it only maps and serializes and takes no
        /// encrypted-item input.
        /// </summary>
        public SerializationResponse SerializeSessionEnd(SessionEnd response)
        {
            MappingDummies.SessionEndMessage receivedData =
                mapper.MapOutgoing<SessionEnd, MappingDummies.SessionEndMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }
    }
}
