/*
 * Converts client-side ep2 authorisation and reversal messages between the unversioned model types
 * and the versioned message classes under the Ep2Messages alias. Outgoing calls map the
 * unversioned object with GenericMapper.MapOutgoing, then pass the versioned message, logger and
 * model repository to GenericEp2Serializer.Serialize. Incoming calls run
 * GenericEp2Serializer.Deserialize on the XDocument together with the caller's encrypted items,
 * then map the versioned message back with MapIncoming. The only state is the three collaborators
 * set in the constructor, so the methods can be called in any order. Every deferred authorisation
 * method throws OPERATION_NOT_SUPPORTED_BY_VERSION.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class FeSerializerClientSide: IFeSerializerClientSide
	{
		private readonly GenericMapper mapper;
		private  readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
		{
			// Mapping comes first because the serializer receives the versioned message class, not
			// the unversioned request.
			var ep2Mssage = mapper.MapOutgoing<AuthorisationRequest, Ep2Messages.FE.AuthorisationRequestMessage>(request);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Mssage);
		}

		/// <summary>
		/// Delegates to the generic overload with the base response type.
		/// </summary>
		public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
		}

		/// <summary>
		/// The type parameter lets a caller get a subclass of AuthorisationResponse filled by the
		/// mapper, for example one with extra fields of its own; the encrypted items are passed on
		/// unchanged to the deserializer.
		/// </summary>
		public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T:AuthorisationResponse,new()
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.FE.AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
			return mapper.MapIncoming<T>(deserialized);
		}

		public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
		{
			var ep2Mssage = mapper.MapOutgoing<ReversalNotification, Ep2Messages.FE.ReversalNotificationMessage>(reversalNotification);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Mssage);
		}

		public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
		}

		/// <summary>
		/// Same deserialize-then-map path as the authorisation response, with the reversal
		/// acknowledgement message type.
		/// </summary>
		public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T: ReversalAck,new()
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.FE.ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
			return mapper.MapIncoming<T>(deserialized);
		}

		/// <summary>
		/// Deferred authorisations are rejected here before the request is read, so the caller gets
		/// an Ep2ErrorException rather than a SerializationResponse.
		/// </summary>
		public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}

		public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}

		/// <summary>
		/// Throws before anything is parsed, so T, the document and the encrypted items have no
		/// effect.
		/// </summary>
		public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T: AuthorisationResponse,new()
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}
	}
}
