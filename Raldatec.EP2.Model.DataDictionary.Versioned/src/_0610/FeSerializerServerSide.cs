/*
 * Server-side counterpart for front-end messages. Incoming authorisation requests and reversal
 * notifications are deserialized from an XDocument with their encrypted items and mapped to
 * business objects. Outgoing authorisation responses and reversal acks are mapped to message
 * containers and serialized. Authorisation requests get an extra step between deserializing and
 * mapping: PAN, expiry date and service code are filled in from track 2 data when present. A
 * request that still has no PAN or e-commerce card number is then rejected unless it is a
 * Bonification. Deferred-authorisation members throw FeatureNotSupported.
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
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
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
      => DeserializeAuthorisationRequest<AuthorisationRequest>(request, encryptedItems);

    public T DeserializeAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
    {
      var messageContainer = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationRequestMessage>(logger, modelRepository, request, encryptedItems);
      // Runs on the container before mapping, so T receives the PAN and expiry taken from track 2.
      // If this step throws XmlInputInvalid, nothing is mapped.
      ExtractTrack2DataAndPopulateToAuthorisation(ref messageContainer);

      return mapper.MapIncoming<T>(messageContainer);
    }

    public ReversalNotification DeserializeReversalNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
      => DeserializeReversalNotification<ReversalNotification>(request, encryptedItems);

    public T DeserializeReversalNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalNotification, new()
    {
      var messageContainer = GenericEp2Serializer.Deserialize<Messages.FE.ReversalNotificationMessage>(logger, modelRepository, request, encryptedItems);

      return mapper.MapIncoming<T>(messageContainer);
    }

    public SerializationResponse SerializeAuthorisationResponse(AuthorisationResponse response)
    {
      var messageContainer = mapper.MapOutgoing<AuthorisationResponse, Messages.FE.AuthorisationResponseMessage>(response);

      return GenericEp2Serializer.Serialize(logger, modelRepository, messageContainer);
    }

    public SerializationResponse SerializeReversalAck(ReversalAck response)
    {
      var messageContainer = mapper.MapOutgoing<ReversalAck, Messages.FE.ReversalAckMessage>(response);

      return GenericEp2Serializer.Serialize(logger, modelRepository, messageContainer);
    }

    private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest)
    {
      // Track2Data takes precedence. Track2EquivalentData is read only when Track2Data is null.
      // When both are null, the PAN fields stay as received.
      if (authRequest.AuthorisationRequest.Track2Data != null)
      {
        ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2Data);
      }
      else if (authRequest.AuthorisationRequest.Track2EquivalentData != null)
      {
        ExtractTrack2DataAndPopulateToAuthorisation(ref authRequest, authRequest.AuthorisationRequest.Track2EquivalentData);
      }

      // Checked after extraction so that a PAN taken from track 2 counts. A request with neither
      // ApplicationPan nor ECommerceCardNumber passes only when TransactionTypeExtension equals
      // Bonification.
      if (authRequest.AuthorisationRequest.ApplicationPan == null
          && authRequest.AuthorisationRequest.ECommerceCardNumber == null
          && authRequest.AuthorisationRequest.TransactionTypeExtension != (int)TransactionTypeExtension.Bonification)
      {
        throw new Ep2ErrorException(ErrorCode.XmlInputInvalid, "No PAN data found in authorisation request.");
      }
    }

    /// <summary>
    /// Parses the plaintext of the given track 2 element and copies the results into the request.
    /// The PAN takes the KeyIndex and ReencryptionCiphertext of the element it came from.
    /// </summary>
    private static void ExtractTrack2DataAndPopulateToAuthorisation(ref Messages.FE.AuthorisationRequestMessage authRequest, Common.Ep2EncryptedDataElement<string> track2Data)
    {
      var extractedTrack2Data = Track2Parser.Parse(track2Data.Plaintext);

      // ApplicationPan is created when absent, so the assignments below cannot hit a null element.
      if (authRequest.AuthorisationRequest.ApplicationPan == null)
      {
        authRequest.AuthorisationRequest.ApplicationPan = new Common.Ep2EncryptedDataElement<string>();
      }

      // Any ApplicationPan already in the message is overwritten with the track 2 value.
      authRequest.AuthorisationRequest.ApplicationPan.Plaintext = extractedTrack2Data.Pan;
      authRequest.AuthorisationRequest.ApplicationPan.KeyIndex = track2Data.KeyIndex;
      authRequest.AuthorisationRequest.ApplicationPan.ReencryptionCiphertext = track2Data.ReencryptionCiphertext;
      // The expiry is written year first, each part zero-padded to two digits: year 7 and month 3
      // give "0703".
      authRequest.AuthorisationRequest.ApplicationExpirationDate = $"{extractedTrack2Data.ExpirationYear:00}{extractedTrack2Data.ExpirationMonth:00}";
      // ServiceCode is replaced only when the parsed track has one; otherwise any value already in
      // the message is kept.
      if (extractedTrack2Data.ServiceCode.HasValue)
      {
        authRequest.AuthorisationRequest.ServiceCode = extractedTrack2Data.ServiceCode;
      }
    }

    public AuthorisationRequest DeserializeDeferredAuthorisationRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }

    public T DeserializeDeferredAuthorisationRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationRequest, new()
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }

    public SerializationResponse SerializeDeferredAuthorisationResponse(AuthorisationResponse response)
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }
  }
}
