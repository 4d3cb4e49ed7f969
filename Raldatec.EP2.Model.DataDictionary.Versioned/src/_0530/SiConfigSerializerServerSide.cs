/*
 * Server-side translator for the SICONFIG exchange in protocol version 0530. Incoming XML (the
 * acks, the config data response and session start) is first deserialized by GenericEp2Serializer
 * into a 0530 message class, then mapped by GenericMapper.MapIncoming into the version-neutral
 * model. Outgoing notifications, the config data request and session end go the other way:
 * MapOutgoing turns them into the 0530 message class, which is then serialized. Each method uses
 * only the three dependencies fixed at construction, so calls are independent and may come in any
 * order. The using aliases bind the short type names to the unversioned SICONFIG types, so
 * signatures expose the version-neutral model while the versioned namespace supplies the
 * Message-suffixed classes.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using ResetTerminalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck;
using ResetTerminalNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionStart;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
	/// <summary>
	/// Implements ISiConfigSerializerServerSide for version 0530. Every method is a two-step
	/// pipeline with no branching or error handling of its own, so any failure surfaces from the
	/// serializer or the mapper.
	/// </summary>
	public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
	{
		/// <summary>
		/// Converts between 0530 message classes and the unversioned model in both directions.
		/// </summary>
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Passed together with the logger to every GenericEp2Serializer call.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Stores the dependencies as given; they are read-only afterwards and shared by all calls.
		/// </summary>
		public SiConfigSerializerServerSide( IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper )
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Deserialize methods take the raw XML and the list of encrypted elements, and the list
		/// goes unchanged to the deserializer.
		/// </summary>
		public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// The type argument selects the 0530 wire class; for example, an activate config data
			// ack document becomes an ActivateConfigDataAckMessage here before any mapping.
			var unmappedResult = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			// Mapping runs on the deserialized 0530 object, not on XML, and yields the unversioned
			// ActivateConfigDataAck returned to the caller.
			return mapper.MapIncoming<ActivateConfigDataAck>(unmappedResult);
		}

		public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<ConfigDataAck>(unmappedResult);
		}

		/// <summary>
		/// ConfigDataResponse is the only response type this class reads; the matching
		/// ConfigDataRequest is written by SerializeConfigDataRequest below.
		/// </summary>
		public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<ConfigDataResponse>(unmappedResult);
		}

		public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<RemoveConfigDataAck>(unmappedResult);
		}

		public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<ResetTerminalAck>(unmappedResult);
		}

		public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<SessionStart>(unmappedResult);
		}

		/// <summary>
		/// Serialize methods reverse the order: they map the unversioned object to its 0530 message
		/// class first, then serialize that message into a SerializationResponse.
		/// </summary>
		public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
		{
			// Both type arguments are spelled out, tying the unversioned source type to its 0530
			// target class.
			var message= mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
		{
			var message = mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		/// <summary>
		/// Outgoing counterpart of DeserializeConfigDataResponse.
		/// </summary>
		public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
		{
			var message = mapper.MapOutgoing<ConfigDataRequest, ConfigDataRequestMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
		{
			var message = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
		{
			var message = mapper.MapOutgoing<ResetTerminalNotification, ResetTerminalNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		/// <summary>
		/// This class only writes session end and only reads session start.
		/// </summary>
		public SerializationResponse SerializeSessionEnd(SessionEnd response)
		{
			var message = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}
	}
}
