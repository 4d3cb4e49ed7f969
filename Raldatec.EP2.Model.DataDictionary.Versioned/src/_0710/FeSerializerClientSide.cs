/*
 * Converts front-end authorisation and reversal messages on the sending side, between the
 * version-neutral model and this version's XML messages. Each outgoing call first maps the neutral
 * object to a versioned message with the mapper, then passes that message, the logger and the
 * model repository to GenericEp2Serializer. Each incoming call runs the same two steps in reverse
 * order. The non-generic methods delegate to their generic forms with the base neutral type, and
 * every deferred-authorisation method throws WrongMethodCalled.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    public class FeSerializerClientSide : IFeSerializerClientSide
    {
        /// <summary>
        /// All three dependencies are set once in the constructor and shared by every call, and the
        /// class itself keeps no per-message state between calls.
        /// </summary>
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public SerializationResponse SerializeAuthorisationRequest(Unversioned.Messages.FE.AuthorisationRequest request)
        {
            var message = mapper.MapOutgoing<Unversioned.Messages.FE.AuthorisationRequest, AuthorisationRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Returns the base response type. Callers that need a subclass with extra properties use
        /// the generic overload, whose new() constraint lets the mapper create T.
        /// </summary>
        public Unversioned.Messages.FE.AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeAuthorisationResponse<Unversioned.Messages.FE.AuthorisationResponse>(response, encryptedItems);
        }

        public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.AuthorisationResponse, new()
        {
            // The encrypted items are passed to the deserializer together with the XML, so mapping
            // only works on the resulting versioned message.
            var message = GenericEp2Serializer.Deserialize<AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(message);
        }

        public SerializationResponse SerializeReversalNotification(Unversioned.Messages.FE.ReversalNotification reversalNotification)
        {
            var message = mapper.MapOutgoing<Unversioned.Messages.FE.ReversalNotification, ReversalNotificationMessage>(reversalNotification);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }

        /// <summary>
        /// Like the authorisation overload, this fixes T to the neutral ReversalAck.
        /// </summary>
        public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
        }

        public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
        {
            var reversalAck = GenericEp2Serializer.Deserialize<ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
            return mapper.MapIncoming<T>(reversalAck);
        }

        /// <summary>
        /// Deferred authorisation is rejected before any mapping or serialization, so the caller
        /// gets an Ep2ErrorException with WrongMethodCalled and no partial output. The two deferred
        /// deserialize methods below behave the same way.
        /// </summary>
        public SerializationResponse SerializeDeferredAuthorisationRequest(Unversioned.Messages.FE.AuthorisationRequest request)
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }

        public Unversioned.Messages.FE.AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }

        public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : Unversioned.Messages.FE.AuthorisationResponse, new()
        {
            throw new Ep2ErrorException(ErrorCode.WrongMethodCalled, "This ep2 version does not support deferred authorisations.");
        }
    }
}
