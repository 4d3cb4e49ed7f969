/*
 * Handles the EP2 core side of the FE exchange for the 0600 version. Incoming authorisation
 * requests and reversal notifications are deserialized into versioned messages and mapped to
 * unversioned model objects. Outgoing authorisation responses and reversal acknowledgements take
 * the reverse path through the mapper and GenericEp2Serializer. Authorisation requests get one
 * extra step between deserializing and mapping: card data is lifted out of Track 2 or Track 2
 * equivalent data into the PAN, expiration date and service code fields. A request that still has
 * neither a PAN nor an e-commerce card number is rejected. The deferred authorisation methods
 * always throw.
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
    /// Deserialize AuthReq and serialize AuthRsp and ReversalAck, which are the FE messages that exist for EP2 core.
    /// </summary>
    public class FeSerializerServerSide : IFeSerializerServerSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request,
                                                                    IListEncryptedDataElementExpanded encryptedItems)
        {
            // Fixes T to AuthorisationRequest so the track-data step in the generic overload also
            // applies to this entry point.
            return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        public T DeserializeAuthorisationRequest<T>(XDocument request, IListEncryptedDataElementExpanded encryptedItems) where T : AuthorisationRequest, new()
        {
            var versionedMessage = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(
                logger,
                modelRepository,
                request,
                encryptedItems);

            // Runs before mapping so the mapper already sees the PAN, expiration date and service
            // code taken from track data. A request with no PAN source fails here with
            // InvalidAuthReqPan and is never mapped.
            ExtractTrack2DataAndPopulateToAuthorisation(ref versionedMessage);
            
            return mapper.MapIncoming<T>(versionedMessage);
        }

        public ReversalNotification DeserializeReversalNotification(XDocument request,
                                                                    IListEncryptedDataElementExpanded encryptedItems)
        {
            return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
        }

        public T DeserializeReversalNotification<T>(XDocument request, IListEncryptedDataElementExpanded encryptedItems) where T : ReversalNotification, new()
        {
            var versionedNotificationMessage = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(
                logger,
                modelRepository,
                request,
                encryptedItems);

            // Reversal notifications are mapped straight after deserializing, with no PAN
            // extraction or check.
            return mapper.MapIncoming<T>(versionedNotificationMessage);
        }

        public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
        {
            var versionedResponseMessage = mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseMessage);
        }

        public SerializationResponse SerializeReversalAck(ReversalAck response)
        {
            var versionedAckMessage = mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versionedAckMessage);
        }

        /// <summary>
        /// Track2Data takes precedence: Track2EquivalentData is read only when Track2Data is null.
        /// If both are null, the request keeps whatever PAN fields it arrived with.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest)
        {
            if (authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }
            // The check runs after extraction, so a request passes if track data supplied the PAN,
            // an ApplicationPan was sent directly, or an ECommerceCardNumber is present.
            if (authRequest.AuthorisationRequest.ApplicationPan == null &&
                authRequest.AuthorisationRequest.ECommerceCardNumber == null)
            {
                throw new Ep2ErrorException(ErrorCode.InvalidAuthReqPan, "No PAN data found in authorisation request.");
            }
        }

        /// <summary>
        /// Parses the decrypted plaintext of the chosen track element and writes its parts onto the
        /// request, replacing existing values.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest, Common.Ep2EncryptedDataElement<string> track2Data)
        {
            var track2 = Track2Parser.Parse(track2Data.Plaintext);
            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                // An existing ApplicationPan element is reused, so only the three properties set
                // below are replaced on it.
                authRequest.AuthorisationRequest.ApplicationPan = new Common.Ep2EncryptedDataElement<string>();    
            }
            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
            // Key index and re-encryption ciphertext are copied from the track element, so the PAN
            // element carries the same encryption context as the track data it was parsed from.
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;

            // Year comes first and each part is padded to two digits; for example, numeric year 25
            // and month 3 give "2503". This field is always overwritten from the track data.
            authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth);
            // The service code is replaced only when the track data holds one; otherwise any value
            // sent separately in the request stays.
            if (track2.ServiceCode.HasValue)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
            }
        }

        public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request,
                                                                            IListEncryptedDataElementExpanded encryptedItems)
        {
            // Deferred authorisation is not handled in this version, so every deferred method here
            // throws InvalidMessageType.
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IListEncryptedDataElementExpanded encryptedItems) where T : AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }

        public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.InvalidMessageType, "This ep2 version does not support deferred authorisations.");
        }
    }
}
