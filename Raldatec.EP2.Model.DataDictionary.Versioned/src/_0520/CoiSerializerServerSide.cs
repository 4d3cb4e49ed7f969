using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

// ReSharper disable PossibleMultipleEnumeration

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
	/// <summary>
	/// This class is responsible for deserialising the received Coi requests and serialising responses, DTOs to XML
	/// </summary>
	public class CoiSerializerServerSide : ICoiSerializerServerSide
	{
		/// <summary>
		/// Maps incoming 5.20 messages to DTOs and outgoing DTOs to 5.20 messages.
		/// </summary>
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;

		/// <summary>
		/// Shared by every call in this class and handed to the generic serializer together with
		/// the logger.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Constructor for Coi Serializer- Planned for Dependency Injection
		/// </summary>
		/// <param name="modelRepository"></param>
		/// <param name="logger"></param>
		/// <param name="mapper"></param>
		public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Deserializes an ep2 string (XML) to a Coi Config Data Notification DTO
		/// </summary>
		/// <param name="request">Coi Config Data Notification DTO to deserialize</param>
		/// <param name="encryptedItems"></param>
		/// <returns>Coi Config Data Notification</returns>
		public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// The non-generic overload forwards to the generic one, so a caller needing a derived
			// DTO can pick T without changing the parsing step.
			return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
		}

		/// <summary>
		/// Deserializes an ep2 string (XML) to a Coi Config Data Notification DTO
		/// </summary>
		/// <param name="request">Coi Config Data Notification DTO to deserialize</param>
		/// <param name="encryptedItems"></param>
		/// <returns>Coi Config Data Notification</returns>
		public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) 
			where T : ConfigDataNotification, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository,
				request, encryptedItems);

			return mapper.MapIncoming<T>(versionedMessage);
		}

		/// <summary>
		/// Deserializes an ep2 string (XML) to a Coi Config Data Request DTO
		/// </summary>
		/// <param name="request">Coi Config Data Request DTO to deserialize</param>
		/// <param name="encryptedItems"></param>
		/// <returns>Coi Config Data Request</returns>
		public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Forwards to the generic overload with the base DTO type; the caller's encryptedItems
			// list is passed through unchanged.
			return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
		}

		/// <summary>
		/// Deserializes an ep2 string (XML) to a Coi Config Data Request DTO
		/// </summary>
		/// <param name="request">Coi Config Data Request DTO to deserialize</param>
		/// <param name="encryptedItems"></param>
		/// <returns>Coi Config Data Request</returns>
		public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ConfigDataRequest, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataRequestMessage>(logger, modelRepository,
				request, encryptedItems);

			return mapper.MapIncoming<T>(versionedMessage);
		}

		/// <summary>
		/// Serializes the specified Coi Config DataAcknowledge response to an Ep2Message response and returns XDocument response
		/// </summary>
		/// <param name="response">Coi Config DataAcknowledge response to serialize</param>
		/// <returns>XDocument response of an Ep2Message</returns>
		public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
		{
			// The acknowledgement DTO is mapped to the 5.20 message type first, since the
			// serializer writes only versioned messages.
			var versionedMessage = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Serializes the specified Coi Config Data response to an Ep2Message response and returns XDocument response
		/// </summary>
		/// <param name="response">Coi Config Data response to serialize</param>
		/// <returns>XDocument response of an Ep2Message</returns>
		public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
		{
			// A ConfigDataResponse maps to ConfigDataResponseMessage here. The status method below
			// takes the same DTO type but maps it to a different message.
			var versionedMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataResponseMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Serializes the specified Coi Config Data Status response to an Ep2Message response and returns XDocument response
		/// </summary>
		/// <param name="response">Coi Config Data Status response to serialize</param>
		/// <returns>XDocument response of an Ep2Message</returns>
		public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
		{
			// Takes the same ConfigDataResponse DTO as SerializeConfigDataResponse but maps it to
			// ConfigDataStatusResponseMessage. The choice of method, not the DTO, decides which
			// message is produced.
			var versionedMessage = mapper.MapOutgoing<ConfigDataResponse, ConfigDataStatusResponseMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}
	}
}
