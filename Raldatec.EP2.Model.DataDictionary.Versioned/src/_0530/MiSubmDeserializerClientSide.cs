using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to deserialize messages of interface MISUBM (message type X'0124' and X'0134')
    /// that are used between core processor and payment agent host in case of data submission.
    /// This class is used by PA host.
    /// </summary>
    public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
    {
        /// <summary>
        /// Creates a new instance of MiSubmDeserializerClientSide
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository <see cref="IEp2ModelRepositorySerializer"/></param>
        /// <param name="logger">A logger instance to be used during model changes. <see cref="IEp2ModelLogger"/></param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public MiSubmDeserializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// <see cref="IMiSubmDeserializerClientSide.DeserializeDataSubmissionFileAck(XDocument)"/>
        /// </summary>
        public DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
        {
            // Data submission acknowledgements carry no encrypted data elements here, so an empty
            // list is passed.
            var message = GenericEp2Serializer.Deserialize<Messages.MISUBM.DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<Security.EncryptedDataElementExpanded>());
            // Unlike the other deserializers there is no generic overload; the result is always
            // the base DataSubmissionFileAck type.
            return mapper.MapIncoming<DataSubmissionFileAck>(message);
        }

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
