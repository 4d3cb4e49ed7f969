/*
 * Serializes and deserializes the client's side of the COI configuration-data exchange for EP2
 * version 0720. Each method pairs one mapping step with one GenericEp2Serializer call: outgoing
 * notifications and requests are mapped from the unversioned model into 0720 message classes and
 * then serialized, while incoming acks and responses are deserialized into 0720 messages and then
 * mapped back. The mapper, logger and model repository are set once in the constructor and shared
 * by every call.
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

        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return this.DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// The generic form lets a caller receive a subclass of ConfigDataAck filled by the mapper;
        /// the non-generic overload asks for the base type.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // No list of encrypted elements is supplied on this side, so each call passes a new
            // empty list.
            ConfigDataAckMessage configDataAckMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(configDataAckMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return this.DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            ConfigDataResponseMessage configDataNotificationResponseMessage = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(configDataNotificationResponseMessage);

        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // Serialization works on the mapped 0720 message, so the mapping step has to run
            // first.
            var requestMessage = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, requestMessage);
        }

        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            var requestMessage = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, requestMessage);
        }
    }
}
