/*
 * Reads and writes the 0620 error notification message. Incoming XML is deserialized with an empty
 * encrypted-element list and mapped to the unversioned ErrorNotification. Outgoing notifications
 * skip the mapper: they are built directly from separate parameters and then serialized.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
	public class ErrorNotificationSerializer : IErrorNotificationSerializer
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public ErrorNotificationSerializer(
			IEp2ModelRepositorySerializer modelRepository,
			IEp2ModelLogger logger,
			GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public ErrorNotification DeserializeErrorNotification(XDocument response)
		{
			Versioned._0620.Messages.ErrorNotificationMessage incomingMessage =
				GenericEp2Serializer.Deserialize<Versioned._0620.Messages.ErrorNotificationMessage>(
					logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<ErrorNotification>(incomingMessage);
		}

		/// <summary>
		/// The error code is stored as its integer value, and the three nullable ids are copied as
		/// given, so a null argument stays null in the message object. Ep2SpecVersion is set on the
		/// outer message, not on the inner notification. Only the Xml of the SerializationResponse
		/// is returned.
		/// </summary>
		public XDocument SerializeErrorNotification(
			ErrorCode ep2ErrorCode,
			string terminalId,
			long? scId,
			long? pmsId,
			long? acquirerId,
			string ep2SpecVersion)
		{
			Versioned._0620.Messages.ErrorNotificationMessage outgoingMessage =
				new Versioned._0620.Messages.ErrorNotificationMessage
				{
					ErrorNotification = new Versioned._0620.Messages.ErrorNotification
					{
						ErrorCode = (int)ep2ErrorCode,
						SCId = scId,
						TerminalId = terminalId,
						PmsId = pmsId,
						AcquirerId = acquirerId
					},
					Ep2SpecVersion = ep2SpecVersion
				};

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage).Xml;
		}
	}
}
