/*
 * Handles the server end of authorisation and reversal exchanges. GenericEp2Serializer
 * deserializes incoming XML into versioned Messages.FE types, which are then mapped to unversioned
 * models. Outgoing responses and acks take the reverse path through MapOutgoing and Serialize.
 * Authorisation requests get one extra step between deserializing and mapping: the private helpers
 * parse any track 2 data into PAN, expiry date and service code on the versioned message. They
 * then reject a request that still has no PAN, unless its transaction type extension is one of the
 * exempt values. Deferred-authorisation methods always throw MessageTypeNotSupported.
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
	using System;
	using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

	/// <summary>
	/// Authorisation related serialization for the EP2 Server.
	/// </summary>
	public class FeSerializerServerSide : IFeSerializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new FeSerializerServerSide instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Stored without null checks and shared by every method.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="IFeSerializerServerSide.DeserializeAuthorisationRequest(XDocument,IList{EncryptedDataElementExpanded})"/>
		public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return this.DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
		}

		/// <see cref="IFeSerializerServerSide.DeserializeAuthorisationRequest{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
		{
			Messages.FE.AuthorisationRequestMessage message = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(this.logger, this.modelRepository, request, encryptedItems);
			// This step must run after deserialization, which supplies the plaintext track 2
			// values. It must also run before mapping, so the mapper sees the PAN filled in from
			// track 2 and never receives a request that failed the PAN check.
			ExtractTrack2DataAndPopulateToAuthorisation(ref message);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="IFeSerializerServerSide.DeserializeReversalNotification(XDocument,IList{EncryptedDataElementExpanded})"/>
		public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards with T fixed to ReversalNotification.
			return this.DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
		}

		/// <see cref="IFeSerializerServerSide.DeserializeReversalNotification{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
		{
			// Reversal notifications skip the track 2 step and go straight from the deserializer
			// to the mapper.
			Messages.FE.ReversalNotificationMessage message = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(this.logger, this.modelRepository, request, encryptedItems);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="IFeSerializerServerSide.SerializeAuthorisationResponse(AuthorisationResponse)"/>
		public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
		{
			// The response is mapped to the versioned message before it is serialized.
			Messages.FE.AuthorisationResponseMessage message = this.mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}

		/// <see cref="IFeSerializerServerSide.SerializeReversalAck(ReversalAck)"/>
		public SerializationResponse SerializeReversalAck(ReversalAck response)
		{
			// Same map-then-serialize order as the authorisation response.
			Messages.FE.ReversalAckMessage message = this.mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}

		/// <summary>
		/// Only the first track 2 source present is used: Track2Data wins over Track2EquivalentData
		/// when both are set. If neither is set, nothing is filled in and the request goes straight
		/// to the PAN check.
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

			// A request passes if it has an ApplicationPan, an ECommerceCardNumber, or one of six
			// TransactionTypeExtension values compared as Int16. Any other request lacking both
			// card numbers is rejected with MandatoryDataMissing. A request whose track 2 was
			// parsed always has a non-null ApplicationPan here, so it passes this check.
			if (authRequest.AuthorisationRequest.ApplicationPan == null &&
				authRequest.AuthorisationRequest.ECommerceCardNumber == null &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.OnlineAdvice) &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.FORMER_ReservationAdjustment) &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.ReservationAdjustment) &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.ConfirmPhoneAuthorisedReservation) &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.FORMER_PurchaseReservation) &&
				authRequest.AuthorisationRequest.TransactionTypeExtension != Convert.ToInt16(TransactionTypeExtension.PurchaseReservation))
			{
				throw new Ep2ErrorException(ErrorCode.MandatoryDataMissing, "No PAN data found in authorisation request.");
			}
		}

		/// <summary>
		/// Fills the authorisation fields from one track 2 element. The track2Data argument is the
		/// encrypted element; the parsed result is held in track2Data1.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest, DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string> track2Data)
		{
			// Parsing reads only the plaintext. The key index and reencryption ciphertext are
			// copied from the element further down.
			Track2Data track2Data1 = Track2Parser.Parse(track2Data.Plaintext);

			// An existing ApplicationPan element is reused rather than replaced, so its other
			// members stay as sent and only the three fields set below change.
			if (authRequest.AuthorisationRequest.ApplicationPan == null)
			{
				authRequest.AuthorisationRequest.ApplicationPan = new DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string>();
			}

			// The PAN from track 2 overwrites any PAN already sent. The element takes its key
			// index and reencryption ciphertext from the track 2 element instead of keeping its
			// own.
			authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2Data1.Pan;
			authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
			authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
			// Always a new element carrying only Plaintext, replacing any expiry date sent
			// separately. Each part is padded to at least two digits: year 25 and month 3 give
			// "2503".
			authRequest.AuthorisationRequest.ApplicationExpirationDate = new DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string>
			{
				Plaintext = string.Format("{0:00}{1:00}", track2Data1.ExpirationYear, track2Data1.ExpirationMonth)
			};

			// When the parsed service code has no value, any ServiceCode already on the request
			// stays in place.
			if (track2Data1.ServiceCode.HasValue)
			{
				authRequest.AuthorisationRequest.ServiceCode = track2Data1.ServiceCode;
			}
		}

		/// <see cref="IFeSerializerServerSide.DeserializeDeferredAuthorisationRequest(XDocument,IList{EncryptedDataElementExpanded})"/>
		public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Throws for every input; neither the XML nor the encrypted items are read.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}

		/// <see cref="IFeSerializerServerSide.DeserializeDeferredAuthorisationRequest{T}(XDocument,IList{EncryptedDataElementExpanded})"/>
		public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
		{
			// The generic overload throws the same error, whatever T is.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}

		/// <see cref="IFeSerializerServerSide.SerializeDeferredAuthorisationResponse(AuthorisationResponse)"/>
		public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
		{
			// Serializing a deferred response is refused in the same way, so neither direction of
			// the deferred exchange works through this class.
			throw new Ep2ErrorException(ErrorCode.MessageTypeNotSupported, "This ep2 version does not support deferred authorisations.");
		}
	}
}
