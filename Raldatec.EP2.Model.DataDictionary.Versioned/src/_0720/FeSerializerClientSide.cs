/*
 * Client-side serializer for FE messages in the 0720 layout. Outgoing authorisation, deferred
 * authorisation and reversal requests are mapped from unversioned models to versioned messages and
 * written to XML, and responses are read back the other way. Every deserialize call parses with
 * GenericEp2Serializer into the versioned message type and hands the result to the shared
 * GenericMapper, which produces the requested unversioned type. Each response has a plain overload
 * that delegates to a generic one, so callers can ask for a subclass of the unversioned model. The
 * three injected fields are set once in the constructor and shared by all calls.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
	public class FeSerializerClientSide : IFeSerializerClientSide
	{
		private readonly IEp2ModelLogger logger;

		private readonly GenericMapper mapper;

		private readonly IEp2ModelRepositorySerializer modelRepository;

		public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
			GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
		{
			// MapOutgoing converts the unversioned request into the 0720
			// AuthorisationRequestMessage before GenericEp2Serializer writes it; the whole
			// SerializationResponse is returned, not just its XML.
			var result = mapper.MapOutgoing<AuthorisationRequest, AuthorisationRequestMessage>(request);

			return GenericEp2Serializer.Serialize(logger, modelRepository, result);
		}

		/**
		 * /// <summary>
		 ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		 /// </summary>
		 */
		public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Delegates with the base model type, so the generic version holds the only parsing
			// logic for this message.
			return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
		}

		/**
		 * /// <summary>
		 ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		 /// </summary>
		 */
		public T DeserializeAuthorisationResponse<T>(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
		{
			var resultMessage = GenericEp2Serializer.Deserialize<AuthorisationResponseMessage>(logger,
				modelRepository, response, encryptedItems);

			// T must derive from AuthorisationResponse and have a parameterless constructor, which
			// lets the mapper fill a subclass chosen by the caller.
			return mapper.MapIncoming<T>(resultMessage);
		}

		public SerializationResponse SerializeReversalNotification(
			ReversalNotification reversalNotification)
		{
			var reversalNotificationMessage = mapper.MapOutgoing<ReversalNotification, ReversalNotificationMessage>(reversalNotification);

			return GenericEp2Serializer.Serialize(logger, modelRepository,
				reversalNotificationMessage);
		}

		public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
		}

		public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
		{
			var resultMessage = GenericEp2Serializer.Deserialize<ReversalAckMessage>(logger,
				modelRepository, response, encryptedItems);
			// Same parse-then-map order as the authorisation response, with ReversalAckMessage as
			// the versioned type.
			return mapper.MapIncoming<T>(resultMessage);
		}

		public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
		{
			// A deferred request uses the same unversioned AuthorisationRequest as a normal one;
			// only the target message type, DeferredAuthorisationRequestMessage, differs.
			var result = mapper.MapOutgoing<AuthorisationRequest, DeferredAuthorisationRequestMessage>(request);

			return GenericEp2Serializer.Serialize(logger, modelRepository, result);
		}

		/**
         * /// <summary>
         ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
         /// </summary>
         */
		public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeDeferredAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
		}

		/**
         * /// <summary>
         ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
         /// </summary>
         */
		public T DeserializeDeferredAuthorisationResponse<T>(XDocument response,
			IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
		{
			// Deferred responses are parsed as DeferredAuthorisationResponseMessage but mapped to
			// the same AuthorisationResponse model as normal ones.
			var resultMessage = GenericEp2Serializer.Deserialize<DeferredAuthorisationResponseMessage>(logger,
				modelRepository, response, encryptedItems);

			return mapper.MapIncoming<T>(resultMessage);
		}



	}
}
