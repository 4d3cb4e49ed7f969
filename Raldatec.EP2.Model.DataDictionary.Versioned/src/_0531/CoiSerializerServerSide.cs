/*
 * Converts configuration-data (COI) messages on the server side, mirroring the client-side
 * serializer: it reads incoming notifications and requests and writes acks, responses and status
 * responses. Reading runs XML through GenericEp2Serializer into a 0531 message class and then
 * through the GenericMapper into the unversioned domain type. Writing maps the domain object into
 * the 0531 message class first and serializes that. Unlike the client side, the deserializing
 * methods take the list of encrypted data elements from the caller and hand it on to the
 * serializer. The injected collaborators are the only state and are never reassigned.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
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

        /// <summary>
        /// encryptedItems is forwarded as received to the generic overload and from there to the
        /// deserializer, alongside the XML.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// T must derive from ConfigDataNotification and have a parameterless constructor so the
        /// mapper can create and fill it. The non-generic overload just asks for the base type.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            ConfigDataNotificationMessage incomingMessage =
                GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<T>(incomingMessage);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            ConfigDataRequestMessage incomingMessage =
                GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<T>(incomingMessage);
        }

        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            var responseMessage = this.mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }

        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var responseMessage = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }

        /// <summary>
        /// Takes the same ConfigDataResponse as SerializeConfigDataResponse but maps it into
        /// ConfigDataStatusResponseMessage. The method chosen, not the input, therefore decides
        /// which message type is written.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            var responseMessage = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, responseMessage);
        }
    }
}
