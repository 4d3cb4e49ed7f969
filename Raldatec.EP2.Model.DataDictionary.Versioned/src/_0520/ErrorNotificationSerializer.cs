using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

// ReSharper disable PossibleMultipleEnumeration

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
	/// <summary>
	/// This class is responsible for deserialising the error notifications received
	/// </summary>
	public class ErrorNotificationSerializer : IErrorNotificationSerializer
	{
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Passed to the generic serializer for both directions.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Constructor for Error Notification Serializer- Planned for Dependency Injection
		/// </summary>
		/// <param name="modelRepository"></param>
		/// <param name="logger"></param>
		/// <param name="mapper"></param>
		public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Deserializes an error notification string (XML) to an ErrorNotification DTO
		/// </summary>
		/// <param name="response">ErrorNotification message to deserialize</param>
		/// <returns>ErrorNotification</returns>
		public Unversioned.Messages.ErrorNotification DeserializeErrorNotification(XDocument response)
		{
			// An error notification is deserialized with a new empty encrypted-items list, so no
			// caller-supplied encrypted elements are involved.
			var versionedMessage = GenericEp2Serializer.Deserialize<ErrorNotificationMessage>(logger, modelRepository,
				response, new List<EncryptedDataElementExpanded>());

			// The 5.20 ErrorNotificationMessage is mapped to the unversioned ErrorNotification
			// DTO; the full namespace separates it from the versioned Messages.ErrorNotification
			// built below.
			return mapper.MapIncoming<Unversioned.Messages.ErrorNotification>(versionedMessage);
		}

		/// <summary>
		/// Serializes an error notification string (XML). Used for CPL Notification
		/// </summary>
		/// <param name="ep2ErrorCode"></param>
		/// <param name="terminalId"></param>
		/// <param name="scId"></param>
		/// <param name="pmsId"></param>
		/// <param name="acquirerId"></param>
		/// <param name="ep2SpecVersion">ep2 version tag</param>
		/// <returns>Serialized ErrorNotification</returns>
		public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
		{
			// Builds the versioned message directly instead of mapping it from a DTO. The error
			// code enum is cast to int, and nullable ids stay null when not supplied.
			var errorNotificationMessage = new ErrorNotificationMessage
			{
				ErrorNotification = new Messages.ErrorNotification
				{
					ErrorCode = (int) ep2ErrorCode,
					SCId = scId,
					TerminalId = terminalId,
					PmsId = pmsId,
					AcquirerId = acquirerId
				}
				,
				Ep2SpecVersion = ep2SpecVersion
			};
			// Only the Xml part of the serialization response is returned, and everything else in
			// it is dropped.
			return GenericEp2Serializer.Serialize(logger, modelRepository, errorNotificationMessage).Xml;
		}
	}
}
