/*
 * Reads a reconciliation advice file request from XML on the server side. The document is
 * deserialized into the versioned request message and then mapped into the caller's chosen
 * subclass of ReconcilationAdviceFileRequest.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class MiRecDeserializerServerSide:IMiRecDeserializerServerSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;
		public MiRecDeserializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request)
		{
			return DeserializeRafRequest<ReconcilationAdviceFileRequest>(request);
		}

		/// <summary>
		/// A new empty list is passed as the encrypted items, so no encrypted elements are supplied
		/// for this message. The non-generic overload asks for the base request type.
		/// </summary>
		public T DeserializeRafRequest<T>(XDocument request)
			where T:ReconcilationAdviceFileRequest,new()
		{
			var deserialized = GenericEp2Serializer.Deserialize<Ep2Messages.MIREC.ReconciliationAdviceFileRequestMessage>(logger, modelRepository, request, new List<EncryptedDataElementExpanded>());
			return mapper.MapIncoming<T>(deserialized);
		}
	}
}
