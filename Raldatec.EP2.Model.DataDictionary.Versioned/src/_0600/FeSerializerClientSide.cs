/*
 * Handles the merchant-side half of the FE exchange for this 0600 message version. Outgoing
 * authorisation requests and reversal notifications are mapped from unversioned model objects into
 * versioned message classes and then serialized. Incoming authorisation responses and reversal
 * acknowledgements are deserialized into versioned messages and then mapped back. Each supported
 * operation takes the same two-step path through the injected GenericMapper and the static
 * GenericEp2Serializer, which receives the logger and model repository on every call. The instance
 * holds no state beyond its three injected collaborators, so calls can come in any order. Deferred
 * authorisation is not offered here, and its methods always throw.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Common.Types;
using System.Collections.Generic;
using IListEncryptedDataElementExpanded = System.Collections.Generic.IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded>;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Serialize AuthReq and deserialize AuthRsp and ReversalAck, which are the FE messages that exist for specific merchants, EP2 and for client software at
    /// the merchant side.
    /// </summary>
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        /// <summary>
        /// Translates between unversioned model objects and the versioned message classes of this
        /// namespace, in both directions.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        /// <summary>
        /// Passed through to GenericEp2Serializer on every serialize and deserialize call, together
        /// with the logger.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
        {
            // Mapping runs first, so the serializer only ever receives this version's
            // AuthorisationRequestMessage and never the unversioned request.
            var versionedRequestMessage = mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestMessage);
        }


        /// <summary>
        /// Non-generic entry point that fixes T to AuthorisationResponse, so both overloads share
        /// one code path.
        /// </summary>
        public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response,
                                                                      IListEncryptedDataElementExpanded encryptedItems)
        {
            return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

        public T DeserializeAuthorisationResponse<T>(XDocument response, IListEncryptedDataElementExpanded encryptedItems) where T : AuthorisationResponse, new()
        {
            // The encrypted items list is handed to the serializer together with the XML document,
            // and only the resulting versioned message is passed on to the mapper.
            var versionedResponseMessage = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(
                logger,
                modelRepository,
                response,
                encryptedItems);
            // The mapper fills a new T, which is why T must be an AuthorisationResponse subtype
            // with a parameterless constructor.
            return mapper.MapIncoming<T>(versionedResponseMessage);
        }

        public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
        {
            var versionedRequestMessage = mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestMessage);
        }

        public ReversalAck DeserializeReversalAck(XDocument response,
                                                  IListEncryptedDataElementExpanded encryptedItems)
        {
            // Fixes T to ReversalAck and delegates to the generic overload below.
            return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
        }

        public T DeserializeReversalAck<T>(XDocument response,
                                           IListEncryptedDataElementExpanded encryptedItems) where T : ReversalAck, new()
        {
            var versionedAckMessage = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(
                logger,
                modelRepository,
                response,
                encryptedItems);

            return mapper.MapIncoming<T>(versionedAckMessage);
        }

        public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
        {
            // Each deferred operation throws an Ep2ErrorException with InvalidMessageType instead
            // of serializing, so callers must not route deferred authorisations to this version.
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }

        public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response,
                                                                              IListEncryptedDataElementExpanded encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IListEncryptedDataElementExpanded encryptedItems) where T : AuthorisationResponse, new()
        {
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }

    }
}
