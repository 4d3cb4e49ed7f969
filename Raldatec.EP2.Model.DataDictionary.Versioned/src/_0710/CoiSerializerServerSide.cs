/*
 * Counterpart of the client-side COI serializer for the receiving end. It turns incoming
 * notification and request XML into domain objects and serializes the ack, response and status
 * response sent back. Each incoming call deserializes into the Messages.COI message class and then
 * maps it with GenericMapper. Each outgoing call maps first and then serializes, passing the
 * injected logger and model repository to GenericEp2Serializer. Unlike the client side, incoming
 * calls take the encrypted-element list from the caller instead of building an empty one, so the
 * caller decides which encrypted items the deserializer gets.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;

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

        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// The caller's encryptedItems list goes to the deserializer as is. The generic parameter
        /// lets callers get a subclass of ConfigDataNotification, which must have a parameterless
        /// constructor.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            var configDataNotificationMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataNotificationMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<T>(configDataNotificationMessage);
        }

        /// <summary>
        /// Delegates with ConfigDataRequest as T, keeping one deserialization path for both
        /// overloads.
        /// </summary>
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            var configDataRequestMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataRequestMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<T>(configDataRequestMessage);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            var configDataResponseMessage = this.mapper.MapOutgoing<ConfigDataAck, Messages.COI.ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataResponseMessage);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var configDataResponseMessage = this.mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataResponseMessage);
        }

        /// <summary>
        /// Takes the same ConfigDataResponse type as SerializeConfigDataResponse but maps it to
        /// ConfigDataStatusResponseMessage. One domain object can therefore go out as either
        /// message, and which one depends only on the method called.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            var configDataResponseMessage = this.mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataResponseMessage);
        }
    }
}
