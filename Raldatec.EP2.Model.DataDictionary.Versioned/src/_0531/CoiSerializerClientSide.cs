/*
 * Converts configuration-data (COI) messages on the client side between the unversioned domain
 * model and the 0531 wire messages. Outgoing notifications and requests are first mapped by the
 * shared GenericMapper into their 0531 message classes and then serialized by
 * GenericEp2Serializer. Incoming acks and responses take the reverse path: they are deserialized
 * into 0531 messages and then mapped back. The three injected collaborators are the only state and
 * are never reassigned after construction, so calls need no particular order.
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
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Stores the collaborators as given; none of them is checked for null here.
        /// </summary>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return this.DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// Lets a caller receive a subclass of ConfigDataAck: the XML is read as a
        /// ConfigDataAckMessage and the mapper fills a new T, which the new() constraint allows it
        /// to create. An empty list is passed for encrypted elements, so the client side gives the
        /// deserializer no encrypted items to work with.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            var incomingMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<T>(incomingMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return this.DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            var incomingMessage = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<T>(incomingMessage);
        }

        /// <summary>
        /// Maps the domain notification into a ConfigDataNotificationMessage before serializing.
        /// The result is the serializer's SerializationResponse, whose Xml property holds the
        /// produced document.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            var message = this.mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            var message = this.mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
