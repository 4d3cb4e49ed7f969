/*
 * Converts a data submission file acknowledgement, received as an XDocument on the client side,
 * into the domain DataSubmissionFileAck. It deserializes the document into the Messages.MISUBM
 * message type and maps that with the injected GenericMapper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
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
			// A new empty list is passed, so no encrypted items are supplied. The result is always
			// mapped to DataSubmissionFileAck itself, with no generic overload for subclasses.
			var ep2Response = GenericEp2Serializer.Deserialize<Messages.MISUBM.DataSubmissionFileAckMessage>(
				logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<DataSubmissionFileAck>(ep2Response);
		}
	}
}
