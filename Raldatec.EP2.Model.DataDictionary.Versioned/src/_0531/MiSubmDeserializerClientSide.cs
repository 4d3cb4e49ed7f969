/*
 * Reads a data submission file acknowledgement from XML on the client side. The document is
 * deserialized into the versioned acknowledgement message, given a new empty list of encrypted
 * items, and then mapped into the unversioned DataSubmissionFileAck.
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

using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class MiSubmDeserializerClientSide:IMiSubmDeserializerClientSide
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

		/// <summary>
		/// Unlike the other readers, this one has no generic overload, so the result is always the
		/// base DataSubmissionFileAck type.
		/// </summary>
		public DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.MISUBM.DataSubmissionFileAckMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<DataSubmissionFileAck>(deserialized);
		}
	}
}
