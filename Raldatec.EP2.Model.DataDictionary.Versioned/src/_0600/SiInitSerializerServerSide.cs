/*
 * Translates SIINIT messages on the server between unversioned model types and the 0600 versioned
 * message classes, mirroring SiInitSerializerClientSide. Notifications and SessionEnd go out:
 * MapOutgoing builds the versioned class, and GenericEp2Serializer serializes it into a
 * SerializationResponse. SessionStart and the acknowledgements come in: GenericEp2Serializer
 * parses the XML, with the caller's encrypted elements, into the versioned class, and MapIncoming
 * converts it. The methods share only the logger, model repository and mapper set in the
 * constructor, and none keeps per-call state, so they can be called in any order.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
	/// <summary>
	/// Qualified Messages.SIINIT names resolve to versioned classes in this namespace; unqualified
	/// ones come from the Unversioned SIINIT using directive.
	/// </summary>
	public class SiInitSerializerServerSide : ISiInitSerializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Never called here directly; it is only handed on to GenericEp2Serializer along with the
		/// logger.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Produces what the client's DeserializeConfigDataNotification reads, since both sides use
		/// the same versioned class.
		/// </summary>
		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
		{
			Messages.SIINIT.ConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<ConfigDataNotification, Messages.SIINIT.ConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
		{
			Messages.SIINIT.ActivateConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<ActivateConfigDataNotification, Messages.SIINIT.ActivateConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		public SerializationResponse SerializeSessionEnd(SessionEnd response)
		{
			Messages.SIINIT.SessionEndMessage versionedResponseContent =
				mapper.MapOutgoing<SessionEnd, Messages.SIINIT.SessionEndMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		/// <summary>
		/// Unlike the client side, encryptedItems comes from the caller and is passed straight to
		/// the serializer, so whatever it holds is available while parsing.
		/// </summary>
		public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SIINIT.SessionStartMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionStartMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<SessionStart>(versionedRequestContent);
		}

		public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SIINIT.ConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ConfigDataAck>(versionedRequestContent);
		}

		public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SIINIT.ActivateConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<ActivateConfigDataAck>(versionedRequestContent);
		}

		/// <summary>
		/// Follows the map-then-serialize order, and the versioned message is not kept after the
		/// call.
		/// </summary>
		public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
		{
			Messages.SIINIT.RemoveConfigDataNotificationMessage versionedResponseContent =
				mapper.MapOutgoing<RemoveConfigDataNotification, Messages.SIINIT.RemoveConfigDataNotificationMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedResponseContent);
		}

		/// <summary>
		/// Counterpart of the client's SerializeRemoveConfigDataAck; the result is whatever
		/// MapIncoming builds from the parsed message.
		/// </summary>
		public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			Messages.SIINIT.RemoveConfigDataAckMessage versionedRequestContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<RemoveConfigDataAck>(versionedRequestContent);
		}
	}
}
