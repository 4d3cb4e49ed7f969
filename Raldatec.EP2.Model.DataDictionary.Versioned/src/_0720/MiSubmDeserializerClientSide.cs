/*
 * Turns a data submission acknowledgement XML document into the unversioned acknowledgement model.
 * The generic deserializer first reads the document as the 0720 message type, and the mapper then
 * converts that message. Besides the injected repository, logger and mapper the class keeps no
 * state, so calls do not affect each other.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM;
using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// Serializer for Data Submissions. Can only be used from the client side.
    /// </summary>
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
            // Each call passes its own new, empty list of expanded encrypted elements, so no list
            // is shared between calls.
            var versionedMessage = GenericEp2Serializer.Deserialize<DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            // MapIncoming converts the versioned message into the unversioned type that callers
            // receive.
            return mapper.MapIncoming<DataSubmissionFileAck>(versionedMessage);
        }
    }
}
