/*
 * Converts COI configuration messages between XML documents and the unversioned model types on the
 * server side, using the 0510 message containers. Incoming requests and notifications are parsed
 * by GenericEp2Serializer.Deserialize into a versioned message container, which the GenericMapper
 * then maps to the requested model type. Outgoing acks and responses take the reverse path: they
 * are mapped to a container first and then serialized. The logger and model repository set in the
 * constructor are passed unchanged to every serializer call, and the fields are never reassigned
 * after construction.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Delegates to the generic overload with ConfigDataNotification itself as the target, for
        /// callers that need no subclass.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// The encrypted items go to the deserializer together with the XML. The same mapping fills
        /// T, so any subclass of ConfigDataNotification with a parameterless constructor can be
        /// produced without extra code.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataNotificationMessage>(
                logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(container);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        /// <summary>
        /// Same deserialize-then-map path as the notification overload, with a
        /// ConfigDataRequestMessage container instead.
        /// </summary>
        public T DeserializeConfigDataRequest<T>(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataRequestMessage>(
                logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(container);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            Messages.COI.ConfigDataAckMessage container =
                mapper.MapOutgoing<ConfigDataAck, Messages.COI.ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            Messages.COI.ConfigDataResponseMessage container =
                mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        /// <summary>
        /// Takes the same ConfigDataResponse model as SerializeConfigDataResponse but maps it into
        /// a ConfigDataStatusResponseMessage container, so the method called decides which message
        /// kind is produced.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            Messages.COI.ConfigDataStatusResponseMessage container =
                mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }
    }
}
