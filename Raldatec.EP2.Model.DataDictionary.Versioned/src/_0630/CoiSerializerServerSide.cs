using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    /// <summary>
    /// Implements the server side serializer for COI
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.ICoiSerializerServerSide" />
    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        /// <summary>
        /// Maps the unversioned objects to and from the 0630 wire messages for the server side.
        /// </summary>
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;


        /// <summary>
        /// Initializes a new instance of the <see cref="CoiSerializerServerSide" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {

            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region Deserialization


        /// <summary>
        /// Deserializes the configuration data notification message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted data elements.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Forwards to the generic overload with the base type and the same encryptedItems
            // list.
            return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// Deserializes the configuration data notification message.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized message object</typeparam>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted data elements.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            // The server side gets encryptedItems from the caller and hands it to the serializer,
            // unlike the client side, which always passes an empty list.
            ConfigDataNotificationMessage message = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, request, encryptedItems);

            return mapper.MapIncoming<T>(message);
        }

        /// <summary>
        /// Deserializes the configuration data request message.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted data elements.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Forwards to the generic overload with ConfigDataRequest as T.
            return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        /// <summary>
        /// Deserializes the configuration data request message.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized message object</typeparam>
        /// <param name="request">The request.</param>
        /// <param name="encryptedItems">The encrypted data elements.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            // Deserializes into the wire type first; only after that is T built by the mapper.
            ConfigDataRequestMessage message = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository, request, encryptedItems);

            // T must derive from ConfigDataRequest and have a parameterless constructor.
            return mapper.MapIncoming<T>(message);
        }
        #endregion

        #region Serialization

        /// <summary>
        /// Serializes the configuration data acknowledge response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            // Maps outgoing first, since serialization works only on the 0630 message types.
            var acknowledgeResponse = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, acknowledgeResponse);
        }

        /// <summary>
        /// Serializes the configuration data response response.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            // The same ConfigDataResponse input maps to ConfigDataResponseMessage here.
            var removeUrlResponse = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, removeUrlResponse);
        }

        /// <summary>
        /// Takes the same ConfigDataResponse input as SerializeConfigDataResponse but maps it to
        /// ConfigDataStatusResponseMessage, so the wire message type is decided by which method is
        /// called.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            var removeUrlResponse = mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, removeUrlResponse);
        }

        #endregion

    }
}
