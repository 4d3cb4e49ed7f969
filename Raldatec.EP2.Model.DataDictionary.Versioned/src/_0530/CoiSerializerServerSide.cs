/*
 * Handles the server-side half of the COI configuration-data exchange. It reads incoming
 * notifications and requests from XML into domain objects and writes acks, responses and status
 * responses back out. Every deserialize method first produces a versioned message type through
 * GenericEp2Serializer and then maps it with GenericMapper. Every serialize method maps the domain
 * object to a versioned message type before serializing it. Unlike the client side, the caller
 * supplies the list of encrypted elements that the deserializer receives.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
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
        /// The encrypted-items list from the caller is passed on unchanged to the generic overload,
        /// which fixes T to ConfigDataNotification.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ConfigDataNotification, new()
        {
            // The caller's encryptedItems are forwarded as they are, which lets the deserializer
            // work with encrypted elements carried by the request.
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(deserialized);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        /// <summary>
        /// This follows the same two steps as the notification path, deserializing to
        /// ConfigDataRequestMessage and then mapping to T.
        /// </summary>
        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ConfigDataRequest, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(deserialized);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            // The ack is mapped to ConfigDataAckMessage, and the serializer's full
            // SerializationResponse is returned rather than just its XML.
            var serializeMessage = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serializeMessage);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var serializeMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serializeMessage);
        }

        /// <summary>
        /// The same ConfigDataResponse domain object is mapped to ConfigDataStatusResponseMessage
        /// here, so one response yields a different wire message depending on whether this method
        /// or SerializeConfigDataResponse is called.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            var serializeMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serializeMessage);
        }
    }
}
