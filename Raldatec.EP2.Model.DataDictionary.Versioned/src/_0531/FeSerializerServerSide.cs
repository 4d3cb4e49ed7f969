/*
 * Handles the server side of ep2 authorisation and reversal messages: it reads incoming requests
 * from XML into the unversioned model and writes outgoing responses and acknowledgements. Each
 * incoming message is deserialized into its versioned class and then mapped with MapIncoming. Each
 * outgoing object is mapped with MapOutgoing and then serialized. Authorisation requests take one
 * extra step between those two. Track 2 data is parsed, its PAN, expiry and service code are
 * copied into the message, and a request left with no PAN is rejected. Every deferred
 * authorisation method throws OPERATION_NOT_SUPPORTED_BY_VERSION.
 */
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

using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class FeSerializerServerSide:IFeSerializerServerSide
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
		/// The order matters. The track 2 step changes the deserialized message before mapping, so
		/// the mapped request carries the PAN and expiry taken from track 2. That step can also
		/// throw INVALID_PAN_LENGTH, in which case nothing is mapped.
		/// </summary>
		public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T:AuthorisationRequest,new()
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.FE.AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
			ExtractTrack2DataAndPopulateToAuthorisation(ref deserialized);
			return mapper.MapIncoming<T>(deserialized);
		}

		public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
		}

		/// <summary>
		/// Reversal notifications skip the track 2 step and are mapped as deserialized.
		/// </summary>
		public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T:ReversalNotification,new()
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.FE.ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<T>(deserialized);
		}

		/// <summary>
		/// Maps the unversioned response to its versioned message before serializing it.
		/// </summary>
		public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
		{
			var ep2Mssage = mapper.MapOutgoing<AuthorisationResponse, Ep2Messages.FE.AuthorisationResponseMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Mssage);
		}

		public SerializationResponse SerializeReversalAck(ReversalAck response)
		{
			var ep2Mssage = mapper.MapOutgoing<ReversalAck, Ep2Messages.FE.ReversalAckMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Mssage);
		}

		/// <summary>
		/// Track2Data takes precedence: Track2EquivalentData is used only when Track2Data is null,
		/// and at most one of them is applied.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Ep2Messages.FE.AuthorisationRequestMessage authRequest)
		{
			if(authRequest.AuthorisationRequest.Track2Data!=null)
			{
				ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
			}
			else if(authRequest.AuthorisationRequest.Track2EquivalentData!=null)
			{				
				ExtractTrack2DataAndPopulateToAuthorisation (ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
			}

			// This check runs whether or not track 2 data was present. A request that has only an
			// e-commerce card number passes. A request with neither that nor an application PAN
			// throws, even after track 2 was applied, if parsing left the PAN null.
			if(authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
			{
				throw new Ep2ErrorException (ErrorCode.INVALID_PAN_LENGTH, "No PAN data found in authorisation request.");
			}
		}

		/// <summary>
		/// Overwrites the PAN fields of the message with values taken from the given track 2
		/// element, so a PAN already present in the request is replaced.
		/// </summary>
		private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Ep2Messages.FE.AuthorisationRequestMessage authRequest, Ep2EncryptedDataElement<string> track2Data)
		{
			var track2 = Track2Parser.Parse (track2Data.Plaintext);
			if(authRequest.AuthorisationRequest.ApplicationPan == null)
			{
				// Creates the PAN element when the message has none, so the assignments below
				// always have a target.
				authRequest.AuthorisationRequest.ApplicationPan = new Ep2EncryptedDataElement<string> ();
			}
			authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
			// The key index and re-encryption ciphertext come from the track 2 element, so the PAN
			// element carries the same encryption metadata as the data it was parsed from.
			authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
			authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
			// The expiration date is written year first, each part padded to two digits. For
			// example, year 27 and month 3 become "2703".
			authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format ("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth);
			// The service code is only overwritten when the parsed track 2 has one; otherwise the
			// value from the message stays.
			if(track2.ServiceCode.HasValue)
			{
				authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
			}
		}

		/// <summary>
		/// Deferred requests are rejected before the document is read.
		/// </summary>
		public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}

		public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T: AuthorisationRequest,new()
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}

		public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
		{
			throw new Ep2ErrorException(ErrorCode.OPERATION_NOT_SUPPORTED_BY_VERSION, "This ep2 version does not support deferred authorisations.");
		}
	}
}
