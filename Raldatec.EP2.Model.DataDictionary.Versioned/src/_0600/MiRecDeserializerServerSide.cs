/*
 * Deserializes reconciliation advice file (RAF) requests of the MIREC message class for the 0600
 * version. GenericEp2Serializer first turns the XML into a versioned
 * ReconciliationAdviceFileRequestMessage, which the mapper then converts into an unversioned
 * request object of the caller's chosen type. The class holds only its injected mapper, logger and
 * model repository, so it keeps no state between calls.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Xml.Linq;
using System.Collections.Generic;
using IListEncryptedDataElementExpanded = System.Collections.Generic.IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded>;
using EmptyListOfEncyptedData = System.Collections.Generic.List<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded>;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Deserializes RAF requests from the MIREC class of messages for EP2 and EP2 client systems at the merchant side.
    /// </summary>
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

        public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
        {
            // Delegates to the generic overload with the base request type.
            return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
        }

        public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
        {
            // No encrypted data elements are supplied for RAF requests, so a fresh empty list is
            // passed where the FE deserializers pass the caller's encrypted items.
            var versionMesssage = GenericEp2Serializer.Deserialize<Messages.MIREC.
                                        ReconciliationAdviceFileRequestMessage>(
                logger,
                modelRepository,
                request,
                new EmptyListOfEncyptedData());

            // T must derive from ReconcilationAdviceFileRequest and have a parameterless
            // constructor so the mapper can create and fill it.
            return mapper.MapIncoming<T>(versionMesssage);
        }

    }
}
