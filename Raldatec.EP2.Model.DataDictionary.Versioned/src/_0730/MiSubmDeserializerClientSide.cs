/*
 * Turns a data submission file acknowledgement XML document into the unversioned
 * DataSubmissionFileAck by deserializing it as the 0730 message and then mapping it with the
 * injected GenericMapper.
 */
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MISUBM;
using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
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
            // A fresh empty encrypted-element list is passed because this method takes no
            // encrypted items from its caller. The result type is fixed, and there is no generic
            // overload like the other deserializers in this document have.
            var deserialized = GenericEp2Serializer.Deserialize<DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return this.mapper.MapIncoming<DataSubmissionFileAck>(deserialized);
        }
    }
}
