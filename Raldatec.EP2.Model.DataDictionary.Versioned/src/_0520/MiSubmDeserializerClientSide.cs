/*
 * Deserializes a data submission file acknowledgement received by the client from XML into the
 * 0520 message class. It then maps that message to the unversioned DataSubmissionFileAck in a
 * single call.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.Security;
using MiSub0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM.DataSubmissionFileAckMessage;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmDeserializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
        {
            // A new empty list is passed as the encrypted items, so no encrypted elements are
            // supplied. There is no generic overload, so the result is always the base
            // DataSubmissionFileAck.
            MiSub0520 dsfAckRsp = GenericEp2Serializer.Deserialize<MiSub0520>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<DataSubmissionFileAck>(dsfAckRsp);
        }
    }
}
