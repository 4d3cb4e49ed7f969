/*
 * Handles the client side of SIINIT for the _0720 message classes: it reads incoming notifications
 * and SessionEnd from XML, and it writes acknowledgements and SessionStart. Reads call
 * GenericEp2Serializer.Deserialize with the document and a new, empty encrypted-item list, so the
 * caller never supplies encrypted elements, and then map the _0720 message to the unversioned type
 * with MapIncoming. Writes map first with MapOutgoing and then serialize the resulting _0720
 * message. The three collaborators set in the constructor are the only shared state.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.Common;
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
    public class SiInitSerializerClientSide : ISiInitSerializerClientSide
    {
        /// <summary>
        /// Shared by all eight methods; the _0720 classes it maps to and from come from the SIINIT
        /// namespace under the MappingDummies alias.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Takes the same collaborator set as the server-side serializers and stores it without any
        /// further setup.
        /// </summary>
        public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Unlike the server classes, this read takes no encrypted-item list from the caller.
        /// </summary>
        public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
        {
            // A fresh list is built for each call rather than shared, so whatever the deserializer
            // does with it cannot carry over to the next read.
            MappingDummies.ActivateConfigDataNotificationMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ActivateConfigDataNotificationMessage>(logger,
                    modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ActivateConfigDataNotification>(deserializedMessage);
        }

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
        {
            MappingDummies.ConfigDataNotificationMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.ConfigDataNotificationMessage>(logger, modelRepository,
                    response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<ConfigDataNotification>(deserializedMessage);
        }

        public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
        {
            MappingDummies.RemoveConfigDataNotificationMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.RemoveConfigDataNotificationMessage>(logger,
                    modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<RemoveConfigDataNotification>(deserializedMessage);
        }

        /// <summary>
        /// SessionEnd is read here, while SessionStart is only written, by SerializeSessionStart
        /// below.
        /// </summary>
        public SessionEnd DeserializeSessionEnd(XDocument response)
        {
            MappingDummies.SessionEndMessage deserializedMessage =
                GenericEp2Serializer.Deserialize<MappingDummies.SessionEndMessage>(logger, modelRepository, response,
                    new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<SessionEnd>(deserializedMessage);
        }

        /// <summary>
        /// Writes follow a fixed order: MapOutgoing builds the _0720 ack first, because Serialize
        /// takes that versioned object and not the unversioned one.
        /// </summary>
        public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
        {
            MappingDummies.ActivateConfigDataAckMessage receivedData =
                mapper.MapOutgoing<ActivateConfigDataAck, MappingDummies.ActivateConfigDataAckMessage>(
                    activateConfigDataAck);
            // Returns the serializer's result unchanged; no logging or checks happen in this
            // class.
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
        {
            MappingDummies.ConfigDataAckMessage receivedData =
                mapper.MapOutgoing<ConfigDataAck, MappingDummies.ConfigDataAckMessage>(configDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
        {
            MappingDummies.RemoveConfigDataAckMessage receivedData =
                mapper.MapOutgoing<RemoveConfigDataAck, MappingDummies.RemoveConfigDataAckMessage>(
                    removeConfigDataAck);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }

        /// <summary>
        /// Same map-then-serialize sequence, for the message that the server side reads through
        /// DeserializeSessionStart.
        /// </summary>
        public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
        {
            MappingDummies.SessionStartMessage receivedData =
                mapper.MapOutgoing<SessionStart, MappingDummies.SessionStartMessage>(sessionStart);
            return GenericEp2Serializer.Serialize(logger, modelRepository, receivedData);
        }
    }
}
