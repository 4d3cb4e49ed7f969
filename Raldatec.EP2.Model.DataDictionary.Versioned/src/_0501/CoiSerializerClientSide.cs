/*
 * Converts version 0501 COI configuration-data messages between the unversioned model types and
 * XML on the client side. Incoming XML is first deserialized by GenericEp2Serializer into a
 * versioned message class, then mapped by the GenericMapper into the requested unversioned type.
 * Outgoing requests and notifications go the other way: they are mapped to versioned messages
 * first and then serialized. The logger, model repository and mapper are injected once through the
 * constructor and reused by every call.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    /// <inheritdoc />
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

        /// <inheritdoc />
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            // Delegates to the generic overload with the base type; callers who need a subclass
            // call the generic form directly.
            return DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <inheritdoc />
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // A new empty list of encrypted data elements is passed on each call, so nothing is
            // shared between calls.
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <inheritdoc />
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        /// <inheritdoc />
        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            // Same two steps as for acks: deserialize into the 0501 response message, then map it
            // into T.
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // Mapping to the 0501 message type comes before serialization, so the serializer only
            // receives versioned classes.
            var serialized = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serialized);
        }

        /// <inheritdoc />
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // Same map-then-serialize order as for notifications, with ConfigDataRequestMessage as
            // the versioned target.
            var serialized = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, serialized);
        }
    }
}
