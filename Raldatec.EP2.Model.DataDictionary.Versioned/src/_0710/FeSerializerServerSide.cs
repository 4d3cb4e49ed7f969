/*
 * Handles the receiving side of front-end authorisation and reversal traffic for this version.
 * Incoming requests are deserialized into versioned messages and mapped to neutral objects, and
 * neutral responses are mapped out and serialized. Authorisation requests get an extra step
 * between deserialization and mapping. In that step the PAN, expiry date and service code are
 * taken from track 2 or track 2 equivalent data when present. A request with no usable card number
 * is then rejected, unless its transaction type or entry mode allows that. The
 * deferred-authorisation methods throw WrongMethodCalled.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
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

        public Unversioned.Messages.FE.AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationRequest<Unversioned.Messages.FE.AuthorisationRequest>(request, encryptedItems);
        }

        public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.AuthorisationRequest, new()
        {
            var authRequest = GenericEp2Serializer.Deserialize<AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);

            // Runs between deserialization and mapping, so the neutral object receives the fields
            // filled in from track data. If this step throws TrackIdMissing, no object is
            // returned.
            ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest);
            
            return mapper.MapIncoming<T>(authRequest);
        }

        public Unversioned.Messages.FE.ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalNotification<Unversioned.Messages.FE.ReversalNotification>(request, encryptedItems);
        }

        public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.ReversalNotification, new()
        {
            var reversalNotificationMessage = GenericEp2Serializer.Deserialize<ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(reversalNotificationMessage);
        }

        public SerializationResponse SerializeAuthorisationResponse(Unversioned.Messages.FE.AuthorisationResponse response)
        {
            var message = mapper.MapOutgoing<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        public SerializationResponse SerializeReversalAck(Unversioned.Messages.FE.ReversalAck response)
        {
            var message = mapper.MapOutgoing<Unversioned.Messages.FE.ReversalAck, ReversalAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Track2Data wins over Track2EquivalentData, and only one of the two sources is parsed.
        /// The PAN check runs after extraction, so a request that arrived without an ApplicationPan
        /// still passes when it carried track data.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest)
        {
            if (authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }
            // Throws only when all four conditions hold: no PAN, no e-commerce card number, not an
            // online advice, and not reference-based entry. For example, a reference-based request
            // without any card data passes, while the same request with another entry mode throws
            // TrackIdMissing.
            if (authRequest.AuthorisationRequest.ApplicationPan == null
                && authRequest.AuthorisationRequest.ECommerceCardNumber == null
                && authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.OnlineAdvice)
                && authRequest.AuthorisationRequest.PosEntryMode != Convert.ToInt16(PosEntryMode.ReferenceBased))
            {
                throw new Ep2ErrorException(ErrorCode.TrackIdMissing, "No PAN data found in authorisation request.");
            }
        }

        /// <summary>
        /// Any PAN already present in the request is overwritten with the track PAN. The key index
        /// and re-encryption ciphertext are copied from the track element, so the PAN carries the
        /// track's encryption details.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest, Common.Ep2EncryptedDataElement<string> track2Data)
        {
            var track2 = Track2Parser.Parse(track2Data.Plaintext);

            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                authRequest.AuthorisationRequest.ApplicationPan = new Common.Ep2EncryptedDataElement<string>();
            }

            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
            // A new expiry element is built with plaintext only, year first and each part padded
            // to two digits: year 27 and month 3 give 2703.
            authRequest.AuthorisationRequest.ApplicationExpirationDate = new Common.Ep2EncryptedDataElement<string> { Plaintext = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth) };

            // When the track holds no service code, any service code already in the request is
            // left unchanged.
            if (track2.ServiceCode.HasValue)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
            }
        }

        /// <summary>
        /// As on the client side, deferred authorisations are rejected in both directions before
        /// the XML is touched.
        /// </summary>
        public Unversioned.Messages.FE.AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }

        public SerializationResponse SerializeDeferredAuthorisationResponse(Unversioned.Messages.FE.AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }
    }
}
