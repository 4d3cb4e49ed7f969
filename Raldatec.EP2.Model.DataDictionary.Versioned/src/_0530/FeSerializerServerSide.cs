using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using SharedEp2XsdModels = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to serialize transactions between an acquirer's POS host and a payment agent's core processor (hereafter referred to as "FE" for "front end").
    /// </summary>
    public class FeSerializerServerSide: IFeSerializerServerSide
    {
        /// <summary>
        /// Creates a generic ep2 serializer for FE interface on the server side (i.e. payment agent side).
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository</param>
        /// <param name="logger">Logger that will be used during model changes.</param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region IFeSerializerServerSide

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeAuthorisationRequest(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeAuthorisationRequest{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
        {
            var xsdMessage = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
            // Track 2 data must be copied into the PAN and expiry fields before mapping, so the
            // unversioned request carries card data even when only track 2 was sent.
            ExtractTrack2DataAndPopulateToAuthorisation(ref xsdMessage);
            // The mapping runs on the message after the track 2 step has changed it.
            return mapper.MapIncoming<T>(xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeReversalNotification(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeReversalNotification{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
        {
            var xsdMessage = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
            return mapper.MapIncoming<T>(xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.SerializeAuthorisationResponse(AuthorisationResponse)"/>
        /// </summary>
        public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
        {
            var xsdMessage = mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);
            return GenericEp2Serializer.Serialize<Messages.FE.AuthorisationResponseMessage>(logger, modelRepository, xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.SerializeReversalAck(ReversalAck)"/>
        /// </summary>
        public SerializationResponse SerializeReversalAck(ReversalAck response)
        {
            var xsdMessage = mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);
            return GenericEp2Serializer.Serialize<Messages.FE.ReversalAckMessage>(logger, modelRepository, xsdMessage);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Prefers Track2Data over Track2EquivalentData when both are present; the equivalent data
        /// is only used when Track2Data is null.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest)
        {
            if(authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }

            // After track 2 extraction a request must carry either an application PAN or an
            // e-commerce card number; a request with neither is rejected as an invalid field.
            if(authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
            {
                throw new Ep2ErrorException(ErrorCode.InvalidField, "No PAN data found in authorisation request.");
            }
        }

        /// <summary>
        /// Overwrites the PAN plaintext with the PAN parsed from track 2, even if the message
        /// already held one, and takes the key index and reencryption ciphertext from the track 2
        /// element so they match the new plaintext.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest, SharedEp2XsdModels.Ep2EncryptedDataElement<string> track2Data)
        {
            var track2 = Track2Parser.Parse(track2Data.Plaintext);

            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                // Creates the PAN element when the message had none, so the assignments below have
                // a target.
                authRequest.AuthorisationRequest.ApplicationPan = new SharedEp2XsdModels.Ep2EncryptedDataElement<string>();
            }

            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
            // Expiry is written year first then month, each padded to two digits; year 7 and month
            // 3 give "0703".
            authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth);

            // Only replaces the service code when track 2 held one, so a service code already in
            // the message is kept otherwise.
            if(track2.ServiceCode != null)
            {
                authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
            }
        }

        #endregion


        #region Deferred

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeDeferredAuthorisationRequest(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // Deferred authorisation messages are refused in this ep2 version on the server side
            // as well.
            throw new Ep2ErrorException(ErrorCode.ServerDataError, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.DeserializeDeferredAuthorisationRequest{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T: AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.ServerDataError, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// <see cref="IFeSerializerServerSide.SerializeDeferredAuthorisationResponse(AuthorisationResponse)"/>
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.ServerDataError, "This ep2 version does not support deferred authorisations.");
        }

        #endregion

        /// <summary>
        /// A mapper that is able to convert between ep2 xsd messages and unversioned ep2 message implementations).
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger instance to be used to get notified about fields that are missing in current ep2 model.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// The EP2 model repository this instance is using.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

    }
}
