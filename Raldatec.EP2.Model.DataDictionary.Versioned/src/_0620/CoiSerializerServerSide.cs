/*
 * Server-side counterpart of the 0620 COI client serializer. It deserializes incoming
 * notifications and requests, and serializes outgoing acks, responses and status responses.
 * Incoming XML becomes a versioned message through GenericEp2Serializer, and GenericMapper turns
 * that into the model type; outgoing models are mapped first and then serialized. Unlike the
 * client side, each deserializing method takes the caller's list of encrypted data elements and
 * forwards it. The non-generic overloads simply fix T to the base model type.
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
	public class CoiSerializerServerSide : ICoiSerializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public CoiSerializerServerSide(
			IEp2ModelRepositorySerializer modelRepository,
			IEp2ModelLogger logger,
			GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public ConfigDataNotification DeserializeConfigDataNotification(
			XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
		}

		/// <summary>
		/// encryptedItems goes to the deserializer unchanged, where the client side would build a
		/// new empty list. The resulting ConfigDataNotificationMessage is then mapped into T.
		/// </summary>
		public T DeserializeConfigDataNotification<T>(
			XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ConfigDataNotification, new()
		{
			Versioned._0620.Messages.COI.ConfigDataNotificationMessage incomingMessage =
				GenericEp2Serializer.Deserialize<Versioned._0620.Messages.COI.ConfigDataNotificationMessage>(
					logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<T>(incomingMessage);
		}

		public ConfigDataRequest DeserializeConfigDataRequest(
			XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			return DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
		}

		public T DeserializeConfigDataRequest<T>(
			XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
			where T : ConfigDataRequest, new()
		{
			Versioned._0620.Messages.COI.ConfigDataRequestMessage incomingMessage =
				GenericEp2Serializer.Deserialize<Versioned._0620.Messages.COI.ConfigDataRequestMessage>(
					logger, modelRepository, request, encryptedItems);

			return mapper.MapIncoming<T>(incomingMessage);
		}

		/// <summary>
		/// This is the outgoing path: map the model to ConfigDataAckMessage, then serialize, and
		/// return the full SerializationResponse.
		/// </summary>
		public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
		{
			Versioned._0620.Messages.COI.ConfigDataAckMessage outgoingMessage =
				mapper.MapOutgoing<ConfigDataAck, Versioned._0620.Messages.COI.ConfigDataAckMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage);
		}

		public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
		{
			Versioned._0620.Messages.COI.ConfigDataResponseMessage outgoingMessage =
				mapper.MapOutgoing<ConfigDataResponse, Versioned._0620.Messages.COI.ConfigDataResponseMessage>(response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage);
		}

		/// <summary>
		/// This takes the same ConfigDataResponse model as SerializeConfigDataResponse. The only
		/// difference is the target class, ConfigDataStatusResponseMessage, given as the mapper's
		/// second type argument.
		/// </summary>
		public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
		{
			Versioned._0620.Messages.COI.ConfigDataStatusResponseMessage outgoingMessage =
				mapper.MapOutgoing<ConfigDataResponse, Versioned._0620.Messages.COI.ConfigDataStatusResponseMessage>(
					response);

			return GenericEp2Serializer.Serialize(logger, modelRepository, outgoingMessage);
		}
	}
}
