/*
 * Client-side reading of the data submission file ack. GenericEp2Serializer deserializes the XML
 * into the versioned DataSubmissionFileAckMessage, and GenericMapper.MapIncoming then builds the
 * unversioned DataSubmissionFileAck. This one message in this one direction is all the class
 * handles.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
	using DataDictionary.Versioned.Mapping;
	using DataDictionary.Versioned.Serialization;
	using DataDictionary.Unversioned.Messages.MISUBM;
	using DataDictionary.Unversioned.Serialization;
	using ModelRepository.Contract;
	using ModelRepository.Contract.Logging;
	using Security;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Unversioned.Serialization;

	/// <summary>
	/// Data submission related deserialization.
	/// </summary>
	public class MiSubmDeserializerClientSide : IMiSubmDeserializerClientSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new MiSubmDeserializerClientSide instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public MiSubmDeserializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Kept as given, with no null checks.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="IMiSubmDeserializerClientSide.DeserializeDataSubmissionFileAck(XDocument)"/>
		public DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response)
		{
			// Encrypted items are always an empty list here; the caller has no way to supply any.
			var message = GenericEp2Serializer.Deserialize<Messages.MISUBM.DataSubmissionFileAckMessage>(this.logger, this.modelRepository, response, new List<EncryptedDataElementExpanded>());

			// The model type is fixed; there is no generic variant for choosing a subtype.
			return this.mapper.MapIncoming<DataSubmissionFileAck>(message);
		}
	}
}
