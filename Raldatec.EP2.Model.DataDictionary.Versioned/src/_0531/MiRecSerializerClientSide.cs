/*
 * Writes reconciliation advice file requests and reads the matching responses on the client side.
 * The request goes through MapOutgoing and GenericEp2Serializer.Serialize. The response stream is
 * deserialized into a sequence of versioned parts. Each part, which can be the response message,
 * its header or a batch reconciliation detail, becomes one StreamParsingResult whose content is
 * mapped to the caller's chosen type. Errors are stored in each result instead of being thrown, so
 * one bad part does not end the sequence.
 */
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using Ep2Container=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class MiRecSerializerClientSide:IMiRecSerializerClientSide
	{
		private readonly GenericMapper mapper;
		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;
		public MiRecSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
		{
			return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse,
				ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);
		}

		/// <summary>
		/// This is an iterator, so the stream is not deserialized until the result is enumerated,
		/// and the stream must stay open until enumeration ends.
		/// </summary>
		public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp,TRafHead, TBdRecDet>(Stream response)
			where TRafRsp:ReconciliationAdviceFileResponse,new()
			where TRafHead:ReconciliationAdviceFileHeader,new()
			where TBdRecDet:BatchDataReconciliationDetail,new()
		{
			var deser = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Ep2Messages.MIREC.ReconciliationAdviceFileResponseMessage), response);
			foreach (var ep2Result in deser)
			{
				// The parsing error and raw XML are copied first, so an item that failed to parse
				// is still yielded with its diagnostics.
				var streamRes=new StreamParsingResult
				{
					ParsingException = ep2Result.ParsingException,
					RawXml = ep2Result.RawXml
				};

				// When no container was parsed, the result is yielded with no Content, only the
				// copied exception and raw XML.
				if (ep2Result.Container != null)
				{
					try
					{
						// Dispatch uses the runtime type of the container. An unknown type throws
						// UNKNOWN_MESSAGE_TYPE, which the catch below turns into that item's
						// ParsingException.
						if (ep2Result.Container is Ep2Messages.MIREC.ReconciliationAdviceFileResponseMessage)
						{
							//response
							streamRes.Content = mapper.MapIncoming<TRafRsp>(ep2Result.Container);
						}
						else if(ep2Result.Container is Ep2Container.ReconciliationAdviceFileHeader)
						{
							//header
							streamRes.Content = mapper.MapIncoming<TRafHead>(ep2Result.Container);
						}
						else if (ep2Result.Container is Ep2Container.BatchDataReconciliationDetail)
						{
							streamRes.Content = mapper.MapIncoming<TBdRecDet>(ep2Result.Container);
						}
						else
						{
							throw new Ep2ErrorException(ErrorCode.UNKNOWN_MESSAGE_TYPE, string.Format("Unsupported type {0} during RAF mapping.", ep2Result.Container.GetType().FullName));
						}
					}
					catch (Ep2ErrorException e)
					{
						// A mapping error replaces any parsing exception copied earlier for this
						// item.
						streamRes.ParsingException = e;
					}
					catch (System.Exception e)
					{
						// Any other exception is wrapped as UNKNOWN_MESSAGE_TYPE, with the full
						// text of the exception as its message.
						streamRes.ParsingException = new Ep2ErrorException(ErrorCode.UNKNOWN_MESSAGE_TYPE, e.ToString());
					}
				}
				yield return streamRes;
			}
		}

		public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
		{
			var ep2Mssage = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Ep2Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Mssage);
		}
	}
}
