/*
 * Client-side 0501 reader for the data submission file acknowledgement. It parses an XDocument
 * into the versioned DataSubmissionFileAckMessage with GenericEp2Serializer, then maps that to the
 * unversioned model through the injected GenericMapper. The class holds only its injected
 * dependencies, so each call stands alone.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;

        public MiSubmDeserializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public Unversioned.Messages.MISUBM.DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
        {
            // A new, empty list of expanded encrypted elements is created for each call, so no
            // list is shared between documents.
            var resp = GenericEp2Serializer.Deserialize<Messages.MISUBM.DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
            return mapper.MapIncoming<Unversioned.Messages.MISUBM.DataSubmissionFileAck>(resp);
        }
    }
}
