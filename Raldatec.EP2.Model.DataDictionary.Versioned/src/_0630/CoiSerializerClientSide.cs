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
    /// Implements the client side (retailer) serializer for COI
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.ICoiSerializerClientSide" />
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        /// <summary>
        /// Maps between the unversioned message objects and the 0630 wire message types, in both
        /// directions.
        /// </summary>
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;


        /// <summary>
        /// Initializes a new instance of the <see cref="CoiSerializerClientSide" /> class.
        /// </summary>
        /// <param name="modelRepository">The model repository.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="mapper">The mapper.</param>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {

            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Deserializes the configuration data acknowledge message.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            // The non-generic overload forwards to the generic one with the base type, so there is
            // only one deserialization path.
            return DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// Deserializes the configuration data acknowledge message.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized message object</typeparam>
        /// <param name="response">The response.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // The retailer side passes a new empty list of encrypted elements, so no encrypted
            // data is expected in incoming acknowledgements.
            ConfigDataAckMessage message = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // T must derive from ConfigDataAck and have a parameterless constructor, so callers
            // can get a subtype back from the mapper.
            return mapper.MapIncoming<T>(message);
        }

        /// <summary>
        /// Deserializes the configuration data response message.
        /// </summary>
        /// <param name="response">The response.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            // Forwards to the generic overload using ConfigDataResponse as T.
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        /// <summary>
        /// Deserializes the configuration data response message.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized message object</typeparam>
        /// <param name="response">The response.</param>
        /// <returns>
        /// The deserialized message object
        /// </returns>
        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            // As with the acknowledgement, a new empty list means no encrypted elements are
            // supplied for the response.
            ConfigDataResponseMessage message = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // The subtype T is built by the mapper from the wire message.
            return mapper.MapIncoming<T>(message);
        }

        /// <summary>
        /// Serializes the configuration data notification message.
        /// </summary>
        /// <param name="configDataNotification">The configuration data notification.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // Maps to the wire message first, because GenericEp2Serializer works only on the
            // versioned message types.
            var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
        }

        /// <summary>
        /// Serializes the configuration data request message.
        /// </summary>
        /// <param name="configDataNotification">The configuration data notification.</param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // The parameter name says notification, but this method maps a ConfigDataRequest into
            // a ConfigDataRequestMessage.
            var message = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);

            // Returns the full SerializationResponse rather than only the XML, unlike
            // SerializeErrorNotification.
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
