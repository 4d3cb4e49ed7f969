/*
 * Handles the server side of 0520 front-end traffic. Authorisation requests and reversal
 * notifications are deserialized from XML into the 0520 message classes by GenericEp2Serializer
 * and then mapped by GenericMapper into unversioned types. Authorisation responses and reversal
 * acks go the other way: they are mapped to 0520 classes first and then serialized. Authorisation
 * requests get an extra step between deserialization and mapping, where track 2 data fills the
 * PAN, expiry and service code, and a request with no PAN source at all is rejected. The deferred
 * authorisation entry points exist only to reject that request type.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using AuthorisationRequest0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.AuthorisationRequestMessage;
using AuthorisationResponse0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.AuthorisationResponseMessage;
using ReversalAck0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.ReversalAckMessage;
using ReversalNotification0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE.ReversalNotificationMessage;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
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

        /// <summary>
        /// Fixes the result type to AuthorisationRequest and otherwise runs the same path as the
        /// generic overload.
        /// </summary>
        public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        /// <summary>
        /// T may be any AuthorisationRequest subclass with a parameterless constructor.
        /// </summary>
        public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : AuthorisationRequest, new()
        {
            var authRequest = GenericEp2Serializer.Deserialize<AuthorisationRequest0520>(logger, modelRepository, request, encryptedItems);
            // Runs on the 0520 message before mapping, so the values derived from track 2 are
            // already in place when the mapper copies fields. This call also throws E101 when no
            // PAN source remains.
            ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest);
            return mapper.MapIncoming<T>(authRequest);
        }

        public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
        }

        public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : ReversalNotification, new()
        {
            var reversalNotification = GenericEp2Serializer.Deserialize<ReversalNotification0520>(logger, modelRepository, request, encryptedItems);
            // Reversals skip the track 2 step, so the 0520 message is mapped exactly as it was
            // deserialized.
            return mapper.MapIncoming<T>(reversalNotification);

        }

        public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
        {
            // Mapping comes first because the serializer works on the 0520 message class, not on
            // the unversioned response.
            AuthorisationResponse0520 at = mapper.MapOutgoing<AuthorisationResponse, AuthorisationResponse0520>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, at);
        }

        public SerializationResponse SerializeReversalAck(ReversalAck response)
        {
            ReversalAck0520 reversalAck = mapper.MapOutgoing<ReversalAck, ReversalAck0520>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, reversalAck);
        }



        //ep2 v06.05.08 is no longer allowing track2data and instead requires app pan and other relevant data to be set instead
        //to support backward compatibility, in case an old terminal (e.g. visa III) is sending track2data instead,
        //track2data will be extracted and populated to these data instead. This mechanism is also known as fallback-code.
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequest0520 authRequest)
        {
            // Track2Data takes precedence. Track2EquivalentData is used only when Track2Data is
            // null, so at most one of the two is extracted.
            if (authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }

            // Checked after extraction, so a request carrying only track 2 data passes. A request
            // with neither track 2 field, no ApplicationPan and no ECommerceCardNumber fails here
            // with E101.
            if (authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
            {
                throw new Ep2ErrorException(ErrorCode.E101_MSG_DEF_VIOLATION, "No PAN data found in authorisation request.");
            }
        }

        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequest0520 authRequest, Ep2EncryptedDataElement<string> track2Data)
        {
            // Only the plaintext is parsed. The key index and re-encryption ciphertext of the
            // track 2 element are copied onto the PAN below unchanged.
            Track2Data track2 = Track2Parser.Parse(track2Data.Plaintext);
            // An existing ApplicationPan object is reused, but its plaintext, key index and
            // ciphertext are all overwritten, so track 2 wins over a PAN sent alongside it.
            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {

                authRequest.AuthorisationRequest.ApplicationPan = new Ep2EncryptedDataElement<string>();

            }
            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;

            // Puts the year first and then the month, each padded to two digits; with
            // ExpirationYear 27 and ExpirationMonth 4 the result is 2704. Any expiration date
            // already in the request is replaced.
            authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth);
            // When the parsed track 2 has no service code, the ServiceCode sent in the request is
            // kept rather than cleared.
            if (track2.ServiceCode.HasValue)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
            }

        }

        /// <summary>
        /// Every deferred authorisation entry point throws E122 unconditionally, without reading
        /// its arguments.
        /// </summary>
        public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.E122_REQ_TYPE_NOT_SUPPORTED, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.E122_REQ_TYPE_NOT_SUPPORTED, "This ep2 version does not support deferred authorisations.");
        }

        public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.E122_REQ_TYPE_NOT_SUPPORTED, "This ep2 version does not support deferred authorisations.");
        }
    }
}
