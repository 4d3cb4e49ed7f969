/*
 * Reads a data submission file acknowledgement on the client side. The XDocument is deserialized
 * into the 0620 ack message, which is then mapped into the unversioned DataSubmissionFileAck.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using System.Collections.Generic;
using DataSubmissionFileAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM.DataSubmissionFileAckMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
  public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    public MiSubmDeserializerClientSide(
      IEp2ModelRepositorySerializer modelRepository,
      IEp2ModelLogger logger,
      GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public DataSubmissionFileAck DeserializeDataSubmissionFileAck(System.Xml.Linq.XDocument response)
    {
      // No encrypted items are taken for this message, so an empty list is passed. Unlike the
      // other deserializers in this document there is no generic overload, so the result is always
      // the base DataSubmissionFileAck type.
      DataSubmissionFileAckMessage ep2Version = GenericEp2Serializer.Deserialize<DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
      return mapper.MapIncoming<DataSubmissionFileAck>(ep2Version);
    }
  }
}
