/*
 * Translates SICONFIG messages on the server between their unversioned model types and the 0600
 * versioned message classes. Each Deserialize method first parses an incoming XML document,
 * together with the encrypted elements the caller supplies, into the versioned class through
 * GenericEp2Serializer. It then maps that class to the unversioned type with MapIncoming. Each
 * Serialize method runs the other way: MapOutgoing builds the versioned class, and
 * GenericEp2Serializer turns it into a SerializationResponse. The only state the methods share is
 * the logger, model repository and mapper fixed at construction, and every method hands the same
 * three to its calls.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
	/// <summary>
	/// Qualified Messages.SICONFIG names resolve to the versioned classes under this namespace,
	/// while unqualified message types come from the Unversioned SICONFIG using directive.
	/// </summary>
	public class SiConfigSerializerServerSide : ISiConfigSerializerServerSide
	{
		/// <summary>
		/// Converts between unversioned types and versioned 0600 message classes in both
		/// directions.
		/// </summary>
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Passed to every serializer call along with the logger; the class never uses it directly.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Stores the arguments as given, without checks.
		/// </summary>
		public SiConfigSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Parsing must come before mapping, because MapIncoming receives the fully deserialized
		/// versioned message, built with whatever the encryptedItems list supplies.
		/// </summary>
		public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.ActivateConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ActivateConfigDataAck>(versionedRequestContent);
		}

		public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.ConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ConfigDataAck>(versionedRequestContent);
		}

		/// <summary>
		/// ConfigDataResponse is the only incoming type here that is neither an acknowledgement nor
		/// SessionStart, yet it follows the same parse-then-map path.
		/// </summary>
		public ConfigDataResponse DeserializeConfigDataResponse(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.ConfigDataResponseMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.ConfigDataResponseMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ConfigDataResponse>(versionedRequestContent);
		}

		public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.RemoveConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<RemoveConfigDataAck>(versionedRequestContent);
		}

		public ResetTerminalAck DeserializeResetTerminalAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.ResetTerminalAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.ResetTerminalAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ResetTerminalAck>(versionedRequestContent);
		}

		/// <summary>
		/// SessionStart gets the same encryptedItems pass-through as the acknowledgements.
		/// </summary>
		public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SICONFIG.SessionStartMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SICONFIG.SessionStartMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<SessionStart>(versionedRequestContent);
		}

		/// <summary>
		/// Mapping happens first, so the serializer only ever sees the versioned class; the result
		/// is whatever SerializationResponse GenericEp2Serializer builds.
		/// </summary>
		public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
		{
			Messages.SICONFIG.ActivateConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<ActivateConfigDataNotification, Messages.SICONFIG.ActivateConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
		{
			Messages.SICONFIG.ConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<ConfigDataNotification, Messages.SICONFIG.ConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		/// <summary>
		/// Outgoing despite being a request: the server sends ConfigDataRequest through the same
		/// map-then-serialize path as its notifications.
		/// </summary>
		public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest response)
		{
			Messages.SICONFIG.ConfigDataRequestMessage versionedResponseContent =
				mapper.MapOutgoing<ConfigDataRequest, Messages.SICONFIG.ConfigDataRequestMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
		{
			Messages.SICONFIG.RemoveConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<RemoveConfigDataNotification, Messages.SICONFIG.RemoveConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		public SerializationResponse SerializeResetTerminalNotification(ResetTerminalNotification response)
		{
			Messages.SICONFIG.ResetTerminalNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<ResetTerminalNotification, Messages.SICONFIG.ResetTerminalNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		/// <summary>
		/// SessionEnd is the outgoing counterpart to DeserializeSessionStart and is built the same
		/// way.
		/// </summary>
		public SerializationResponse SerializeSessionEnd(SessionEnd response)
		{
			Messages.SICONFIG.SessionEndMessage versionedResponseContent =
				mapper.MapOutgoing<SessionEnd, Messages.SICONFIG.SessionEndMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}
	}
}
