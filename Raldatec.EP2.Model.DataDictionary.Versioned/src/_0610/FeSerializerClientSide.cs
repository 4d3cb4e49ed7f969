/*
 * Client-side conversion for front-end authorisation and reversal exchanges. On the way out, a
 * business object is mapped by the shared GenericMapper into its message container, and
 * GenericEp2Serializer then serializes that container. On the way in, an XDocument and its
 * encrypted items are deserialized into a message container, which is then mapped back to the
 * requested business type. The three injected collaborators are read-only and reused by every
 * call, so no other state is kept between calls. Deferred-authorisation members throw
 * FeatureNotSupported and do no work.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
  public class FeSerializerClientSide : IFeSerializerClientSide
  {
    /// <summary>
    /// Converts between business objects and the Messages.FE containers, in both directions.
    /// </summary>
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    /// <summary>
    /// No argument is checked here, so a null collaborator only shows up when a later call uses it.
    /// </summary>
    public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
    {
      // Mapping must come first because GenericEp2Serializer receives only the message container,
      // never the business request.
      var messageContainer = mapper.MapOutgoing<AuthorisationRequest, Messages.FE.AuthorisationRequestMessage>(request);
      return GenericEp2Serializer.Serialize(logger, modelRepository, messageContainer);
    }

    /// <summary>
    /// Fixes T to AuthorisationResponse. Callers who need a subclass use the generic overload,
    /// which requires a parameterless constructor.
    /// </summary>
    public AuthorisationResponse DeserializeAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
      => DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);

    public T DeserializeAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
    {
      // The encrypted items go to the deserializer together with the XML. Mapping to T happens
      // only after deserialization has produced the container.
      var messageContainer = GenericEp2Serializer.Deserialize<Messages.FE.AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
      return mapper.MapIncoming<T>(messageContainer);
    }

    public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
    {
      var messageContainer = mapper.MapOutgoing<ReversalNotification, Messages.FE.ReversalNotificationMessage>(reversalNotification);

      return GenericEp2Serializer.Serialize(logger, modelRepository, messageContainer);
    }

    public ReversalAck DeserializeReversalAck(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
      => DeserializeReversalAck<ReversalAck>(response, encryptedItems);

    public T DeserializeReversalAck<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
    {
      var messageContainer = GenericEp2Serializer.Deserialize<Messages.FE.ReversalAckMessage>(logger, modelRepository, response, encryptedItems);

      return mapper.MapIncoming<T>(messageContainer);
    }

    /// <summary>
    /// Every deferred-authorisation member, here and below, throws FeatureNotSupported whatever its
    /// input.
    /// </summary>
    public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }

    public AuthorisationResponse DeserializeDeferredAuthorisationResponse(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }

    public T DeserializeDeferredAuthorisationResponse<T>(XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
    {
      throw new Ep2ErrorException(ErrorCode.FeatureNotSupported, "This ep2 version does not support deferred authorisations.");
    }
  }
}
