/*
 * Handles the server's side of the same COI configuration-data exchange for EP2 version 0720: it
 * deserializes incoming notifications and requests and serializes outgoing acks and responses.
 * Incoming XML is read into a 0720 message by GenericEp2Serializer and then mapped to the
 * unversioned model, and outgoing model objects are mapped to a 0720 message before serialization.
 * The mapper, logger and model repository come from the constructor and are used by every method.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }
        
        /// <summary>
        /// Unlike the client side, the caller supplies the list of encrypted data elements, and it
        /// is passed through unchanged to the deserializer.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// T may be any ConfigDataNotification subclass with a parameterless constructor, so
        /// callers can obtain an extended type from the same XML; the non-generic overload requests
        /// the base class.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            ConfigDataNotificationMessage coiConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(coiConfigDataNotificationMessage);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            ConfigDataRequestMessage coiConfigDataNotificationMessage = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(coiConfigDataNotificationMessage);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            var responseMessage = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }
        
        /// <summary>
        /// A ConfigDataResponse is written here as a ConfigDataResponseMessage; the status variant
        /// below starts from the same model type but targets ConfigDataStatusResponseMessage, so
        /// the method chosen alone decides which message is produced.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var responseMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }

        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            // Same map-then-serialize order as the other outgoing methods, with only the target
            // 0720 message type changed.
            var responseMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }
    }
}
