using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Security;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to serialize / deserialize messages of interface MIREC (message type X'0120' and X'0130')
    /// that is used between core processor and payment agent host in case of advice
    /// as well as advice responses.
    /// This class is used by PA.
    /// </summary>
    public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
    {
        /// <summary>
        /// Creates a new instance of MiRecDeserializerServerSide
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository <see cref="IEp2ModelRepositorySerializer"/></param>
        /// <param name="logger">A logger instance to be used during model changes. <see cref="IEp2ModelLogger"/></param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public MiRecDeserializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region IMiRecDeserializerServerSide members

        /// <summary>
        /// <see cref="IMiRecDeserializerServerSide.DeserializeRafRequest(XDocument)"/>
        /// </summary>
        public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
        {
            return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
        }

        /// <summary>
        /// <see cref="IMiRecDeserializerServerSide.DeserializeRafRequest{T}(XDocument)"/>
        /// </summary>
        public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
        {
            // RAF requests carry no encrypted data elements here, so an empty list is passed to
            // the deserializer.
            var message = GenericEp2Serializer.Deserialize<Messages.MIREC.ReconciliationAdviceFileRequestMessage>(logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
            // T must have a parameterless constructor because the mapper creates the unversioned
            // request.
            return mapper.MapIncoming<T>(message);
        }

        #endregion

        /// <summary>
        /// A mapper that is able to convert between ep2 xsd messages and unversioned ep2 message implementations).
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger instance to be used to get notified about fields that are missing in current ep2 model.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// The EP2 model repository this instance is using.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;
    }
}
