/*
 * Handles the server side of the front-end exchange. Incoming authorisation requests and reversal
 * notifications are deserialized into 0620 messages and mapped to the unversioned model, while
 * authorisation responses and reversal acks are mapped to 0620 messages and serialized.
 * Authorisation requests get an extra step between deserialization and mapping: card data is
 * parsed from track 2, or from track 2 equivalent data when track 2 is absent, and written into
 * the PAN, expiry date and service code fields. A request that then still has neither a PAN nor an
 * e-commerce card number is rejected. Every deferred authorisation call throws.
 */
using System.Collections.Generic;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using AuthorisationRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationRequestMessage;
using AuthorisationResponseMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponseMessage;
using ReversalAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.ReversalAckMessage;
using ReversalNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.ReversalNotificationMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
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

    public AuthorisationRequest DeserializeAuthorisationRequest(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      return DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);
    }

    public T DeserializeAuthorisationRequest<T>(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
    {
      AuthorisationRequestMessage ep2Version = GenericEp2Serializer.Deserialize<AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
      // This step has to run before MapIncoming so that the mapped request sees the PAN and expiry
      // read from the track data, not only the values the message carried.
      ExtractTrack2DataAndPopulateToAuthorisation(ref ep2Version);
      return mapper.MapIncoming<T>(ep2Version);
    }

    public ReversalNotification DeserializeReversalNotification(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      return DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);
    }

    public T DeserializeReversalNotification<T>(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
    {
      ReversalNotificationMessage ep2Version = GenericEp2Serializer.Deserialize<ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);
      return mapper.MapIncoming<T>(ep2Version);
    }

    public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
    {
      AuthorisationResponseMessage ep2Version = mapper.MapOutgoing<AuthorisationResponse, AuthorisationResponseMessage>(response);
      return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Version);
    }


    public SerializationResponse SerializeReversalAck(ReversalAck response)
    {
      ReversalAckMessage ep2Version = mapper.MapOutgoing<ReversalAck, ReversalAckMessage>(response);
      return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Version);
    }

    /// <summary>
    /// Track2Data takes priority when both track fields are set, and Track2EquivalentData is read
    /// only when Track2Data is null.
    /// </summary>
    private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest)
    {
      if (authRequest.AuthorisationRequest.Track2Data != null)
      {
        ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
      }
      else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
      {
        ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
      }

      // This check runs after extraction, so a request that carries only track data passes it. A
      // request with no track data, no ApplicationPan and no ECommerceCardNumber fails with
      // EP2_ERRCODE_MISSING_PARAMETER.
      if (authRequest.AuthorisationRequest.ApplicationPan == null && authRequest.AuthorisationRequest.ECommerceCardNumber == null)
      {
        throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_MISSING_PARAMETER, "No PAN data found in authorisation request.");
      }
    }

    /// <summary>
    /// The plaintext of the chosen track element is parsed with Track2Parser, and the results
    /// overwrite the request's PAN-related fields. Nothing here catches exceptions, so a parser
    /// exception reaches the caller of DeserializeAuthorisationRequest.
    /// </summary>
    private static void ExtractTrack2DataAndPopulateToAuthorisation(ref AuthorisationRequestMessage authRequest, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string> track2Data)
    {
      Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.Track2Data track2 = Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.Track2Parser.Parse(track2Data.Plaintext);

      // An existing ApplicationPan element is reused rather than replaced, so any of its fields
      // that are not set below keep their values.
      if (authRequest.AuthorisationRequest.ApplicationPan == null)
      {
        authRequest.AuthorisationRequest.ApplicationPan = new Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string>();
      }

      // Any PAN plaintext already in the message is overwritten by the PAN parsed from the track
      // data.
      authRequest.AuthorisationRequest.ApplicationPan.Plaintext = track2.Pan;
      // The key index and reencryption ciphertext are copied from the track element, so the PAN
      // element refers to the same encrypted source it was read from.
      authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
      authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
      // Year comes before month, each formatted as two digits; with numeric values, year 7 and
      // month 12 give "0712".
      authRequest.AuthorisationRequest.ApplicationExpirationDate = string.Format("{0:00}{1:00}", track2.ExpirationYear, track2.ExpirationMonth);
      // The service code is overwritten only when the track data yields one; otherwise the value
      // already in the message is kept.
      if (track2.ServiceCode != null)
      {
        authRequest.AuthorisationRequest.ServiceCode = track2.ServiceCode;
      }
    }

    /// <summary>
    /// Deferred authorisation is rejected here as in the client serializer: all three deferred
    /// methods throw EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION without reading their arguments.
    /// </summary>
    public AuthorisationRequest DeserializeDeferredAuthorisationRequest(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }

    public T DeserializeDeferredAuthorisationRequest<T>(System.Xml.Linq.XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }

    public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }
  }
}
