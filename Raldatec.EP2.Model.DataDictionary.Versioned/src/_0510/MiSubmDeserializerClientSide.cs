namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MISUBM;
    using DataSubmissionFileAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileAck;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.Security;
    using Unversioned.Serialization;

    /// <summary>
    /// EP2 terminal endpoint for v5.10<br />
    /// Note that mi.SUBM does not have a ServerSide deserializer, since all responses are/must be synchronous.
    /// </summary>
    public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// MiSubmDeserializer constructor
        /// </summary>
        /// <param name="modelRepository">a repository for all security, schema, domain and registration info for this EP2 version</param>
        /// <param name="logger">a logger</param>
        /// <param name="mapper">a bi-directional mapper to/from domain entities</param>
        public MiSubmDeserializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <inheritdoc />
        public DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
        {
            // An empty list is passed because no encrypted data elements are expected in this
            // acknowledgement.
            var dataSubmissionFileAckMessage = GenericEp2Serializer.Deserialize<DataSubmissionFileAckMessage>(
                this.logger,
                this.modelRepository, 
                response, 
                new List<EncryptedDataElementExpanded>());

            // The versioned 5.10 message is mapped back to the unversioned business type so
            // callers stay version independent.
            return this.mapper.MapIncoming<DataSubmissionFileAck>(dataSubmissionFileAckMessage);
        }
    }
}
