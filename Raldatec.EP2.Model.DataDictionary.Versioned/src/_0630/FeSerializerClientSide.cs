/*
 * Handles FE authorisation and reversal messages on the client side. Outgoing domain objects are
 * mapped by the shared GenericMapper into their Messages.FE message types and written by
 * GenericEp2Serializer.Serialize. Incoming XDocument responses go the other way: they are
 * deserialized into message types together with the supplied encrypted items, then mapped into the
 * requested domain type. The three injected collaborators are only read, so an instance keeps no
 * per-call state, and deferred authorisation calls are refused with an Ep2ErrorException.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
	public class FeSerializerClientSide : IFeSerializerClientSide
	{
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Every method below passes the logger and repository into GenericEp2Serializer and uses
		/// the mapper for the step between domain and message types.
		/// </summary>
		public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Mapping runs before serialization, so the serializer only ever sees the
		/// Messages.FE.AuthorisationRequestMessage form and never the domain request.
		/// </summary>
		public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
		{
			var ep2Request = mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Request);
		}

		/// <summary>
		/// Delegates to the generic overload with AuthorisationResponse itself as T.
		/// </summary>
		public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
		}

		/// <summary>
		/// The encrypted items list goes to the deserializer along with the XML, and the mapper
		/// then builds a new T, which may be any subclass with a parameterless constructor.
		/// </summary>
		public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : AuthorisationResponse, new()
		{
			var ep2Response = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
			return mapper.MapIncoming<T>(ep2Response);
		}

		/// <summary>
		/// Follows the same map-then-serialize path as the authorisation request, using the
		/// reversal message type.
		/// </summary>
		public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
		{
			var ep2Request = mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Request);
		}

		public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
		}

		public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ReversalAck, new()
		{
			var ep2Response = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
			return mapper.MapIncoming<T>(ep2Response);
		}

		/// <summary>
		/// All three deferred-authorisation members throw an InternalServerError Ep2ErrorException
		/// without touching the mapper or serializer, so deferred authorisations cannot be routed
		/// through this implementation.
		/// </summary>
		public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
		{
			throw new EP2.Common.Types.Ep2ErrorException(EP2.Common.Types.ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}

		public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			throw new EP2.Common.Types.Ep2ErrorException(EP2.Common.Types.ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}

		public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : AuthorisationResponse, new()
		{
			throw new EP2.Common.Types.Ep2ErrorException(EP2.Common.Types.ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}
	}
}
