/*
 * Server-side counterpart for FE messages in the 0720 layout. Incoming authorisation, deferred
 * authorisation and reversal requests are parsed from XML and mapped to unversioned models, and
 * authorisation and reversal answers are mapped to versioned messages and serialized. A normal
 * authorisation request gets an extra step between parsing and mapping. In that step the PAN,
 * expiry date and service code are derived from track 2 data when it is present, and a request
 * without any card number is rejected unless its transaction type or entry mode allows that.
 * Deferred authorisation requests skip this step and are mapped as parsed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.AuthorisationRequestMessage;
using AuthorisationResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.AuthorisationResponseMessage;
using DeferredAuthorisationRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.DeferredAuthorisationRequestMessage;
using ReversalAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.ReversalAckMessage;
using ReversalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalNotification;
using ReversalNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.ReversalNotificationMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
	public class FeSerializerServerSide : IFeSerializerServerSide
	{
		private readonly IEp2ModelLogger logger;

		private readonly GenericMapper mapper;

		private readonly IEp2ModelRepositorySerializer modelRepository;

		public FeSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
			GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/**
		 * /// <summary>
		///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		/// </summary>
		 */
		public AuthorisationRequest DeserializeAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Delegates with the base AuthorisationRequest type, so the track 2 handling in the
			// generic version applies to both overloads.
			return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
		}

		/**
		 * /// <summary>
		 ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		 /// </summary>
		 */
		public T DeserializeAuthorisationRequest<T>(XDocument request,
			IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
		{
			var resultMessage = GenericEp2Serializer.Deserialize<AuthorisationRequestMessage>(logger,
				modelRepository, request, encryptedItems);

			// Must run before MapIncoming, because it writes the derived PAN, expiry and service
			// code into the parsed message that the mapper then reads. It can also throw
			// Ep2ErrorException with ChannelProtocolViolation, which reaches the caller instead of
			// a result.
			ExtractTrack2DataAndPopulateToAuthorisation(ref resultMessage);

			return mapper.MapIncoming<T>(resultMessage);
		}

		/**
		 * /// <summary>
		 ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		 /// </summary>
		 */
		public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
		}

		/**
		 * /// <summary>
		 ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
		 /// </summary>
		 */
		public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
		{
			var resultMessage = GenericEp2Serializer.Deserialize<ReversalNotificationMessage>(logger,
				modelRepository, request, encryptedItems);

			return mapper.MapIncoming<T>(resultMessage);
		}

		public SerializationResponse SerializeAuthorisationResponse(Unversioned.Messages.FE.AuthorisationResponse response)
		{
			// Maps to the 0720 AuthorisationResponseMessage and returns the whole
			// SerializationResponse from GenericEp2Serializer.
			var authResponseMessage = mapper.MapOutgoing<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponseMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, authResponseMessage);
		}

		public SerializationResponse SerializeReversalAck(ReversalAck response)
		{
			var reversalAckMessage = mapper.MapOutgoing<ReversalAck, ReversalAckMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, reversalAckMessage);
		}

		/// <summary>
		/// Track2Data is preferred, and Track2EquivalentData is used only when Track2Data is null;
		/// when both are null nothing is derived. The card-number check runs afterwards in every
		/// case, so a request whose track 2 supplied a PAN always passes it.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(
			ref AuthorisationRequestMessage authRequest)
		{
			if (authRequest.AuthorisationRequest.Track2Data != null)
			{
				ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
			}
			else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
			{
				ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
			}

			// With neither ApplicationPan nor ECommerceCardNumber set, the request passes only if
			// TransactionTypeExtension is OnlineAdvice or PosEntryMode is ReferenceBased; any
			// other combination throws. Both enums are converted to Int16 for the comparison.
			if (authRequest.AuthorisationRequest.ApplicationPan == null &&
			    authRequest.AuthorisationRequest.ECommerceCardNumber == null)
			{
				// Not all transactions needs to have a PAN (e.g. Online Advice and Cashless Dispenser Payback)
				if ((authRequest.AuthorisationRequest.TransactionTypeExtension !=
				     Convert.ToInt16(TransactionTypeExtension.OnlineAdvice))
				    && (authRequest.AuthorisationRequest.PosEntryMode !=
				        Convert.ToInt16(PosEntryMode.ReferenceBased)))
				{
					throw new Ep2ErrorException(
						ErrorCode.ChannelProtocolViolation,
						"No PAN data found in authorisation request.");
				}
			}
		}

		/// <summary>
		/// Parses the plaintext of the given element with Track2Parser and copies the results into
		/// the request, overwriting any PAN plaintext and expiry date already present.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(
			ref AuthorisationRequestMessage authRequest, Ep2EncryptedDataElement<string> track2Data)
		{
			var customTrack2Data = Track2Parser.Parse(track2Data.Plaintext);

			// An existing ApplicationPan element is reused, so only its Plaintext, KeyIndex and
			// ReencryptionCiphertext are replaced and its other fields stay as they were.
			if (authRequest.AuthorisationRequest.ApplicationPan == null)
			{
				authRequest.AuthorisationRequest.ApplicationPan = new Ep2EncryptedDataElement<string>();
			}
			authRequest.AuthorisationRequest.ApplicationPan.Plaintext = customTrack2Data.Pan;
			// The key index and reencryption ciphertext are copied from the track 2 element, so
			// the derived PAN carries the same encryption details as the track it came from.
			authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
			authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;

			// The value is year then month, each padded to at least two digits: year 9 and month 4
			// give "0904". Only Plaintext is set on this new element, which replaces any expiry
			// date the message already had.
			authRequest.AuthorisationRequest.ApplicationExpirationDate = new Ep2EncryptedDataElement<string>
			{
				Plaintext = $"{customTrack2Data.ExpirationYear:00}{customTrack2Data.ExpirationMonth:00}"
			};

			// Service code could be set within Track2 data
			if (customTrack2Data.ServiceCode.HasValue)
			{
				// When the track holds no service code, the value already in the request is kept.
				authRequest.AuthorisationRequest.ServiceCode = customTrack2Data.ServiceCode;
			}
		}



		/**
	   * /// <summary>
	   ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
	   /// </summary>
	   */
		public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Delegates with the base model type; unlike the non-deferred path, no track 2
			// extraction or card-number check is applied.
			return DeserializeDeferredAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
		}

		/**
         * /// <summary>
         ///		Note: plaintexts of encrypted items located in response are updated with corresponding content
         /// </summary>
         */
		public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
		{
			var resultMessage = GenericEp2Serializer.Deserialize<DeferredAuthorisationRequestMessage>(logger,
				modelRepository, request, encryptedItems);

			return mapper.MapIncoming<T>(resultMessage);
		}

		public SerializationResponse SerializeDeferredAuthorisationResponse(
			Unversioned.Messages.FE.AuthorisationResponse response)
		{
			// Takes the same unversioned AuthorisationResponse as SerializeAuthorisationResponse;
			// only the versioned message type, DeferredAuthorisationResponseMessage, differs.
			var authResponseMessage = mapper.MapOutgoing<Unversioned.Messages.FE.AuthorisationResponse, Messages.FE.DeferredAuthorisationResponseMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, authResponseMessage);
		}
	}
}
