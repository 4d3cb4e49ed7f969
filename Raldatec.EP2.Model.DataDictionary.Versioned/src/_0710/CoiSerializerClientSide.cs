/*
 * Translates the COI configuration exchange for the side that sends notifications and requests and
 * receives acks and responses. Outgoing, a domain object is first mapped by the shared
 * GenericMapper into its Messages.COI message class, then passed with the logger and model
 * repository to GenericEp2Serializer. Incoming, the order is reversed: the XML is deserialized
 * into the message class, then mapped to the domain type. The three collaborators are injected
 * once and kept read-only, so one instance can serve many calls.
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

    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Delegates to the generic overload with the base type, so callers that need no subclass
        /// get a plain ConfigDataAck.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return this.DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// T lets callers receive a subclass of ConfigDataAck, and the new() constraint requires
        /// that subclass to have a parameterless constructor.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // An empty encrypted-element list is passed, so the deserializer is given no encrypted
            // items on this side.
            var configDataAckMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataAckMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<T>(configDataAckMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return this.DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            var configDataResponseMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataResponseMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<T>(configDataResponseMessage);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            var configDataNotificationMessage = this.mapper.MapOutgoing<ConfigDataNotification, Messages.COI.ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataNotificationMessage);
        }

        /// <summary>
        /// Follows the same two steps as the notification: map to the request message class, then
        /// serialize, returning the serializer's SerializationResponse directly.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            var configDataRequestMessage = this.mapper.MapOutgoing<ConfigDataRequest, Messages.COI.ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configDataRequestMessage);
        }
    }
}
