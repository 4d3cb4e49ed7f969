/*
 * Deserializes data submission file acknowledgements of the MISUBM message class for merchant-side
 * clients in the 0600 version. GenericEp2Serializer parses the XML into the versioned
 * acknowledgement message, and the mapper then turns it into the unversioned
 * DataSubmissionFileAck. There is no generic overload, so callers always receive the base type.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Xml.Linq;
using System.Collections.Generic;
using IListEncryptedDataElementExpanded = System.Collections.Generic.IList<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded>;
using EmptyListOfEncyptedData = System.Collections.Generic.List<Raldatec.EP2.Model.Security.EncryptedDataElementExpanded>;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Deserializes MISUBM responses for EP2 client systems at the merchant side.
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
            // An empty list of encrypted items is passed, so this acknowledgement is deserialized
            // without any encrypted data elements.
            var versioned = GenericEp2Serializer.Deserialize<
                Messages.MISUBM.DataSubmissionFileAckMessage>(
                logger,
                modelRepository,
                response,
                new EmptyListOfEncyptedData());

            // The result is always the base DataSubmissionFileAck type, since no subtype can be
            // requested.
            return mapper.MapIncoming<DataSubmissionFileAck>(versioned);
        }
    }
}
