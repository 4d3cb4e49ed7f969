/*
 * Converts COI configuration-data messages between unversioned model objects and the 0600 EP2
 * message classes, for the client end of the exchange. Outgoing notifications and requests are
 * first mapped by GenericMapper into versioned message types. They are then passed to
 * GenericEp2Serializer with the logger and model repository. Incoming acks and responses take the
 * reverse path: they are deserialized from an XDocument into a versioned message and then mapped
 * into the requested unversioned type. The three collaborators are injected once and shared by
 * every method, and no other state is kept.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    public class CoiSerializerClientSide : ICoiSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Arguments are stored as given, with no null checks at this point.
        /// </summary>
        public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Delegates to the generic overload with the base ConfigDataAck, so only callers who need
        /// a derived ack type use the generic form.
        /// </summary>
        public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
            return this.DeserializeConfigDataAck<ConfigDataAck>(response);
        }

        /// <summary>
        /// The new() constraint lets a caller ask for a parameterless subclass of ConfigDataAck. An
        /// empty list is passed for encrypted elements, so no encrypted items are supplied on this
        /// side, unlike the server-side readers that take them from the caller.
        /// </summary>
        public T DeserializeConfigDataAck<T>(XDocument response) where T : ConfigDataAck, new()
        {
            ConfigDataAckMessage incomingMessage =
                GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(incomingMessage);
        }

        public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
        {
            return this.DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

        /// <summary>
        /// Follows the same two steps as the ack: deserialize into ConfigDataResponseMessage, then
        /// map the result to T.
        /// </summary>
        public T DeserializeConfigDataResponse<T>(XDocument response) where T : ConfigDataResponse, new()
        {
            ConfigDataResponseMessage incomingMessage =
                GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(this.logger, this.modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(incomingMessage);
        }

        /// <summary>
        /// Mapping must come first because the serializer works on the versioned
        /// ConfigDataNotificationMessage. Its SerializationResponse is returned unchanged.
        /// </summary>
        public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
        {
            var ep2Message = this.mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, ep2Message);
        }

        /// <summary>
        /// The request is mapped into ConfigDataRequestMessage and then serialized, in the same
        /// order as the notification.
        /// </summary>
        public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
        {
            var ep2Message = this.mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, ep2Message);
        }
    }
}
