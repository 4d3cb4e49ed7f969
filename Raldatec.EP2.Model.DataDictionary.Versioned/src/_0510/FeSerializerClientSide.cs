/*
 * Handles the client side of financial exchange messages using the 0510 containers. Authorisation
 * requests and reversal notifications are mapped to versioned containers and then serialized.
 * Authorisation responses and reversal acks are deserialized from XML with their encrypted items
 * and mapped back to model types. Each deserialize pair has a non-generic method that fixes the
 * base model type and a generic one that can fill a subclass. Every deferred authorisation method
 * throws an Ep2ErrorException with ErrorCode.NotSupported, so callers get that error instead of a
 * message.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Maps the model into an AuthorisationRequestMessage before serialization. The returned
        /// SerializationResponse holds the XML in its Xml property.
        /// </summary>
        public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
        {
            var container = mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        public AuthorisationResponse DeserializeAuthorisationResponse(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

        /// <summary>
        /// The encrypted items travel with the XML into the deserializer. The mapping then fills T,
        /// which may be any subclass of AuthorisationResponse with a parameterless constructor.
        /// </summary>
        public T DeserializeAuthorisationResponse<T>(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(
                logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(container);
        }

        /// <summary>
        /// Same map-then-serialize path as the authorisation request, with a
        /// ReversalNotificationMessage container.
        /// </summary>
        public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
        {
            var container = mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        public ReversalAck DeserializeReversalAck(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
        }

        /// <summary>
        /// Parses into a ReversalAckMessage container and maps it to T, following the same pattern
        /// as the authorisation response.
        /// </summary>
        public T DeserializeReversalAck<T>(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(
                logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(container);
        }

        /// <summary>
        /// Throws before touching the request, so even a null request yields the NotSupported
        /// error.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }

        public AuthorisationResponse DeserializeDeferredAuthorisationResponse(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// The generic overload throws as well, so no T is ever created for deferred responses
        /// here.
        /// </summary>
        public T DeserializeDeferredAuthorisationResponse<T>(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }
    }
}
