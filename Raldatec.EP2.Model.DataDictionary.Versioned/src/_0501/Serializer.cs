/*
 * Converts ep2 protocol messages between XML and the version-independent (Unversioned) message
 * model, using the versioned message classes of this namespace as the wire shape in between.
 * Incoming messages go from an XDocument or stream through GenericEp2Serializer.Deserialize into a
 * versioned message, and the GenericMapper's MapIncoming then turns that into the requested
 * unversioned type. Outgoing messages go the other way: MapOutgoing builds the versioned message,
 * and GenericEp2Serializer.Serialize produces the SerializationResponse. Every class gets its
 * mapper, logger and model repository through its constructor and hands them to each serializer
 * call. Deferred authorisation calls throw IncorrectModuleFlow. Server-side authorisation requests
 * get their PAN, expiry and service code filled from track 2 data before mapping.
 */
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using System.IO;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    /// <summary>
    /// Handles the COI configuration exchange on the server side: it reads ConfigDataNotification
    /// and ConfigDataRequest messages and writes ConfigDataAck, ConfigDataResponse and
    /// ConfigDataStatusResponse messages.
    /// </summary>
    public class CoiSerializerServerSide : ICoiSerializerServerSide
    {
        /// <summary>
        /// The three readonly fields are set once in the constructor and are never null-checked, so
        /// every method relies on the caller passing non-null collaborators.
        /// </summary>
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public CoiSerializerServerSide(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Non-generic entry point that calls the generic overload with the base unversioned type
        /// as T, so both paths share the same deserialize-then-map sequence.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification DeserializeConfigDataNotification(System.Xml.Linq.XDocument request, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataNotification<Unversioned.Messages.COI.ConfigDataNotification>(request, encryptedItems);
        }

        public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.COI.ConfigDataNotification, new()
        {
            // The encrypted items list is passed to the serializer along with the document; the
            // result is the message typed exactly as this version's wire format.
            VersionedMessages.COI.ConfigDataNotificationMessage deserializedConfigDataNotification =
                GenericEp2Serializer.Deserialize<VersionedMessages.COI.ConfigDataNotificationMessage>(
                    logger, modelRepository,
                    request, encryptedItems);

            // MapIncoming can build a subclass of the unversioned notification, because T only has
            // to derive from ConfigDataNotification and have a parameterless constructor.
            return mapper.MapIncoming<T>(deserializedConfigDataNotification);
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest DeserializeConfigDataRequest(System.Xml.Linq.XDocument request, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeConfigDataRequest<Unversioned.Messages.COI.ConfigDataRequest>(request, encryptedItems);
        }

        public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.COI.ConfigDataRequest, new()
        {
            VersionedMessages.COI.ConfigDataRequestMessage deserializedConfigDataRequest =
                GenericEp2Serializer.Deserialize<VersionedMessages.COI.ConfigDataRequestMessage>(
                    logger, modelRepository,
                    request, encryptedItems);

            return mapper.MapIncoming<T>(deserializedConfigDataRequest);
        }

        /// <summary>
        /// Mapping has to happen before serialization, because GenericEp2Serializer works on the
        /// versioned message and not on the unversioned one.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeConfigDataAck(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck response)
        {
            VersionedMessages.COI.ConfigDataAckMessage configDataAck = mapper.MapOutgoing
                <Unversioned.Messages.COI.ConfigDataAck, VersionedMessages.COI.ConfigDataAckMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, configDataAck);
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeConfigDataResponse(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse response)
        {
            VersionedMessages.COI.ConfigDataResponseMessage configDataResponse = mapper.MapOutgoing
                <Unversioned.Messages.COI.ConfigDataResponse, VersionedMessages.COI.ConfigDataResponseMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, configDataResponse);
        }

        /// <summary>
        /// Takes the same unversioned ConfigDataResponse as SerializeConfigDataResponse, but maps
        /// it to the distinct ConfigDataStatusResponseMessage, so the choice of method decides
        /// which message goes on the wire.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeConfigDataStatusResponse(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse response)
        {
            VersionedMessages.COI.ConfigDataStatusResponseMessage configDataStatusResponse = mapper.MapOutgoing
                <Unversioned.Messages.COI.ConfigDataResponse, VersionedMessages.COI.ConfigDataStatusResponseMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, configDataStatusResponse);
        }
    }

    /// <summary>
    /// Client side of the FE exchange: it writes authorisation requests and reversal notifications
    /// and reads the matching responses and acks. All three deferred authorisation members throw
    /// instead of converting anything.
    /// </summary>
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerClientSide(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Outgoing path: the unversioned request is mapped to the versioned message and then
        /// serialized together with the shared logger and model repository.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeAuthorisationRequest(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest request)
        {
            VersionedMessages.FE.AuthorisationRequestMessage authorisationRequest = mapper.MapOutgoing
                <Unversioned.Messages.FE.AuthorisationRequest, VersionedMessages.FE.AuthorisationRequestMessage>(
                    request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, authorisationRequest);
        }

        /// <summary>
        /// Delegates to the generic overload with AuthorisationResponse itself as T.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse DeserializeAuthorisationResponse(System.Xml.Linq.XDocument response, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationResponse<Unversioned.Messages.FE.AuthorisationResponse>(response, encryptedItems);
        }

        public T DeserializeAuthorisationResponse<T>(System.Xml.Linq.XDocument response, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems) where T : Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse, new()
        {
            // Unlike the server-side authorisation request, the response is mapped without any
            // track 2 post-processing.
            VersionedMessages.FE.AuthorisationResponseMessage deserializedAuthResponse =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.AuthorisationResponseMessage>(
                    logger, modelRepository,
                    response, encryptedItems);

            return mapper.MapIncoming<T>(deserializedAuthResponse);
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeReversalNotification(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification reversalNotification)
        {
            VersionedMessages.FE.ReversalNotificationMessage reversalNotificationMessage = mapper.MapOutgoing
                <Unversioned.Messages.FE.ReversalNotification, VersionedMessages.FE.ReversalNotificationMessage>(
                    reversalNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, reversalNotificationMessage);
        }

        /// <summary>
        /// Delegates to the generic overload with the base ReversalAck type as T.
        /// </summary>
        public Unversioned.Messages.FE.ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalAck<Unversioned.Messages.FE.ReversalAck>(response, encryptedItems);
        }

        public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.ReversalAck, new()
        {
            VersionedMessages.FE.ReversalAckMessage deserializedReversalAck =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.ReversalAckMessage>(
                    logger, modelRepository,
                    response, encryptedItems);

            return mapper.MapIncoming<T>(deserializedReversalAck);
        }

        /// <summary>
        /// Deferred authorisations are rejected with IncorrectModuleFlow before anything is mapped
        /// or serialized, so the request is never looked at.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationRequest(Unversioned.Messages.FE.AuthorisationRequest request)
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// Throws the same IncorrectModuleFlow error as the serialize side; the response and
        /// encrypted items are not read.
        /// </summary>
        public Unversioned.Messages.FE.AuthorisationResponse DeserializeDeferredAuthorisationResponse(
            XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow,
                "This ep2 version does not support deferred authorisations.");

        }

        /// <summary>
        /// The generic variant throws as well, so neither overload can return a deferred response.
        /// </summary>
        public T DeserializeDeferredAuthorisationResponse<T>(XDocument response,
            IList<EncryptedDataElementExpanded> encryptedItems)
            where T : Unversioned.Messages.FE.AuthorisationResponse, new()
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow,
                "This ep2 version does not support deferred authorisations.");
        }
    }

    /// <summary>
    /// Server side of the FE exchange: it reads authorisation requests and reversal notifications
    /// and writes authorisation responses and reversal acks. The deferred authorisation members
    /// throw IncorrectModuleFlow.
    /// </summary>
    public class FeSerializerServerSide : IFeSerializerServerSide
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerServerSide(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest DeserializeAuthorisationRequest(System.Xml.Linq.XDocument request, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems)
        {
            // The deserialized request is changed in place by the track 2 step below before it
            // reaches the mapper.
            VersionedMessages.FE.AuthorisationRequestMessage deserializedAuthRequest =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.AuthorisationRequestMessage>(
                    logger, modelRepository,
                    request, encryptedItems);
            // Must run before MapIncoming, so the unversioned request gets the PAN and expiry
            // taken from track data. It also throws MandatoryDataElementMissing when no PAN source
            // exists at all.
            ExtractTrack2DataAndPopulateToAuthorisation(ref deserializedAuthRequest);

            return mapper.MapIncoming<Unversioned.Messages.FE.AuthorisationRequest>(deserializedAuthRequest);
        }

        /// <summary>
        /// Deferred authorisation requests are refused with IncorrectModuleFlow, and the document
        /// is not parsed.
        /// </summary>
        public Unversioned.Messages.FE.AuthorisationRequest DeserializeDeferredAuthorisationRequest(System.Xml.Linq.XDocument request, IList<Security.EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationRequest<T>(System.Xml.Linq.XDocument request, IList<Security.EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.AuthorisationRequest, new()
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// Deserializes and maps on its own instead of delegating to the generic overload; the
        /// result is the same as calling that overload with ReversalNotification.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification DeserializeReversalNotification(System.Xml.Linq.XDocument request, IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded> encryptedItems)
        {
            VersionedMessages.FE.ReversalNotificationMessage deserializedReversalNotification =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.ReversalNotificationMessage>(
                    logger, modelRepository,
                    request, encryptedItems);

            return mapper.MapIncoming<Unversioned.Messages.FE.ReversalNotification>(deserializedReversalNotification);
        }

        /// <summary>
        /// Generic version: same deserialize-then-map steps, with T chosen by the caller.
        /// </summary>
        public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.ReversalNotification, new()
        {
            VersionedMessages.FE.ReversalNotificationMessage deserializedReversalNotification =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.ReversalNotificationMessage>(
                    logger, modelRepository,
                    request, encryptedItems);

            return mapper.MapIncoming<T>(deserializedReversalNotification);

        }

        /// <summary>
        /// The response is mapped to the versioned message first and then serialized.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeAuthorisationResponse(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse response)
        {
            VersionedMessages.FE.AuthorisationResponseMessage authorisationResponse = mapper.MapOutgoing
                <Unversioned.Messages.FE.AuthorisationResponse, VersionedMessages.FE.AuthorisationResponseMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, authorisationResponse);
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeReversalAck(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck response)
        {
            VersionedMessages.FE.ReversalAckMessage reversalAck = mapper.MapOutgoing<Unversioned.Messages.FE.
                ReversalAck, VersionedMessages.FE.ReversalAckMessage>(
                    response);
            return GenericEp2Serializer.Serialize(logger, modelRepository, reversalAck);
        }

        /// <summary>
        /// Deferred authorisation responses are refused in the same way as the deferred requests in
        /// this class.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationResponse(Unversioned.Messages.FE.AuthorisationResponse response)
        {
            throw new Ep2ErrorException(ErrorCode.IncorrectModuleFlow,
                "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// Generic counterpart of the non-generic DeserializeAuthorisationRequest, with the same
        /// track 2 step before mapping.
        /// </summary>
        public T DeserializeAuthorisationRequest<T>(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
            where T : Unversioned.Messages.FE.AuthorisationRequest, new()
        {
            VersionedMessages.FE.AuthorisationRequestMessage deserializedAuthRequest =
                GenericEp2Serializer.Deserialize<VersionedMessages.FE.AuthorisationRequestMessage>(
                    logger, modelRepository,
                    request, encryptedItems);
            ExtractTrack2DataAndPopulateToAuthorisation(ref deserializedAuthRequest);

            return mapper.MapIncoming<T>(deserializedAuthRequest);
        }

        /// <summary>
        /// Picks the track data to expand and then checks that some PAN source is present. It reads
        /// and writes the AuthorisationRequest inside the message, so a null AuthorisationRequest
        /// would fail on the first access.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(
            ref VersionedMessages.FE.AuthorisationRequestMessage authRequest)
        {
            // Track2Data wins when both are present; Track2EquivalentData is used only when
            // Track2Data is null.
            if (authRequest.AuthorisationRequest.Track2Data != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
            }
            else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
            {
                ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
            }

            // Checked after any track expansion. Because expansion always leaves ApplicationPan
            // non-null, this throws only when there was no track data, no ApplicationPan and no
            // ECommerceCardNumber.
            if (authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
            {
                throw new Ep2ErrorException(ErrorCode.MandatoryDataElementMissing, "No PAN data found in authorisation request.");
            }
        }

        /// <summary>
        /// Copies the parsed track values into the request. The PAN keeps the key index and
        /// reencryption ciphertext of the track element it came from.
        /// </summary>
        private static void ExtractTrack2DataAndPopulateToAuthorisation(
            ref VersionedMessages.FE.AuthorisationRequestMessage authRequest,
            Versioned.Common.Ep2EncryptedDataElement<string> track2Data)
        {
            // Only the plaintext of the track element is parsed; its encryption details are copied
            // onto the PAN separately below.
            var parsedTrack2 = Track2Parser.Parse(track2Data.Plaintext);
            // An ApplicationPan that is already present is reused rather than replaced, so its
            // other members stay as they were while the three below are overwritten.
            if (authRequest.AuthorisationRequest.ApplicationPan == null)
            {
                authRequest.AuthorisationRequest.ApplicationPan = new Versioned.Common.Ep2EncryptedDataElement<string>();
            }
            // The PAN from the track data overwrites any plaintext PAN that came with the message.
            authRequest.AuthorisationRequest.ApplicationPan.Plaintext = parsedTrack2.Pan;
            // The PAN takes the KeyIndex and ReencryptionCiphertext of the track element, so it is
            // tied to the same key data as the track it was parsed from.
            authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
            authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext =
                track2Data.ReencryptionCiphertext;
            // Year comes first, then month. If these are numeric, the "00" format pads each one to
            // two digits, so year 9 and month 12 give "0912". This always overwrites any
            // expiration date already in the message.
            authRequest.AuthorisationRequest.ApplicationExpirationDate =
            string.Format("{0:00}{1:00}", parsedTrack2.ExpirationYear, parsedTrack2.ExpirationMonth);
            // A service code already in the message is kept when the track data gives none; it is
            // only replaced by a non-null parsed value.
            if (parsedTrack2.ServiceCode != null)
            {
                authRequest.AuthorisationRequest.ServiceCode = parsedTrack2.ServiceCode;
            }
        }

    }

    /// <summary>
    /// Server-side reader for reconciliation advice file (RAF) requests, in a non-generic form and
    /// a generic form.
    /// </summary>
    public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public MiRecDeserializerServerSide(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest DeserializeRafRequest(System.Xml.Linq.XDocument request)
        {
            // A new, empty encrypted items list is passed, because this method takes no encrypted
            // items from its caller.
            VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage deserializedRafRequest =
                GenericEp2Serializer.Deserialize<VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage>(
                    logger, modelRepository,
                    request, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest>(deserializedRafRequest);
        }

        /// <summary>
        /// Same steps as the non-generic overload, but maps to the caller's subclass T.
        /// </summary>
        public T DeserializeRafRequest<T>(System.Xml.Linq.XDocument request) where T : Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, new()
        {
            VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage deserializedRafRequest =
                GenericEp2Serializer.Deserialize<VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage>(
                    logger, modelRepository,
                    request, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<T>(deserializedRafRequest);
        }
    }

    /// <summary>
    /// Client side of the RAF exchange: it writes the RAF request and reads the RAF response stream
    /// one section at a time.
    /// </summary>
    public class MiRecSerializerClientSide : IMiRecSerializerClientSide
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public MiRecSerializerClientSide(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Uses the base unversioned response, header and detail types as the three type arguments
        /// of the generic overload.
        /// </summary>
        public IEnumerable<Unversioned.StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
        {
            return
                DeserializeReconciliationAdviceFileResponse
                    <Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse,
                        Unversioned.Container.ReconciliationAdviceFileHeader, Unversioned.Container.BatchDataReconciliationDetail>(
                        response);
        }

        /// <summary>
        /// Lazy iterator that yields one StreamParsingResult per parsed section. Because of yield,
        /// nothing runs, not even the call to GenericEp2Serializer.Deserialize, until the caller
        /// starts enumerating, so the stream must still be readable then.
        /// </summary>
        public IEnumerable<Unversioned.StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(System.IO.Stream response)
            where TRafRsp : Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, new()
            where TRafHead : Unversioned.Container.ReconciliationAdviceFileHeader, new()
            where TBdRecDet : Unversioned.Container.BatchDataReconciliationDetail, new()
        {
            // The versioned response message type is passed to the stream deserializer, which
            // returns the sections; each section can carry a Container, a ParsingException and its
            // RawXml.
            IEnumerable<Ep2StreamParsingResult> allSections = GenericEp2Serializer.Deserialize(logger, modelRepository,
                typeof(VersionedMessages.MIREC.ReconciliationAdviceFileResponseMessage), response);
            foreach (Ep2StreamParsingResult section in allSections)
            {
                // The section's own ParsingException and RawXml are copied first; a mapping
                // failure below replaces that ParsingException.
                Unversioned.StreamParsingResult streamParsingResult = new Unversioned.StreamParsingResult()
                {
                    ParsingException = section.ParsingException,
                    RawXml = section.RawXml
                };
                // A section without a Container is passed on without Content, keeping whatever
                // ParsingException the deserializer attached.
                if (section.Container!= null)
                {
                    try
                    {
                        // The section's runtime type decides the target: the response message maps
                        // to TRafRsp, a header to TRafHead and a batch detail to TBdRecDet.
                        if (section.Container is VersionedMessages.MIREC.ReconciliationAdviceFileResponseMessage)
                        {
                            streamParsingResult.Content = mapper.MapIncoming<TRafRsp>(section.Container);
                        }
                        else if (section.Container is VersionedContainer.ReconciliationAdviceFileHeader)
                        {
                            streamParsingResult.Content = mapper.MapIncoming<TRafHead>(section.Container);
                        }
                        else if (section.Container is VersionedContainer.BatchDataReconciliationDetail)
                        {
                            streamParsingResult.Content = mapper.MapIncoming<TBdRecDet>(section.Container);
                        }
                        else
                        {
                            // Any other container type becomes a MessageParsingError naming that
                            // type; it is caught just below and stored on this section's result.
                            throw new Ep2ErrorException(ErrorCode.MessageParsingError, string.Format("Unsupported type {0} during RAF mapping.", section.Container.GetType().FullName));
                        }

                    }
                    catch (Ep2ErrorException e)
                    {
                        // Ep2 errors from mapping are kept as they are, so one bad section does
                        // not stop the remaining sections from being yielded.
                        streamParsingResult.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Other exceptions are wrapped as MessageParsingError, with the full
                        // exception text as the message.
                        streamParsingResult.ParsingException = new Ep2ErrorException(ErrorCode.MessageParsingError, e.ToString());
                    }
                }

                // A result is yielded for every section, even when mapping failed, so callers must
                // check ParsingException before they use Content.
                yield return streamParsingResult;
            }
        }

        /// <summary>
        /// Mapping the request to the versioned message comes first, then serialization, as with
        /// the other outgoing messages.
        /// </summary>
        public Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.SerializationResponse SerializeReconciliationAdviceFileRequest(Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest request)
        {
            VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage reconciliationAdviceFileRequest =
                mapper.MapOutgoing
                    <Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest,
                        VersionedMessages.MIREC.ReconciliationAdviceFileRequestMessage>(
                    request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, reconciliationAdviceFileRequest);
        }
    }

    /// <summary>
    /// Reads and writes ep2 error notifications. The write path builds the versioned message
    /// directly from scalar arguments and does not use the mapper.
    /// </summary>
    public class ErrorNotificationSerializer : IErrorNotificationSerializer
    {
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger;
        private readonly Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository;

        public ErrorNotificationSerializer(Raldatec.EP2.Model.ModelRepository.Contract.IEp2ModelRepositorySerializer modelRepository, Raldatec.EP2.Model.ModelRepository.Contract.Logging.IEp2ModelLogger logger, Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// A new, empty encrypted items list is passed, so nothing is handed over for encrypted
        /// elements.
        /// </summary>
        public Unversioned.Messages.ErrorNotification DeserializeErrorNotification(XDocument response)
        {
            VersionedMessages.ErrorNotificationMessage errorNotification =
                GenericEp2Serializer.Deserialize<VersionedMessages.ErrorNotificationMessage>(logger, modelRepository,
                    response, new List<EncryptedDataElementExpanded>());

            return mapper.MapIncoming<Unversioned.Messages.ErrorNotification>(errorNotification);
        }

        /// <summary>
        /// Returns only the Xml of the SerializationResponse; the rest of the response object is
        /// dropped.
        /// </summary>
        public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
        {
            // ErrorCode is stored as its integer value, and null scId, pmsId or acquirerId values
            // are passed on as null. The spec version is set on the outer message, not on the
            // inner notification.
            VersionedMessages.ErrorNotificationMessage errorNotification = new VersionedMessages.ErrorNotificationMessage()
            {
                ErrorNotification = new VersionedMessages.ErrorNotification()
                {
                    ErrorCode = (int)ep2ErrorCode,
                    SCId = scId,
                    TerminalId = terminalId,
                    PmsId = pmsId,
                    AcquirerId = acquirerId
                },
                Ep2SpecVersion = ep2SpecVersion
            };
            // Serialization goes through the same GenericEp2Serializer as the other messages,
            // using this instance's logger and model repository.
            return GenericEp2Serializer.Serialize(logger, modelRepository, errorNotification).Xml;
        }
    }
}
