/*
 * Converts EP2 error notifications between XML and the unversioned ErrorNotification model for the
 * 0720 message layout. Incoming XML is parsed into the versioned ErrorNotificationMessage by
 * GenericEp2Serializer and then mapped by the GenericMapper. Outgoing notifications are built
 * field by field from the arguments, without the mapper.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
	public class ErrorNotificationSerializer : IErrorNotificationSerializer
	{
		private readonly IEp2ModelLogger logger;

		private readonly GenericMapper mapper;

		private readonly IEp2ModelRepositorySerializer modelRepository;

		public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public ErrorNotification DeserializeErrorNotification(XDocument response)
		{
			// A new empty list is passed as the encrypted-item collection, so the caller supplies
			// none and gets none back.
			var resultMessage = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<ErrorNotification>(resultMessage);
		}

		public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
		{
			// The enum is cast to its integer value because the versioned message holds the code
			// as an int; the nullable id arguments are copied as given.
			var result = new ErrorNotificationMessage
				{
					ErrorNotification = new _0720.Messages.ErrorNotification
						{
							ErrorCode = (int) ep2ErrorCode,
							SCId = scId,
							TerminalId = terminalId,
							PmsId = pmsId,
							AcquirerId = acquirerId
						},
					Ep2SpecVersion = ep2SpecVersion
				};
			// Only the XML part of the serialization response is returned.
			return GenericEp2Serializer.Serialize(logger, modelRepository, result).Xml;
		}
		
	}
}
