using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

// ReSharper disable PossibleMultipleEnumeration

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
	/// <summary>
	/// This class is responsible for serialising/deserialising requests/responses, DTOs to XML
	/// </summary>
	public class FeSerializerClientSide : IFeSerializerClientSide
	{
		/// <summary>
		/// Converts between the unversioned FE DTOs and their 5.20 message types.
		/// </summary>
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;

		/// <summary>
		/// Passed with the logger to every serialize and deserialize call.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Constructor for FE Serializer- Planned for Dependency Injection
		/// </summary>
		/// <param name="modelRepository"></param>
		/// <param name="logger"></param>
		/// <param name="mapper"></param>
		public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Serializes the specifed Authorisation request string
		/// </summary>
		/// <param name="request">Authorisation request object to serialize</param>
		/// <returns>Serialized request string in the chosen version of ep2</returns>
		public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
		{
			// The outgoing request is mapped to the 5.20 message type before serialization.
			var versionedMessage = mapper.MapOutgoing<AuthorisationRequest, AuthorisationRequestMessage>(request);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Deserializes the specified Authorisation response string
		/// </summary>
		/// <param name="response">Authorisation response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Authorisation response object</returns>
		public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards to the generic overload with AuthorisationResponse as T; encryptedItems is
			// passed through unchanged.
			return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
        }

		/// <summary>
		/// Deserializes the specified Authorisation response string
		/// </summary>
		/// <param name="response">Authorisation response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Authorisation response object</returns>
		public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
			where T: AuthorisationResponse, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<AuthorisationResponseMessage>(logger, modelRepository,
				response, encryptedItems);

			return mapper.MapIncoming<T>(versionedMessage);
		}

		/// <summary>
		/// Serializes the specifed Reversal Notification request string
		/// </summary>
		/// <param name="reversalNotification">Reversal notification request object to serialize</param>
		/// <returns>Serialized request string in the chosen version of ep2</returns>
		public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
		{
			// The reversal notification DTO is mapped to ReversalNotificationMessage before it is
			// serialized.
			var versionedMessage = mapper.MapOutgoing<ReversalNotification, ReversalNotificationMessage>(reversalNotification);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Deserializes the specified Reversal Ack response string
		/// </summary>
		/// <param name="response">Reversal Ack response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Reversal Ack response object</returns>
		public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards to the generic overload with the base ReversalAck type and the caller's
			// encryptedItems.
			return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
		}

		/// <summary>
		/// Deserializes the specified Reversal Ack response string
		/// </summary>
		/// <param name="response">Reversal Ack response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Reversal Ack response object</returns>
		public T DeserializeReversalAck<T>(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ReversalAck, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
			
			return mapper.MapIncoming<T>(versionedMessage);
		}

		/// <summary>
		/// Serializes the specifed Deferred Authorisation request string
		/// </summary>
		/// <param name="request">Deferred authorisation request object to serialize</param>
		/// <returns>Serialized request string in the chosen version of ep2</returns>
		public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
		{
			// Deferred authorisation is rejected in 5.20 with UnsupportedOperation before any
			// mapping or serialization takes place. Callers must either handle the exception or
			// use a version that supports deferred authorisation.
			throw new Ep2ErrorException(ErrorCode.UnsupportedOperation, "This ep2 version does not support deferred authorisations.");
		}

		/// <summary>
		/// Deserializes the specified Deferred Authorisation response string
		/// </summary>
		/// <param name="response">Deferred Authorisation response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Deferred Authorisation response object</returns>
		public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Always throws UnsupportedOperation and never reads the response or encryptedItems;
			// the generic overload below behaves the same way.
			throw new Ep2ErrorException(ErrorCode.UnsupportedOperation, "This ep2 version does not support deferred authorisations.");
		}

		/// <summary>
		/// Deserializes the specified Deferred Authorisation response string
		/// </summary>
		/// <param name="response">Deferred Authorisation response string to deserialize</param>
		/// <param name="encryptedItems">List of expanded encrypted items for decryption</param>
		/// <returns>Deserialized Deferred Authorisation response object</returns>
		public T DeserializeDeferredAuthorisationResponse<T>(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems)
			where T : AuthorisationResponse, new()
		{
			throw new Ep2ErrorException(ErrorCode.UnsupportedOperation, "This ep2 version does not support deferred authorisations.");
		}
	}
}
