/*
 * Converts front-end authorisation and reversal messages between the version-independent model and
 * the 0620 message classes on the client side. For outgoing messages, the unversioned object is
 * mapped to its 0620 message with the shared GenericMapper and then handed to GenericEp2Serializer
 * together with the logger and repository. For incoming messages, the XDocument is first
 * deserialized into the 0620 message, with the caller's encrypted items passed on, and then mapped
 * back. The three injected collaborators are stored once and only read afterwards, and every
 * deferred authorisation operation throws.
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
  public class FeSerializerClientSide : Unversioned.Serialization.IFeSerializerClientSide
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    /// <summary>
    /// The constructor only stores its arguments and does not check them for null, so a missing
    /// dependency shows up on the first message call rather than here.
    /// </summary>
    public FeSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public SerializationResponse SerializeAuthorisationRequest(AuthorisationRequest request)
    {
      // Mapping happens before serialization starts, so a mapping failure is raised before any
      // serialized output exists.
      AuthorisationRequestMessage ep2Version = mapper.MapOutgoing<AuthorisationRequest, AuthorisationRequestMessage>(request);
      return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Version);
    }

    public AuthorisationResponse DeserializeAuthorisationResponse(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      // This overload fixes T to the base AuthorisationResponse type; callers that need a derived
      // response type use the generic overload instead.
      return DeserializeAuthorisationResponse<AuthorisationResponse>(response, encryptedItems);
    }

    /// <summary>
    /// T may be any AuthorisationResponse subclass with a public parameterless constructor. The
    /// 0620 message is deserialized first, with encryptedItems passed through for its encrypted
    /// elements, and only the finished message is then mapped into T.
    /// </summary>
    public T DeserializeAuthorisationResponse<T>(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
    {
      AuthorisationResponseMessage ep2Version = GenericEp2Serializer.Deserialize<AuthorisationResponseMessage>(logger, modelRepository, response, encryptedItems);
      return mapper.MapIncoming<T>(ep2Version);
    }

    public SerializationResponse SerializeReversalNotification(ReversalNotification reversalNotification)
    {
      ReversalNotificationMessage ep2Version = mapper.MapOutgoing<ReversalNotification, ReversalNotificationMessage>(reversalNotification);
      return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Version);
    }

    public ReversalAck DeserializeReversalAck(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      // Like the authorisation overload, this fixes T to the base ReversalAck type.
      return DeserializeReversalAck<ReversalAck>(response, encryptedItems);
    }

    public T DeserializeReversalAck<T>(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : ReversalAck, new()
    {
      ReversalAckMessage ep2Version = GenericEp2Serializer.Deserialize<ReversalAckMessage>(logger, modelRepository, response, encryptedItems);
      return mapper.MapIncoming<T>(ep2Version);
    }

    /// <summary>
    /// Deferred authorisation is rejected in this version: each deferred method throws
    /// Ep2ErrorException with EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION and never reads its
    /// arguments.
    /// </summary>
    public SerializationResponse SerializeDeferredAuthorisationRequest(AuthorisationRequest request)
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }

    public AuthorisationResponse DeserializeDeferredAuthorisationResponse(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems)
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }

    public T DeserializeDeferredAuthorisationResponse<T>(System.Xml.Linq.XDocument response, IList<EncryptedDataElementExpanded> encryptedItems) where T : AuthorisationResponse, new()
    {
      throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION, "This ep2 version does not support deferred authorisations.");
    }
  }
}
