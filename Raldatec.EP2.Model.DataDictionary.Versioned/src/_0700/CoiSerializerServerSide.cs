/*
 * Converts configuration-data messages between XML and the unversioned model on the server side.
 * For incoming requests and notifications, GenericEp2Serializer first turns the XML into versioned
 * Messages.COI types, using the injected logger, the model repository and any supplied encrypted
 * items. GenericMapper.MapIncoming then builds the unversioned object from that message. Outgoing
 * acks and responses go the other way: MapOutgoing builds the versioned message, and
 * GenericEp2Serializer.Serialize turns it into a SerializationResponse. The three injected
 * collaborators are the only state; they are set once in the constructor and shared by every
 * method.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
	using DataDictionary.Versioned.Mapping;
	using DataDictionary.Versioned.Serialization;
	using DataDictionary.Unversioned.Messages.COI;
	using DataDictionary.Unversioned.Serialization;
	using ModelRepository.Contract;
	using ModelRepository.Contract.Logging;
	using Security;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Unversioned.Messages.COI;
	using Unversioned.Serialization;

	/// <summary>
	/// Configuration data related serialization.
	/// </summary>
	public class CoiSerializerServerSide : ICoiSerializerServerSide
	{
		/// <summary>
		/// Used in both directions: MapIncoming after deserializing, MapOutgoing before
		/// serializing.
		/// </summary>
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		/// <summary>
		/// Passed through to GenericEp2Serializer on every call together with the logger; this
		/// class never calls it directly.
		/// </summary>
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new CoiSerializerServerSide instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public CoiSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Dependencies are stored as given, with no null checks, so a null one only shows up
			// when a method first uses it.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="ICoiSerializerServerSide.DeserializeConfigDataNotification(XDocument, IList{EncryptedDataElementExpanded})"/>
		public ConfigDataNotification DeserializeConfigDataNotification(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Delegates to the generic overload with the base type, so both paths share one
			// deserialize-then-map sequence.
			return this.DeserializeConfigDataNotification<ConfigDataNotification>(request, encryptedItems);
		}

		/// <see cref="ICoiSerializerServerSide.DeserializeConfigDataNotification{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
		public T DeserializeConfigDataNotification<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataNotification, new()
		{
			// Deserialization has to come first because the mapper works on the versioned message,
			// not the raw XML. T only chooses the model type built from it, and the constraint
			// requires a parameterless constructor.
			Messages.COI.ConfigDataNotificationMessage message = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataNotificationMessage>(this.logger, this.modelRepository, request, encryptedItems);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="ICoiSerializerServerSide.DeserializeConfigDataRequest(XDocument, IList{EncryptedDataElementExpanded})"/>
		public ConfigDataRequest DeserializeConfigDataRequest(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems)
		{
			// Same delegation as for notifications, with T fixed to ConfigDataRequest.
			return this.DeserializeConfigDataRequest<ConfigDataRequest>(request, encryptedItems);
		}

		/// <see cref="ICoiSerializerServerSide.DeserializeConfigDataRequest{T}(XDocument, IList{EncryptedDataElementExpanded})"/>
		public T DeserializeConfigDataRequest<T>(XDocument request, IList<EncryptedDataElementExpanded> encryptedItems) where T : ConfigDataRequest, new()
		{
			// The encryptedItems list is passed through unchanged; this class neither reads nor
			// fills it.
			Messages.COI.ConfigDataRequestMessage message = GenericEp2Serializer.Deserialize<Messages.COI.ConfigDataRequestMessage>(this.logger, this.modelRepository, request, encryptedItems);
			return this.mapper.MapIncoming<T>(message);
		}

		/// <see cref="ICoiSerializerServerSide.SerializeConfigDataAck(ConfigDataAck)"/>
		public SerializationResponse SerializeConfigDataAck(ConfigDataAck response)
		{
			// Mapping comes before serialization because GenericEp2Serializer is handed the
			// versioned message type.
			Messages.COI.ConfigDataAckMessage message = this.mapper.MapOutgoing<ConfigDataAck, Messages.COI.ConfigDataAckMessage>(response);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}

		/// <see cref="ICoiSerializerServerSide.SerializeConfigDataResponse(ConfigDataResponse)"/>
		public SerializationResponse SerializeConfigDataResponse(ConfigDataResponse response)
		{
			// Takes the same ConfigDataResponse model as SerializeConfigDataStatusResponse but
			// maps it to ConfigDataResponseMessage; the method called decides which message type
			// is written.
			Messages.COI.ConfigDataResponseMessage message = this.mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataResponseMessage>(response);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}

		/// <see cref="ICoiSerializerServerSide.SerializeConfigDataStatusResponse(ConfigDataResponse)"/>
		public SerializationResponse SerializeConfigDataStatusResponse(ConfigDataResponse response)
		{
			// The input type is the same as in SerializeConfigDataResponse, but it is mapped to
			// ConfigDataStatusResponseMessage, so one model object can become either wire message.
			Messages.COI.ConfigDataStatusResponseMessage message = this.mapper.MapOutgoing<ConfigDataResponse, Messages.COI.ConfigDataStatusResponseMessage>(response);

			return GenericEp2Serializer.Serialize(this.logger, this.modelRepository, message);
		}
	}
}
