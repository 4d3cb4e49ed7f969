using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI;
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    /// <summary>
    ///     For serializing and deserializing messages
    /// </summary>
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        /// <summary>
        /// Maps between the public data types and the version-specific message types in both
        /// directions.
        /// </summary>
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        ///     For serializing and deserializing COI messages
        /// </summary>
        /// <param name="modelRepository"></param>
        /// <param name="logger"></param>
        /// <param name="mapper"></param>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // The constructor only stores its arguments, so any null argument only shows up when
            // one of the methods is called.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        ///     Deserialize a given <see cref="ConfigDataAck" /> XML message
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            // Delegates to the generic overload, so both share the same deserialization path.
            return DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        ///     Deserialize a given <see cref="ConfigDataAck" /> XML message
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            // The list of encrypted data elements is passed empty, so no element is treated as
            // encrypted when this message is read.
            var deserializerRes = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            // Deserializes into the version-specific message first, then maps the result onto T.
            return mapper.MapIncoming<T>(deserializerRes);
        }

        /// <summary>
        ///     Deserialize a given <see cref="ConfigDataResponse" /> XML message
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        /// <summary>
        ///     Deserialize a given <see cref="ConfigDataResponse" /> XML message
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            // Again no encrypted data elements are expected.
            var deserializerRes = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<T>(deserializerRes);
        }

        /// <summary>
        ///     Serialize a given <see cref="ConfigDataNotification" /> message
        /// </summary>
        /// <param name="configDataNotification"></param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            // The public type is mapped onto the wire message type before serialization, so only
            // the mapped fields reach the XML.
            var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        ///     Serialize a given <see cref="ConfigDataRequest" /> message
        /// </summary>
        /// <param name="configDataNotification"></param>
        /// <returns></returns>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            // The parameter is named configDataNotification but holds the request.
            var message = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);

            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
