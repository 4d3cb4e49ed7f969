using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    /// <summary>
    /// Terminal-side serializer for this protocol version: outgoing unversioned containers are
    /// mapped to this version's message types and written to XML, and incoming XML is read into
    /// message types and mapped back to unversioned containers.
    /// </summary>
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Serialize the <paramref name="request"/> Container object and gets the resulting xml document as well as all encrypted data elements.
        /// </summary>
        /// <param name="request">Unversioned Container which should be send from client to server. Is an <see cref="AuthorisationRequest"/> Container.</param>
        public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
        {
            // Mapping happens before serialization because the generic serializer only knows the
            // versioned message classes, not the unversioned containers.
            var mappedRequest = this.mapper.MapOutgoing<AuthorisationRequest, AuthorisationRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }

        /// <summary>
        /// Deserialize the <paramref name="response"/> Container object and gets the unversioned Container <see cref="AuthorisationResponse"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="response">Xml Document of the corresponding Container. Is an <see cref="AuthorisationResponse"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Authorisation Response.</param>
        public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            // The non-generic overload just fixes T to the base container, so both overloads share
            // one code path.
            return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

        /// <summary>
        /// Deserialize the <paramref name="response"/> Container object and gets the unversioned Container <see cref="AuthorisationResponse"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="response">Xml Document of the corresponding Container. Is an <see cref="AuthorisationResponse"/> Container.</param>
        /// <param name="encryptedItems">Encrypted Xml Elements within Authorisation Response.</param>
        public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
        {
            // The encrypted items are passed in together with the document, so encrypted elements
            // are matched while the message is being deserialized.
            var deserialized = GenericEp2Serializer.Deserialize<AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
            // T lets a caller get a subclass of AuthorisationResponse filled by the same mapping.
            // The new() constraint means the target must have a parameterless constructor.
            return this.mapper.MapIncoming<T>(deserialized);
        }

        /// <summary>
        /// Serialize the <paramref name="reversalNotification"/> Container object and gets the resulting xml document as well as all encrypted data elements.
        /// </summary>
        /// <param name="reversalNotification">Unversioned Container which should be send from client to server. Is an <see cref="ReversalNotification"/> Container.</param>
        public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
        {
            var mappedReversal = this.mapper.MapOutgoing<ReversalNotification, ReversalNotificationMessage>(reversalNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedReversal);
        }

        /// <summary>
        /// Deserialize the <paramref name="response"/> Container object and gets the unversioned Container <see cref="ReversalAck"/>.
        /// Registers the <paramref name="encryptedItems"/> to the modelRepo.
        /// </summary>
        /// <param name="response">Xml Document of the corresponding Container. Is an <see cref="ReversalAck"/> Container.</param>
        public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
        }

        /// <summary>
        /// Same pattern as the authorisation response: deserialize into this version's
        /// ReversalAckMessage, then map to T.
        /// </summary>
        public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(deserialized);
        }

        /// <summary>
        /// A deferred authorisation uses the same unversioned AuthorisationRequest as a normal one.
        /// Only the target message type differs, and that decides which XML is produced.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
        {
            var mappedRequest = this.mapper.MapOutgoing<AuthorisationRequest, DeferredAuthorisationRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }

        public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeDeferredAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

        /// <summary>
        /// Reads the deferred response message type but returns the ordinary AuthorisationResponse
        /// container, so callers handle both kinds the same way.
        /// </summary>
        public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize<DeferredAuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
            return this.mapper.MapIncoming<T>(deserialized);
        }
    }
}
