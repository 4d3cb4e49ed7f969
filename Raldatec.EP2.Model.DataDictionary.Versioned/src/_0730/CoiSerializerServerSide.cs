/*
 * Reads configuration notifications and requests from XML on the server side, and writes acks,
 * responses and status responses. Reads go through GenericEp2Serializer.Deserialize into a 0730
 * message and then GenericMapper.MapIncoming. Writes go through MapOutgoing and then Serialize,
 * and the SerializationResponse is returned directly. Unlike the client-side reader, each read
 * takes its encrypted data elements from the caller and passes that list straight to the
 * deserializer. Both response writers accept the same ConfigDataResponse model, so which method is
 * called decides the message type written.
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

    using ConfigDataStatus = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI.ConfigDataStatusResponseMessage;

    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Dependencies are stored as given, without null checks, and stay fixed for the life of
        /// the instance.
        /// </summary>
        public CoiSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Delegates to the generic overload with the base notification type, passing the encrypted
        /// items through.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// T may be any ConfigDataNotification subtype with a parameterless constructor, and the
        /// caller decides which one.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ConfigDataNotification, new()
        {
            // The caller's encryptedItems list is passed on to the deserializer as the same list
            // object, not copied or replaced.
            var epRequest = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataNotificationMessage>(
                this.logger,
                this.modelRepository,
                request,
                encryptedItems);

            return this.mapper.MapIncoming<T>(epRequest);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(
            XDocument request,
            IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ConfigDataRequest, new()
        {
            // Same path as the notification reader, using the request message type and the
            // caller's encrypted items.
            var epRequest = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataRequestMessage>(
                this.logger,
                this.modelRepository,
                request,
                encryptedItems);

            return this.mapper.MapIncoming<T>(epRequest);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            // Maps to the 0730 ack message first, because the serializer works on that message
            // type and not on the unversioned model.
            var ack = this.mapper.MapOutgoing<ConfigDataAck, Messages.COI.ConfigDataAckMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, ack);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var dataResponse = this.mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataResponseMessage>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, dataResponse);
        }

        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            // The alias ConfigDataStatus names the 0730 status response message. The same
            // ConfigDataResponse model is therefore mapped into a different message here than in
            // SerializeConfigDataResponse, and serialized as that message.
            var configStatus = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatus>(response);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, configStatus);
        }
    }
}
