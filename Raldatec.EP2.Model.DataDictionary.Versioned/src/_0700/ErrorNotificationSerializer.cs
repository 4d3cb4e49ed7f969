/*
 * Reads and writes error-notification messages. Reading deserializes the XML into the versioned
 * ErrorNotificationMessage with GenericEp2Serializer and maps it to the unversioned
 * ErrorNotification. Writing skips the mapper: it builds the versioned message by hand from plain
 * arguments before serializing it. The logger, repository and mapper given to the constructor are
 * the only state.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
	using Raldatec.EP2.Common.Types;
	using DataDictionary.Versioned.Mapping;
	using DataDictionary.Versioned.Serialization;
	using DataDictionary.Unversioned.Messages;
	using DataDictionary.Unversioned.Serialization;
	using ModelRepository.Contract;
	using ModelRepository.Contract.Logging;
	using Security;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Unversioned.Serialization;

	/// <summary>
	/// Error notification serialization.
	/// </summary>
	public class ErrorNotificationSerializer : IErrorNotificationSerializer
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new ErrorNotificationSerializer instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public ErrorNotificationSerializer(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Stored without null checks; a null dependency fails only when a method uses it.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="IErrorNotificationSerializer.DeserializeErrorNotification(XDocument)"/>
		public ErrorNotification DeserializeErrorNotification(XDocument response)
		{
			// An empty list is passed for encrypted items, so this path never supplies encrypted
			// data to the deserializer.
			Messages.ErrorNotificationMessage message = GenericEp2Serializer.Deserialize<Messages.ErrorNotificationMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

			return this.mapper.MapIncoming<ErrorNotification>(message);
		}

		/// <see cref="IErrorNotificationSerializer.SerializeErrorNotification(ErrorCode,string,long?,long?,long?,string)"/>
		public XDocument SerializeErrorNotification(ErrorCode ep2ErrorCode, string terminalId, long? scId, long? pmsId, long? acquirerId, string ep2SpecVersion)
		{
			// Built directly rather than through MapOutgoing. The enum is cast to its int value,
			// and the nullable ids are copied as they come, null included.
			Messages.ErrorNotificationMessage response = new Messages.ErrorNotificationMessage
			{
				ErrorNotification = new Messages.ErrorNotification
				{
					ErrorCode = (int)ep2ErrorCode,
					SCId = scId,
					TerminalId = terminalId,
					PmsId = pmsId,
					AcquirerId = acquirerId
				},
				Ep2SpecVersion = ep2SpecVersion
			};

			// Only the Xml part of the SerializationResponse is returned, while the other
			// serializers hand back the whole response.
			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, response).Xml;
		}
	}
}
