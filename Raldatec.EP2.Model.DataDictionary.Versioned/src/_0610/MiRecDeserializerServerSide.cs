/*
 * Server-side reading of a reconciliation advice file request. The XDocument is deserialized into
 * the request message container, which is then mapped to ReconcilationAdviceFileRequest or a
 * subclass of it.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
  public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    public MiRecDeserializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    /// <summary>
    /// Fixes T to the base request type.
    /// </summary>
    public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
      => DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);

    public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
    {
      // An empty list is passed as the encrypted items, so this request is deserialized without
      // any encrypted data elements.
      var messageContainer = GenericEp2Serializer.Deserialize<Messages.MIREC.ReconciliationAdviceFileRequestMessage>(logger, modelRepository, request, new List<Security.EncryptedDataElementExpanded>());

      return mapper.MapIncoming<T>(messageContainer);
    }
  }
}
