/*
 * Converts COI configuration messages between the unversioned model and XML on the requesting
 * side. Incoming ConfigDataAck and ConfigDataResponse documents are deserialized into versioned
 * message classes under Messages.COI, and MapIncoming then turns them into unversioned objects.
 * Outgoing ConfigDataNotification and ConfigDataRequest objects take the reverse path, through
 * MapOutgoing and then GenericEp2Serializer.Serialize. The injected logger and model repository
 * are handed to every serializer call.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// No argument is checked here, so a null collaborator goes unnoticed until a method that
        /// uses it runs.
        /// </summary>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Non-generic entry point that fixes T to ConfigDataAck itself.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// Deserialization always targets the versioned ConfigDataAckMessage, whatever T is; only
        /// the type that MapIncoming produces varies. A fresh empty encryptedItems list is passed
        /// here, whereas the server-side methods take that list from their caller.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            var configDataAckMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataAckMessage>(logger, modelRepository, response, encryptedItems: new System.Collections.Generic.List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(configDataAckMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            var configDataResponseMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataResponseMessage>(logger, modelRepository, response, encryptedItems: new System.Collections.Generic.List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(configDataResponseMessage);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            var message = this.mapper.MapOutgoing<ConfigDataNotification, Messages.COI.ConfigDataNotificationMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Follows the same path as SerializeConfigDataNotification, but maps into
        /// ConfigDataRequestMessage instead.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            var message = this.mapper.MapOutgoing<ConfigDataRequest, Messages.COI.ConfigDataRequestMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

    }
}
