/*
 * Converts COI configuration-data messages between the unversioned domain classes and XML
 * documents. Outgoing notifications and requests are first mapped by GenericMapper into the
 * versioned message types of this namespace and then handed to GenericEp2Serializer. Incoming acks
 * and responses go the other way: they are deserialized into versioned message types and then
 * mapped to the requested domain type. The instance holds only its three injected collaborators,
 * which are read-only and shared by every call.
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
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// The three dependencies are stored as given and are not checked for null here, so a
        /// missing one fails on first use.
        /// </summary>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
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
        /// The non-generic overload fixes T to ConfigDataAck; this form lets a caller receive a
        /// subclass that has a parameterless constructor.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response)
            where T : ConfigDataAck, new()
        {
            // A new empty list is passed on each call, so reading an ack is given no encrypted
            // data elements to work with.
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(deserialized);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        /// <summary>
        /// This mirrors the ack path but uses ConfigDataResponseMessage as the intermediate wire
        /// type and still offers an empty encrypted-items list.
        /// </summary>
        public T DeserializeConfigDataResponse<T>(XDocument response)
            where T : ConfigDataResponse, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <summary>
        /// Mapping must come before serialization because the serializer works on the versioned
        /// message type, not on the domain notification.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            var outboundMessage = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, outboundMessage);
        }

        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // The parameter's name aside, this maps a request to ConfigDataRequestMessage and
            // returns whatever SerializationResponse the serializer builds.
            var outboundMessage = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, outboundMessage);
        }
    }
}
