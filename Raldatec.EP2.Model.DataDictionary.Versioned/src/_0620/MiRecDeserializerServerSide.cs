/*
 * Reads reconciliation advice file requests on the server side. The XDocument is deserialized into
 * the 0620 request message, which is then mapped into ReconcilationAdviceFileRequest or a subclass
 * of it chosen by the caller.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using ReconciliationAdviceFileRequestMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC.ReconciliationAdviceFileRequestMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
  public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    public MiRecDeserializerServerSide(
      IEp2ModelRepositorySerializer modelRepository,
      IEp2ModelLogger logger,
      GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public ReconcilationAdviceFileRequest DeserializeRafRequest(System.Xml.Linq.XDocument request)
    {
      // This overload fixes T to the base request type.
      return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
    }

    /// <summary>
    /// T needs a public parameterless constructor, so a caller can receive a subclass of the
    /// request type.
    /// </summary>
    public T DeserializeRafRequest<T>(System.Xml.Linq.XDocument request) where T : ReconcilationAdviceFileRequest, new()
    {
      // No encrypted items are taken for this message, so a fresh empty list is always passed to
      // the deserializer.
      ReconciliationAdviceFileRequestMessage ep2Version = GenericEp2Serializer.Deserialize<ReconciliationAdviceFileRequestMessage>(logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
      return mapper.MapIncoming<T>(ep2Version);
    }
  }
}
