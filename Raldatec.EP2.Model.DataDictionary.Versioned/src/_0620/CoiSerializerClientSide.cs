/*
 * Converts COI configuration messages between the unversioned model types and the 0620 versioned
 * message classes for the client side. Incoming response and ack XML is deserialized by
 * GenericEp2Serializer into a versioned message, which GenericMapper then turns into the model
 * type. Outgoing notifications and requests go the other way: they are mapped first, then
 * serialized. The logger and model repository are not used here and are only handed to each
 * serializer call.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
	public class CoiSerializerClientSide : ICoiSerializerClientSide
	{
		/// <summary>
		/// These three helpers are set once in the constructor and shared by every method. The
		/// mapper converts between model and message types, and the other two are only passed
		/// through to GenericEp2Serializer.
		/// </summary>
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public CoiSerializerClientSide(
			IEp2ModelRepositorySerializer modelRepository,
			IEp2ModelLogger logger,
			GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public ConfigDataResponse DeserializeConfigDataResponse(XDocument response)
		{
			return DeserializeConfigDataResponse<ConfigDataResponse>(response);
		}

		/// <summary>
		/// The XML is deserialized into ConfigDataResponseMessage, and the mapper then builds a T
		/// from it, where T is the model type or a subclass with a parameterless constructor. Each
		/// call passes a fresh, empty encrypted-element list, so no encrypted items are supplied
		/// for this message.
		/// </summary>
		public T DeserializeConfigDataResponse<T>(XDocument response)
			where T : ConfigDataResponse, new()
		{
			Versioned._0620.Messages.COI.ConfigDataResponseMessage incomingMessage =
				GenericEp2Serializer.Deserialize<Versioned._0620.Messages.COI.ConfigDataResponseMessage>(
					logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<T>(incomingMessage);
		}

		public ConfigDataAck DeserializeConfigDataAck(XDocument response)
		{
			return DeserializeConfigDataAck<ConfigDataAck>(response);
		}

		public T DeserializeConfigDataAck<T>(XDocument response)
			where T : ConfigDataAck, new()
		{
			Versioned._0620.Messages.COI.ConfigDataAckMessage incomingMessage =
				GenericEp2Serializer.Deserialize<Versioned._0620.Messages.COI.ConfigDataAckMessage>(
					logger, modelRepository, response, new List<EncryptedDataElementExpanded>());

			return mapper.MapIncoming<T>(incomingMessage);
		}

		/// <summary>
		/// The model object is mapped to ConfigDataNotificationMessage before it is serialized. The
		/// whole SerializationResponse is returned, not just its Xml.
		/// </summary>
		public SerializationResponse SerializeConfigDataNotification(ConfigDataNotification configDataNotification)
		{
			Versioned._0620.Messages.COI.ConfigDataNotificationMessage outgoingMessage =
				mapper.MapOutgoing<ConfigDataNotification, Versioned._0620.Messages.COI.ConfigDataNotificationMessage>(
					configDataNotification);

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage);
		}

		public SerializationResponse SerializeConfigDataRequest(ConfigDataRequest configDataNotification)
		{
			Versioned._0620.Messages.COI.ConfigDataRequestMessage outgoingMessage =
				mapper.MapOutgoing<ConfigDataRequest, Versioned._0620.Messages.COI.ConfigDataRequestMessage>(
					configDataNotification);

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage);
		}
	}
}
