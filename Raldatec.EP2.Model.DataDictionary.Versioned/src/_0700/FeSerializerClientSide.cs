/*
 * Handles the client end of authorisation and reversal exchanges. Outgoing authorisation requests
 * and reversal notifications are mapped to versioned Messages.FE types with
 * GenericMapper.MapOutgoing and then serialized by GenericEp2Serializer. Incoming authorisation
 * responses and reversal acks are deserialized into versioned messages and then mapped to
 * unversioned models. Each non-generic deserializer forwards to its generic twin with the base
 * model type. Every deferred-authorisation method throws Ep2ErrorException with
 * MessageTypeNotSupported without reading its arguments, so deferred flows cannot go through this
 * class.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
	using ModelRepository.Contract;
	using ModelRepository.Contract.Logging;
	using Security;
	using DataDictionary.Unversioned.Messages;
	using DataDictionary.Unversioned.Messages.FE;
	using DataDictionary.Unversioned.Serialization;
	using DataDictionary.Versioned.Mapping;
	using DataDictionary.Versioned.Serialization;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Unversioned.Serialization;
	using Raldatec.EP2.Common.Types;

	/// <summary>
	/// Authorisation related serialization for the EP2 Client.
	/// </summary>
	public class FeSerializerClientSide : IFeSerializerClientSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new FeSerializerClientSide instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Dependencies are kept as given, with no null checks; they are shared by every
			// method.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="IFeSerializerClientSide.SerializeAuthorisationRequest(AuthorisationRequest)"/>
		public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
		{
			// The request is mapped first, so serialization only ever sees the versioned message.
			Messages.FE.AuthorisationRequestMessage outgoingMessage = this.mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, outgoingMessage);
		}

		/// <see cref="IFeSerializerClientSide.DeserializeAuthorisationResponse(XDocument,IList{EncryptedDataElementExpanded})"/>
		public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards with T fixed to AuthorisationResponse.
			return this.DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
		}

		/// <see cref="IFeSerializerClientSide.DeserializeAuthorisationResponse{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
		{
			// The caller's encryptedItems go straight to the deserializer. The result is mapped
			// into T, which must be AuthorisationResponse or a subtype with a parameterless
			// constructor.
			Messages.FE.AuthorisationResponseMessage message = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(this.logger, this.modelRepository, response, encryptedItems);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="IFeSerializerClientSide.SerializeReversalNotification(ReversalNotification)"/>
		public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
		{
			// Same map-then-serialize order as for the authorisation request.
			Messages.FE.ReversalNotificationMessage message = this.mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}

		/// <see cref="IFeSerializerClientSide.DeserializeReversalAck(XDocument,IList{EncryptedDataElementExpanded})"/>
		public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards with T fixed to ReversalAck.
			return this.DeserializeReversalAck<ReversalAck>(response, encryptedItems);
		}

		/// <see cref="IFeSerializerClientSide.DeserializeReversalAck{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
		{
			// Deserializes into ReversalAckMessage before mapping. Nothing here catches
			// exceptions, so a failure in either step reaches the caller.
			Messages.FE.ReversalAckMessage message = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(this.logger, this.modelRepository, response, encryptedItems);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="IFeSerializerClientSide.SerializeDeferredAuthorisationRequest(AuthorisationRequest)"/>
		public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
		{
			// Throws for every input before the request is read, reporting MessageTypeNotSupported
			// so the caller can tell an unsupported message type from a malformed one.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}

		/// <see cref="IFeSerializerClientSide.DeserializeDeferredAuthorisationResponse(XDocument,IList{EncryptedDataElementExpanded})"/>
		public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Throws like the serializing counterpart; the XML and the encrypted items are never
			// read.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}

		/// <see cref="IFeSerializerClientSide.DeserializeDeferredAuthorisationResponse{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
		{
			// The generic overload throws as well, so choosing a derived T does not get past it.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}
	}
}
