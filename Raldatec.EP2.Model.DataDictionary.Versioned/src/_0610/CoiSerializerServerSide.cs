/*
 * Handles the responding side of the COI configuration exchange. ConfigDataNotification and
 * ConfigDataRequest documents are deserialized into versioned message classes and mapped to
 * unversioned objects. ConfigDataAck and ConfigDataResponse objects are mapped to versioned
 * messages and serialized for the reply. Unlike the client-side class, each deserializer takes the
 * encryptedItems list from its caller and passes it unchanged to GenericEp2Serializer.Deserialize.
 * Beyond its three readonly collaborators, assigned once in the constructor, the class keeps no
 * state between calls.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Security = Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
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

        public SerializationResponse SerializeConfigDataAck(Unversioned.Messages.COI.ConfigDataAck response)
        {
            var message = this.mapper.MapOutgoing<Unversioned.Messages.COI.ConfigDataAck, Messages.COI.ConfigDataAckMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Delegates to the generic overload with T fixed to ConfigDataNotification, forwarding
        /// encryptedItems as received.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, System.Collections.Generic.IList<Security.EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// The versioned message type is fixed here; T only selects which ConfigDataNotification
        /// subtype MapIncoming returns.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(XDocument request, System.Collections.Generic.IList<Security.EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            var configDataNotificationMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(configDataNotificationMessage);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, System.Collections.Generic.IList<Security.EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        /// <summary>
        /// Same shape as the notification overload: the request message is deserialized with the
        /// caller's encryptedItems and then mapped to T.
        /// </summary>
        public T DeserializeConfigDataRequest<T>(XDocument request, System.Collections.Generic.IList<Security.EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            var configDataRequestMessage = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataRequestMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(configDataRequestMessage);
        }

        /// <summary>
        /// Shares its input type with SerializeConfigDataStatusResponse. The two differ only in the
        /// versioned message class the mapper targets, so the method called decides which message
        /// is written.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(Unversioned.Messages.COI.ConfigDataResponse response)
        {
            var message = this.mapper.MapOutgoing<Unversioned.Messages.COI.ConfigDataResponse, Messages.COI.ConfigDataResponseMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Takes a ConfigDataResponse but maps it to ConfigDataStatusResponseMessage, so the same
        /// object can be sent as a status response instead of a plain response.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(Unversioned.Messages.COI.ConfigDataResponse response)
        {
            var message = this.mapper.MapOutgoing<Unversioned.Messages.COI.ConfigDataResponse, Messages.COI.ConfigDataStatusResponseMessage>(response);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
