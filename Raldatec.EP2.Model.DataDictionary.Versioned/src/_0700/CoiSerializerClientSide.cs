/*
 * Converts COI config-data messages between the unversioned model and this version's XML message
 * classes on the client side. Incoming XDocuments first go through GenericEp2Serializer into a
 * versioned message class. The mapper then turns that class into the unversioned type the caller
 * asks for. Outgoing objects take the reverse path: they are mapped to a versioned container and
 * then serialized into a SerializationResponse. The repository, logger and mapper are set once in
 * the constructor and shared by every method, and no call changes them, so the methods may be
 * called in any order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// T lets a caller receive a type derived from ConfigDataAck instead of the base type; the
        /// non-generic overload above simply passes ConfigDataAck itself.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // A new, empty list of encrypted data elements is created on each call, so no list is
            // shared between calls.
            var container =
                GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response,
                    new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(container);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            var container =
                GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response,
                    new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(container);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // The serializer is handed the versioned container built here, not the caller's
            // unversioned object.
            var container =
                mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // Same two steps as for the notification: map the unversioned request to the versioned
            // message class, then serialize that container.
            var container =
                mapper.MapOutgoing<Unversioned.Messages.COI.ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }
    }
}
