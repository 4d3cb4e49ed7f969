using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

// ReSharper disable PossibleMultipleEnumeration

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
	/// <summary>
	/// This class is responsible for deserialising the received Coi responses, DTOs to XML
	/// </summary>
	public class CoiSerializerClientSide : ICoiSerializerClientSide
	{
		/// <summary>
		/// Converts between the unversioned DTOs and the 5.20 message types in both directions;
		/// every public method goes through it.
		/// </summary>
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;

		/// <summary>
		/// Passed unchanged to every serialize and deserialize call, together with the logger.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;
		/// <summary>
		/// Constructor for Coi Serializer- Planned for Dependency Injection
		/// </summary>
		/// <param name="modelRepository"></param>
		/// <param name="logger"></param>
		/// <param name="mapper"></param>
		public CoiSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Serializes the specified Coi Config Data Notification request to an Ep2Message request and returns XDocument request
		/// </summary>
		/// <param name="configDataNotification">Coi Config Data Notification request to serialize</param>
		/// <returns>XDocument request of an Ep2Message</returns>
		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
		{
			// The DTO is mapped to the 5.20 message first, because the serializer works only on
			// the versioned message type.
			var versionedMessage = mapper.MapOutgoing<ConfigDataNotification,ConfigDataNotificationMessage>(configDataNotification);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Serializes the specified Coi Config Data request to an Ep2Message request and returns XDocument request
		/// </summary>
		/// <param name="configDataNotification">S Coi Config Data request to serialize</param>
		/// <returns>XDocument request of an Ep2Message</returns>
		public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
		{
			// The parameter is a ConfigDataRequest despite its name; it maps to
			// ConfigDataRequestMessage, not to the notification message.
			var versionedMessage = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(configDataNotification);
			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedMessage);
		}

		/// <summary>
		/// Deserializes an ep2 string XML into a C# ConfigDataAck object.
		/// </summary>
		/// <param name="response">an ep2 ConfigData Ack message</param>
		/// <returns></returns>
		public ConfigDataAck DeserializeConfigDataAck(XDocument response)
        {
			// The non-generic overload delegates to the generic one so that both share a single
			// deserialization path.
			return DeserializeConfigDataAck<ConfigDataAck>(response);
		}

		/// <summary>
		/// Deserializes an ep2 string XML into a C# ConfigDataAck object.
		/// </summary>
		/// <param name="response">an ep2 ConfigData Ack message</param>
		/// <returns></returns>
		public T DeserializeConfigDataAck<T>(XDocument response)
			where T : ConfigDataAck, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository,
				response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<T>(versionedMessage);
		}

		/// <summary>
		/// Deserializes an ep2 string XML into a C# ConfigDataResponse object.
		/// </summary>
		/// <param name="response">an ep2 ConfigData Response message</param>
		/// <returns></returns>
		public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
		{
			// Delegates to the generic overload with the base type as T.
			return DeserializeConfigDataResponse<ConfigDataResponse>(response);
        }

		/// <summary>
		/// Deserializes an ep2 string XML into a C# ConfigDataResponse object.
		/// </summary>
		/// <param name="response">an ep2 ConfigData Response message</param>
		/// <returns></returns>
		public T DeserializeConfigDataResponse<T>(XDocument response)
			where T : ConfigDataResponse, new()
		{
			var versionedMessage = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository,
				response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<T>(versionedMessage);
		}
	}
}
