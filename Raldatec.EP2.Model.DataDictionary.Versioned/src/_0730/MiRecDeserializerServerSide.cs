using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    /// <summary>
    /// Host side of the reconciliation advice file exchange. It only reads the terminal's request.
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

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="ReconcilationAdviceFileRequest"/>.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="ReconcilationAdviceFileRequest"/> Container.</param>
        public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
        {
            return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
        }

        /// <summary>
        /// Deserialize the <paramref name="request"/> Container object and gets the unversioned Container <see cref="ReconcilationAdviceFileRequest"/>.
        /// </summary>
        /// <param name="request">Xml Document of the corresponding Container. Is an <see cref="ReconcilationAdviceFileRequest"/> Container.</param>
        public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
        {
            // An empty encrypted-item list is passed because this message is deserialized without
            // any encrypted elements.
            var deserialized = GenericEp2Serializer.Deserialize<ReconciliationAdviceFileRequestMessage>(logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(deserialized);
        }
    }
}
