/*
 * Deserializes reconciliation advice file requests on the server side using the 0510 containers.
 * The XML is parsed into a ReconciliationAdviceFileRequestMessage with an empty encrypted-item
 * list. It is then mapped to the base request model, or to a subclass the caller chooses through
 * the generic overload.
 */
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System.Collections.Generic;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public MiRecDeserializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
        {
            return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
        }

        public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
        {
            // A new empty list is passed for encrypted items, since this method takes only the XML
            // document and has none to supply.
            var container = GenericEp2Serializer.Deserialize<Messages.MIREC.ReconciliationAdviceFileRequestMessage>(
                logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(container);
        }
    }
}
