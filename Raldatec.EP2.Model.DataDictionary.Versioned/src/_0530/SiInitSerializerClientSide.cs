/*
 * Client-side translator for the SIINIT exchange in version 0530, the mirror of the server-side
 * class: it reads the notifications and session end that arrive and writes the acks and session
 * start that go out. Reading runs GenericEp2Serializer.Deserialize into a 0530 message class, then
 * GenericMapper.MapIncoming into the unversioned SIINIT model; writing runs MapOutgoing, then
 * Serialize. No encrypted items are accepted from callers; each deserialize call passes a fresh
 * empty list instead. The three dependencies are fixed at construction and are the only state, so
 * calls may come in any order.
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
	/// Implements ISiInitSerializerClientSide for version 0530.
	/// </summary>
	public class SiInitSerializerClientSide : ISiInitSerializerClientSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Stores the dependencies as given for use by every method.
		/// </summary>
		public SiInitSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <summary>
		/// Deserialize methods take only the XML document, unlike the server side, which also takes
		/// a list of encrypted items.
		/// </summary>
		public ActivateConfigDataNotification DeserializeActivateConfigDataNotification(XDocument response)
		{
			// A new empty list is built on every call, so the deserializer always receives a
			// non-null list holding no encrypted elements.
			var unmappedResult = GenericEp2Serializer.Deserialize<ActivateConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<ActivateConfigDataNotification>(unmappedResult);
		}

		public ConfigDataNotification DeserializeConfigDataNotification(XDocument response)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<ConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<ConfigDataNotification>(unmappedResult);
		}

		public RemoveConfigDataNotification DeserializeRemoveConfigDataNotification(XDocument response)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<RemoveConfigDataNotificationMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<RemoveConfigDataNotification>(unmappedResult);
		}

		public SessionEnd DeserializeSessionEnd(XDocument response)
		{
			var unmappedResult = GenericEp2Serializer.Deserialize<SessionEndMessage>(logger, modelRepository, response, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<SessionEnd>(unmappedResult);
		}

		/// <summary>
		/// Serialize methods map first and then serialize. For example, an unversioned
		/// ActivateConfigDataAck becomes an ActivateConfigDataAckMessage, which is then serialized
		/// into a SerializationResponse.
		/// </summary>
		public SerializationResponse SerializeActivateConfigDataAck(ActivateConfigDataAck activateConfigDataAck)
		{
			var mappedRequest = mapper.MapOutgoing<ActivateConfigDataAck, ActivateConfigDataAckMessage>(activateConfigDataAck);
			return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
		}

		public SerializationResponse SerializeConfigDataAck(ConfigDataAck configDataAck)
		{
			var mappedRequest = mapper.MapOutgoing<ConfigDataAck, ConfigDataAckMessage>(configDataAck);
			return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
		}

		public SerializationResponse SerializeRemoveConfigDataAck(RemoveConfigDataAck removeConfigDataAck)
		{
			var mappedRequest = mapper.MapOutgoing<RemoveConfigDataAck, RemoveConfigDataAckMessage>(removeConfigDataAck);
			return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
		}

		/// <summary>
		/// Counterpart of the server-side DeserializeSessionStart, which reads the same
		/// SessionStartMessage class written here.
		/// </summary>
		public SerializationResponse SerializeSessionStart(SessionStart sessionStart)
		{
			var mappedRequest = mapper.MapOutgoing<SessionStart, SessionStartMessage>(sessionStart);
			return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
		}
	}
}
