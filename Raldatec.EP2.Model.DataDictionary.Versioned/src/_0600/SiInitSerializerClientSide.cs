/*
 * Translates SIINIT messages on the client between unversioned model types and the 0600 versioned
 * message classes. Incoming notifications and SessionEnd are parsed from XML into the versioned
 * class by GenericEp2Serializer, then mapped to the unversioned type with MapIncoming. Outgoing
 * acknowledgements and SessionStart are mapped with MapOutgoing first and then serialized into a
 * SerializationResponse. Unlike the server-side serializers, the deserializers take no encrypted
 * elements and pass a new empty list on each call. The logger, model repository and mapper from
 * the constructor are the only state the methods share.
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
	/// Each message this class reads is one that SiInitSerializerServerSide writes, and each one it
	/// writes is one that class reads, using the same versioned SIINIT classes.
	/// </summary>
	public class SiInitSerializerClientSide : ISiInitSerializerClientSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// A fresh empty list is built per call, so no encrypted elements are supplied and nothing
		/// from one deserialization is shared with the next.
		/// </summary>
		public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
		{
			Messages.SIINIT.ActivateConfigDataNotificationMessage versionedResponseContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<ActivateConfigDataNotification>(versionedResponseContent);
		}

		public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
		{
			Messages.SIINIT.ConfigDataNotificationMessage versionedResponseContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<ConfigDataNotification>(versionedResponseContent);
		}

		public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
		{
			Messages.SIINIT.RemoveConfigDataNotificationMessage versionedResponseContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<RemoveConfigDataNotification>(versionedResponseContent);
		}

		/// <summary>
		/// SessionEnd is read through the same empty-list path as the notifications.
		/// </summary>
		public SessionEnd DeserializeSessionEnd(XDocument response)
		{
			Messages.SIINIT.SessionEndMessage versionedResponseContent =
				GenericEp2Serializer.Deserialize<Messages.SIINIT.SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<SessionEnd>(versionedResponseContent);
		}

		/// <summary>
		/// The versioned message exists only inside this call; the caller receives just the
		/// SerializationResponse.
		/// </summary>
		public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
		{
			Messages.SIINIT.ActivateConfigDataAckMessage versionedRequestContent =
				mapper.MapOutgoing<ActivateConfigDataAck, Messages.SIINIT.ActivateConfigDataAckMessage>(activateConfigDataAck);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestContent);
		}

		public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
		{
			Messages.SIINIT.ConfigDataAckMessage versionedRequestContent =
				mapper.MapOutgoing<ConfigDataAck, Messages.SIINIT.ConfigDataAckMessage>(configDataAck);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestContent);
		}

		public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
		{
			Messages.SIINIT.RemoveConfigDataAckMessage versionedRequestContent =
				mapper.MapOutgoing<RemoveConfigDataAck, Messages.SIINIT.RemoveConfigDataAckMessage>(removeConfigDataAck);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestContent);
		}

		/// <summary>
		/// SessionStart is the one outgoing message that is not an acknowledgement, but it is still
		/// mapped first and serialized second.
		/// </summary>
		public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
		{
			Messages.SIINIT.SessionStartMessage versionedRequestContent =
				mapper.MapOutgoing<SessionStart, Messages.SIINIT.SessionStartMessage>(sessionStart);

			return GenericEp2Serializer.Serialize(logger, modelRepository, versionedRequestContent);
		}
	}
}
