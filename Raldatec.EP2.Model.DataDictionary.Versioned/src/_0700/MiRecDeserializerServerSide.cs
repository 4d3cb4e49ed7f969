/*
 * Server-side reading of the Raf request message. GenericEp2Serializer deserializes the XML into
 * the versioned ReconciliationAdviceFileRequestMessage using the injected logger and repository.
 * GenericMapper.MapIncoming then turns that message into the unversioned model. The non-generic
 * method forwards to the generic one with the base type.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
	using DataDictionary.Versioned.Mapping;
	using DataDictionary.Versioned.Serialization;
	using DataDictionary.Unversioned.Messages.MIREC;
	using DataDictionary.Unversioned.Serialization;
	using ModelRepository.Contract;
	using ModelRepository.Contract.Logging;
	using Security;
	using System.Collections.Generic;
	using System.Xml.Linq;
	using Unversioned.Serialization;

	/// <summary>
	/// Reconciliation related deserialization.
	/// </summary>
	public class MiRecDeserializerServerSide : IMiRecDeserializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		/// <summary>
		/// Initializes a new MiRecDeserializerServerSide instance.
		/// </summary>
		/// <param name="modelRepository">EP2 model repository for de/serialization.</param>
		/// <param name="logger">EP2 logger.</param>
		/// <param name="mapper">EP2 mapper.</param>
		public MiRecDeserializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			// Dependencies are stored as given, with no null checks.
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		/// <see cref="IMiRecDeserializerServerSide.DeserializeRafRequest(XDocument)"/>
		public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
		{
			// Forwards with T fixed to ReconcilationAdviceFileRequest.
			return this.DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
		}

		/// <see cref="IMiRecDeserializerServerSide.DeserializeRafRequest{T}(XDocument)"/>
		public T DeserializeRafRequest<T>(XDocument request) where T : ReconcilationAdviceFileRequest, new()
		{
			// An empty list is passed for encrypted items, so no encrypted data reaches the
			// deserializer on this path. T must be ReconcilationAdviceFileRequest or a subtype
			// with a parameterless constructor.
			Messages.MIREC.ReconciliationAdviceFileRequestMessage message = GenericEp2Serializer.Deserialize<Messages.MIREC.ReconciliationAdviceFileRequestMessage>(this.logger, this.modelRepository, request, new List<EncryptedDataElementExpanded>());
			return this.mapper.MapIncoming<T>(message);
		}
	}
}
