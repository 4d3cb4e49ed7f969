using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    /// <summary>
    /// Host-side counterpart of the terminal serializer. Incoming authorisation requests also get
    /// their PAN and expiry filled from track data before mapping.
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

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="AuthorisationRequest"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="AuthorisationRequest"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Authorisation Request.</param>
        public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="AuthorisationRequest"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="AuthorisationRequest"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Authorisation Request.</param>
        public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
            // Must run before mapping, so the unversioned request already carries the PAN, expiry
            // and service code taken from track data. This call can throw when no PAN source is
            // present.
            ExtractTrack2DataAndPopulateToAuthorisation(ref deserialized);
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="ReversalNotification"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="ReversalNotification"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Reversal Notification.</param>
        public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The non-generic overload fixes T to ReversalNotification.
            return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
        }

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="ReversalNotification"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="ReversalNotification"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Reversal Notification.</param>
        public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <summary>
        /// Serialize the <paramref name="response"/> Container object and gets the resulting xml document as well as all encrypted data elements.
        /// </summary>
        /// <param name="response">Unversioned Container which should be send from server to client. Is an <see cref="AuthorisationResponse"/> Container.</param>
        public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
        {
            // The host serializes responses the same way the terminal serializes requests: map to
            // the versioned message, then write the XML.
            var mappedRequest = this.mapper.MapOutgoing<AuthorisationResponse, AuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }

        /// <summary>
        /// Serialize the <paramref name="response"/> Container object and gets the resulting xml document as well as all encrypted data elements.
        /// </summary>
        /// <param name="response">Unversioned Container which should be send from server to client. Is an <see cref="ReversalAck"/> Container.</param>
        public SerializationResponse SerializeReversalAck(ReversalAck response)
        {
            var mappedRequest = this.mapper.MapOutgoing<ReversalAck, ReversalAckMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }

        /// <summary>
        /// Gets PAN and Expirationdata from Track2Data or Track2EquivalentData and populates them to the <paramref name="authRequest"/>.
        /// </summary>
        /// <param name="authRequest">Authorisation Container which must contain pan data.</param>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest)
        {
            // Track2Data takes precedence. Track2EquivalentData is read only when Track2Data is
            // absent.
            if (authRequest.AuthorisationRequest.Track2Data!=null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }

            // The PAN check runs after extraction, so a PAN taken from track data counts. An
            // e-commerce card number also satisfies it, and online advices are exempt.
            if (authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null && authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.OnlineAdvice))
            {
                // Reference-based entry may also arrive without any PAN. All other requests
                // without one are rejected as a structural XML error.
                if (authRequest.AuthorisationRequest.PosEntryMode != Convert.ToInt16(PosEntryMode.ReferenceBased))
                {
                    throw new Ep2ErrorException(ErrorCode._101_XML_STRUCT_ERROR, "No PAN data found in authorisation request.");
                }
            }
        }

        /// <summary>
        /// Any ApplicationPan already present is overwritten with the PAN from the track. The key
        /// index and re-encryption ciphertext are taken from the track element, so they stay
        /// consistent with the source data.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest, Common.Ep2EncryptedDataElement<String> track2Data)
        {
            var track2 = Track2Parser.Parse(track2Data.Plaintext);
            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                authRequest.AuthorisationRequest.ApplicationPan = new Common.Ep2EncryptedDataElement<string>();
            }
            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
            // The expiry is written as YYMM with two digits each. For example, year 7 and month 3
            // give "0703".
            authRequest.AuthorisationRequest.ApplicationExpirationDate = new Common.Ep2EncryptedDataElement<string>
            {
                Plaintext = String.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth),
            };
            // The service code is copied only when the track has one, so an existing value in the
            // request is kept otherwise.
            if (track2.ServiceCode.HasValue)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
            }            
        }

        /// <summary>
        /// Deferred requests skip track data extraction and the PAN check that apply to normal
        /// authorisation requests.
        /// </summary>
        public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeDeferredAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<DeferredAuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
            return this.mapper.MapIncoming<T>(deserialized);
        }

        public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
        {
            // Writes the deferred response message type from the ordinary AuthorisationResponse
            // container.
            var mappedRequest = this.mapper.MapOutgoing<AuthorisationResponse, DeferredAuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }
    }
}
