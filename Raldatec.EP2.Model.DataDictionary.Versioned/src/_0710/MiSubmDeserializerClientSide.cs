/*
 * Turns the XML acknowledgement of a data submission file into the neutral DataSubmissionFileAck.
 * The XML is first deserialized into this version's ack message, which the mapper then converts.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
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
            // An empty encrypted-items list is passed, so no encrypted data elements are supplied.
            // This class has no generic overload, so the result is always the base ack type.
            var message = GenericEp2Serializer.Deserialize<Messages.MISUBM.DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            return mapper.MapIncoming<DataSubmissionFileAck>(message);
        }
    }
}
