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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to serialize transactions between an acquirer's POS host and a payment agent's core processor (hereafter referred to as "FE" for "front end").
    /// </summary>
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        /// <summary>
        /// Creates a generic ep2 serializer for the FE interface service on the client side (i.e. POS side).
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository</param>
        /// <param name="logger">Logger that will be used during model changes.</param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region IFeSerializerClientSide

        /// <summary>
        /// <see cref="IFeSerializerClientSide.SerializeAuthorisationRequest(AuthorisationRequest)"/>
        /// </summary>
        public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
        {
            // Outgoing messages are mapped from the unversioned model into the version-specific
            // xsd message first, because the generic serializer only works on the xsd message
            // types of this ep2 version.
            var xsdMessage = mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);
            // The logger is passed along so that fields the current ep2 model does not know about
            // are reported rather than lost without notice.
            return GenericEp2Serializer.Serialize<Messages.FE.AuthorisationRequestMessage>(logger, modelRepository, xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeAuthorisationResponse(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The non-generic overload forwards to the generic one with the base type, so both
            // paths share the same deserialization and mapping steps.
            return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeAuthorisationResponse{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
        {
            // The encrypted items list is handed to the generic deserializer together with the
            // document, so encrypted data elements in the response can be matched to their
            // expanded form.
            var xsdMessage = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
            // T must have a parameterless constructor because the mapper creates the unversioned
            // result itself before filling it from the xsd message.
            return mapper.MapIncoming<T>(xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.SerializeReversalNotification(ReversalNotification)"/>
        /// </summary>
        public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
        {
            // Reversal notifications follow the same two steps as authorisation requests: map to
            // the xsd message, then serialize.
            var xsdMessage = mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);
            return GenericEp2Serializer.Serialize<Messages.FE.ReversalNotificationMessage>(logger, modelRepository, xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeReversalAck(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeReversalAck{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
        {
            // Reversal acknowledgements have no extra processing after deserialization, unlike
            // server-side authorisation requests.
            var xsdMessage = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(xsdMessage);
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.SerializeDeferredAuthorisationRequest(AuthorisationRequest)"/>
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
        {
            // Deferred authorisations are refused in this ep2 version, so every deferred method
            // throws instead of serializing or deserializing anything.
            throw new Ep2ErrorException(ErrorCode.ServerDataError, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeDeferredAuthorisationResponse(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.ServerDataError, "This ep2 version does not support deferred authorisations.");
        }

        /// <summary>
        /// <see cref="IFeSerializerClientSide.DeserializeDeferredAuthorisationResponse{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
        /// </summary>
        public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T: AuthorisationResponse, new()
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
