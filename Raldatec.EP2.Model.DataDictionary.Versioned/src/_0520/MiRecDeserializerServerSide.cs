/*
 * Deserializes a reconciliation advice file request from XML into the 0520 message class. It then
 * maps the message to the unversioned ReconcilationAdviceFileRequest, or to a subclass the caller
 * picks through the generic overload.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using MiRec0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC.ReconciliationAdviceFileRequestMessage;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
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
        /// Delegates to the generic overload with the base request type as target.
        /// </summary>
        public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
        {
            return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
        }

        public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
        {
            // A new empty list is passed as the encrypted items, so this path gives the
            // deserializer no encrypted elements.
            MiRec0520 rafRequest = GenericEp2Serializer.Deserialize<MiRec0520>(logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<T>(rafRequest);
        }
    }
}
