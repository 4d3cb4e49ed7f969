/*
 * Handles the server side of financial exchange messages using the 0510 containers. Incoming
 * authorisation requests and reversal notifications are deserialized from XML plus encrypted items
 * and mapped to model types. Outgoing authorisation responses and reversal acks are mapped to
 * containers and serialized. Authorisation requests get an extra step between deserialization and
 * mapping. The PAN, expiry date and service code are taken from the track 2 data, or the track 2
 * equivalent data, and written into the container. A request that still has neither a PAN nor an
 * e-commerce card number is rejected. All deferred authorisation methods throw NotSupported.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class FeSerializerServerSide : IFeSerializerServerSide
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public AuthorisationRequest DeserializeAuthorisationRequest(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        public T DeserializeAuthorisationRequest<T>(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(
                logger, modelRepository, request, encryptedItems);
            // The container is filled from track 2 before mapping, so the mapped model already
            // carries the derived PAN and expiry date. This call also throws when no PAN source is
            // present, and in that case nothing is mapped.
            ExtractTrack2DataAndPopulateToAuthorisation(ref container);
            return mapper.MapIncoming<T>(container);
        }

        public ReversalNotification DeserializeReversalNotification(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
        }

        /// <summary>
        /// Reversal notifications are mapped directly, with no track 2 step and no PAN check.
        /// </summary>
        public T DeserializeReversalNotification<T>(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
        {
            var container = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(
                logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(container);
        }

        public SerializationResponse SerializeAuthorisationResponse(
            AuthorisationResponse response)
        {
            Messages.FE.AuthorisationResponseMessage container =
                mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        public SerializationResponse SerializeReversalAck(ReversalAck response)
        {
            Messages.FE.ReversalAckMessage container =
                mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }

        /// <summary>
        /// Track2Data takes precedence: when both it and Track2EquivalentData are present, only
        /// Track2Data is parsed. When neither is present, the container is left unchanged and only
        /// the PAN check runs. The check comes after extraction, so a PAN derived from track 2
        /// satisfies it.
        /// </summary>
        static void ExtractTrack2DataAndPopulateToAuthorisation(
            ref Messages.FE.AuthorisationRequestMessage authRequest)
        {
            if (authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(
                    ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(
                    ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }

            // Example: with no track data, no ApplicationPan and no ECommerceCardNumber, this
            // throws MissingMandatoryDataElement. With only ECommerceCardNumber set, the request
            // passes.
            if (authRequest.AuthorisationRequest.ApplicationPan == null
                && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
            {
                throw new Ep2ErrorException(
                    ErrorCode.MissingMandatoryDataElement,
                    "No PAN data found in authorisation request.");
            }
        }

        /// <summary>
        /// Parses the plaintext of the track element. It overwrites the PAN plaintext with the
        /// parsed PAN even when the request already carried an ApplicationPan. Key index and
        /// re-encryption ciphertext are copied from the track element, so the PAN carries the
        /// track's values for both.
        /// </summary>
        static void ExtractTrack2DataAndPopulateToAuthorisation(
            ref Messages.FE.AuthorisationRequestMessage authRequest, Ep2EncryptedDataElement<string> track2Data)
        {
            var track2Parse = Track2Parser.Parse(track2Data.Plaintext);
            if(authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                // A new element is created only when none exists, so an existing one is reused and
                // its other fields are kept.
                authRequest.AuthorisationRequest.ApplicationPan = new Ep2EncryptedDataElement<string>();

            }
            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2Parse.Pan;
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
            // Writes year then month, each padded to two digits. For example, a numeric year 27
            // and month 3 give "2703".
            authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format("{0:00}{1:00}", track2Parse.ExpirationYear, track2Parse.ExpirationMonth);
            // ServiceCode is set only when the parser found one, so a ServiceCode already in the
            // request is kept when the track holds none.
            if (track2Parse.ServiceCode.HasValue)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2Parse.ServiceCode;
            }
        }

        public AuthorisationRequest DeserializeDeferredAuthorisationRequest(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// Throws NotSupported like the non-generic overload, whatever T is.
        /// </summary>
        public T DeserializeDeferredAuthorisationRequest<T>(
            XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// Outgoing deferred responses are rejected the same way as incoming deferred requests.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.NotSupported, "This ep2 version does not support deferred authorisations.");
        }
    }
}
