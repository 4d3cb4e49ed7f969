/*
 * Server-end counterpart of the COI configuration-data serializer for spec 0600. It reads
 * notifications and requests arriving as XDocuments, and it writes acks, responses and status
 * responses. Incoming XML goes through GenericEp2Serializer into a versioned message class and
 * then through GenericMapper.MapIncoming into the caller's unversioned type. Outgoing objects take
 * the reverse route, with MapOutgoing first and Serialize second. Unlike the client side, the
 * reading methods take the encrypted data elements from the caller and pass that list straight to
 * the deserializer.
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
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.ModelRepository.Contract;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Logger, model repository and mapper are stored as given, with no null checks, and are
        /// shared by all calls.
        /// </summary>
        public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Delegates to the generic overload with the base ConfigDataNotification, passing the
        /// encrypted items through untouched.
        /// </summary>
        public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
        }

        /// <summary>
        /// The caller's encryptedItems list goes to the deserializer unchanged. The new()
        /// constraint allows a parameterless subclass of ConfigDataNotification to be requested as
        /// the result.
        /// </summary>
        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
        {
            ConfigDataNotificationMessage response = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(response);
        }

        public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
        }

        /// <summary>
        /// Same path as notifications: deserialize into ConfigDataRequestMessage using the caller's
        /// encrypted items, then map to T.
        /// </summary>
        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
        {
            ConfigDataRequestMessage response = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(this.logger, this.modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(response);
        }

        /// <summary>
        /// The ack is mapped into ConfigDataAckMessage first, because the serializer works only on
        /// the versioned message types.
        /// </summary>
        public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
        {
            var ep2Message = this.mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository,ep2Message);
        }

        /// <summary>
        /// Maps into ConfigDataResponseMessage before serializing and returns the serializer's
        /// result unchanged.
        /// </summary>
        public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
        {
            var ep2Message = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, ep2Message);
        }

        /// <summary>
        /// Takes the same ConfigDataResponse input as SerializeConfigDataResponse but maps it into
        /// ConfigDataStatusResponseMessage. The method chosen, not the input type, therefore
        /// decides which message is written.
        /// </summary>
        public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
        {
            var ep2Message = this.mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
            return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, ep2Message);
        }
    }
}
