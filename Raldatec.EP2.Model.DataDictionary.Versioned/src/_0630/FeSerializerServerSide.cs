/*
 * Handles the server side of the FE authorisation and reversal exchange. Incoming XDocument
 * requests are deserialized with their encrypted items into Messages.FE types and mapped to domain
 * objects, while outgoing responses are mapped to message types and serialized. Authorisation
 * requests get one extra step between deserialization and mapping: card data from Track2Data or
 * Track2EquivalentData is parsed into the PAN, expiry date and service code fields, and requests
 * still lacking a PAN are rejected. Deferred authorisations are refused.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
	public class FeSerializerServerSide : IFeSerializerServerSide
	{
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
		}

		/// <summary>
		/// Track 2 extraction must run before MapIncoming so that the mapped T already carries the
		/// PAN and expiry derived from it, and so that a FormatError is raised before any domain
		/// object is built.
		/// </summary>
		public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : AuthorisationRequest, new()
		{
			var ep2Request = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
			ExtractTrack2DataAndPopulateToAuthorisation(ref ep2Request);
			return mapper.MapIncoming<T>(ep2Request);
		}

		public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
		}

		public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ReversalNotification, new()
		{
			var ep2Request = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<T>(ep2Request);
		}

		public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
		{
			var ep2Response = mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Response);
		}

		public SerializationResponse SerializeReversalAck(ReversalAck response)
		{
			var ep2Response = mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Response);
		}

		/// <summary>
		/// Track2Data takes precedence, and Track2EquivalentData is read only when Track2Data is
		/// null. The PAN check runs after extraction, so a request that has track data but no
		/// explicit ApplicationPan passes. Only a TransactionTypeExtension equal to OnlineAdvice is
		/// exempt; any other value with neither ApplicationPan nor ECommerceCardNumber set throws a
		/// FormatError.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest)
		{
			if (authRequest.AuthorisationRequest.Track2Data != null)
			{
				ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
			}
			else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
			{
				ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
			}

			if (authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
				&& authRequest.AuthorisationRequest.ApplicationPan == null
				&& authRequest.AuthorisationRequest.ECommerceCardNumber == null)
			{
				throw new Ep2ErrorException(ErrorCode.FormatError, "No PAN data found in authorisation request.");
			}
		}

		/// <summary>
		/// Overwrites ApplicationPan even when the request already had one. The existing object is
		/// reused, but its plaintext, key index and reencryption ciphertext are all replaced with
		/// the values from the track element, so the PAN stays tied to that element's key data.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest, Ep2EncryptedDataElement<string> track2Data)
		{
			var track2 = Track2Parser.Parse(track2Data.Plaintext);

			if (authRequest.AuthorisationRequest.ApplicationPan == null)
			{
				authRequest.AuthorisationRequest.ApplicationPan = new Ep2EncryptedDataElement<string>();
			}

			authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
			authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
			authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
			// Expiry is written as a two-digit year followed by a two-digit month, so year 27 and
			// month 3 give "2703". A new element is created each time, so no key index or
			// ciphertext from an earlier expiration date is carried over.
			authRequest.AuthorisationRequest.ApplicationExpirationDate = new Ep2EncryptedDataElement<string> { Plaintext = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth) };

			// A service code already present in the request is kept when the track yields none.
			if (track2.ServiceCode.HasValue)
			{
				authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
			}
		}

		/// <summary>
		/// Deferred-authorisation members throw InternalServerError without reading the request.
		/// </summary>
		public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			throw new Ep2ErrorException(ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}

		public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : AuthorisationRequest, new()
		{
			throw new Ep2ErrorException(ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}

		public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
		{
			throw new Ep2ErrorException(ErrorCode.InternalServerError, "This ep2 version does not support deferred authorisations.");
		}
	}
}
