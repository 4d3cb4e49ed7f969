/*
 * Turns configuration messages a client receives from XML into unversioned model objects, and
 * turns the ones it sends into XML. Incoming documents go through GenericEp2Serializer.Deserialize
 * into a 0730 message type and then through GenericMapper.MapIncoming. Outgoing objects take the
 * reverse path: MapOutgoing, then Serialize. The logger and model repository are handed to the
 * serializer on every call. All three dependencies are set once in the constructor and are
 * readonly, so every call uses the same ones.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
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

        /// <summary>
        /// The dependencies are stored without null checks, so a missing one only shows up when a
        /// method first uses it.
        /// </summary>
        public CoiSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Non-generic form that asks the generic overload for the base ConfigDataAck type.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return this.DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// The new() constraint lets a caller request a derived ack type that has a parameterless
        /// constructor.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response)
            where T : ConfigDataAck, new()
        {
            // A fresh empty list is passed as the encrypted items, so no encrypted data elements
            // are supplied when reading this response. The server-side reader takes them from its
            // caller instead.
            var epRequest = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataAckMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<T>(epRequest);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return this.DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response)
            where T : ConfigDataResponse, new()
        {
            // Same path as the ack: deserialize into the 0730 response message with no encrypted
            // items, then map to T.
            var epRequest = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataResponseMessage>(
                this.logger,
                this.modelRepository,
                response,
                new List<EncryptedDataElementExpanded>());

            return this.mapper.MapIncoming<T>(epRequest);
        }

        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // In this class the model is always mapped to the 0730 message before serializing, so
            // the serializer only receives versioned message types.
            var notification = this.mapper
                .MapOutgoing<ConfigDataNotification, Messages.COI.ConfigDataNotificationMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, notification);
        }

        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // Same two steps as the notification, using the request message type.
            var notification = this.mapper
                .MapOutgoing<ConfigDataRequest, Messages.COI.ConfigDataRequestMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, notification);
        }
    }
}
