/*
 * Server-side translator for the SIINIT exchange in version 0530: it writes the config data,
 * activate and remove notifications plus session end, and reads session start and the three
 * matching acks. Outgoing objects are mapped by GenericMapper.MapOutgoing into a 0530 message
 * class, then serialized by GenericEp2Serializer. Incoming XML is deserialized into a 0530 message
 * class and mapped back by MapIncoming into the unversioned SIINIT model. Unlike the client side,
 * deserialize methods take the caller's list of encrypted elements and pass it through. Only the
 * three constructor-supplied dependencies are shared, and no method depends on another having run.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataNotification;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using SessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd;
using SessionStart = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
	/// <summary>
	/// Implements ISiInitSerializerServerSide and pairs with SiInitSerializerClientSide: each reads
	/// exactly the message classes the other writes.
	/// </summary>
	public class SiInitSerializerServerSide : ISiInitSerializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Keeps the dependencies as given; none of them is replaced later.
		/// </summary>
		public SiInitSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper )
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Maps first, so the serializer receives the 0530 ConfigDataNotificationMessage rather
		/// than the unversioned model.
		/// </summary>
		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification response)
		{
			var message= mapper.MapOutgoing<ConfigDataNotification, ConfigDataNotificationMessage>( response );
			return GenericEp2Serializer.Serialize( logger, modelRepository, message );
		}

		public SerializationResponse SerializeActivateConfigDataNotification(ActivateConfigDataNotification response)
		{
			var message = mapper.MapOutgoing<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		public SerializationResponse SerializeSessionEnd(SessionEnd response )
		{
			var message = mapper.MapOutgoing<SessionEnd, SessionEndMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		/// <summary>
		/// encryptedItems is handed unchanged to the deserializer, and the result is then mapped;
		/// for example, a SessionStartMessage becomes the unversioned SessionStart.
		/// </summary>
		public SessionStart DeserializeSessionStart(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<SessionStartMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<SessionStart>(unmappedResult);
		}

		public ConfigDataAck DeserializeConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<ConfigDataAck>(unmappedResult);
		}

		public ActivateConfigDataAck DeserializeActivateConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ActivateConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<ActivateConfigDataAck>(unmappedResult);
		}

		/// <summary>
		/// Writes the same message class that the client's DeserializeRemoveConfigDataNotification
		/// reads.
		/// </summary>
		public SerializationResponse SerializeRemoveConfigDataNotification(RemoveConfigDataNotification response)
		{
			var message = mapper.MapOutgoing<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>(response);
			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}

		/// <summary>
		/// Reads the RemoveConfigDataAckMessage class that the client's
		/// SerializeRemoveConfigDataAck writes.
		/// </summary>
		public RemoveConfigDataAck DeserializeRemoveConfigDataAck(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<RemoveConfigDataAckMessage>(logger, modelRepository, request, encryptedItems);
			return mapper.MapIncoming<RemoveConfigDataAck>(unmappedResult);
		}
	}
}
