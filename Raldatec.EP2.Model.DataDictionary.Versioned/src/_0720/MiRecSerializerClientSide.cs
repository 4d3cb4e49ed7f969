/*
 * Client side of the reconciliation advice file exchange in the 0720 layout. Requests are mapped
 * to the versioned message and serialized, and a response stream is read as a sequence of parsing
 * results. Each result from GenericEp2Serializer is copied into an unversioned
 * StreamParsingResult, and its container is mapped by runtime type to the response, header or
 * batch detail model. Mapping failures are recorded on the result instead of being thrown. Results
 * are produced lazily, one for each item the serializer yields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using ReconciliationAdviceFileRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
	public class MiRecSerializerClientSide : IMiRecSerializerClientSide
	{
		private readonly IEp2ModelLogger logger;

		private readonly GenericMapper mapper;

		private readonly IEp2ModelRepositorySerializer modelRepository;

		public MiRecSerializerClientSide(
			IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

        public IEnumerable<StreamParsingResult>
            DeserializeReconciliationAdviceFileResponse(Stream response)
		{
			// Fixes the three generic parameters to the unversioned base types, for callers that
			// need no subclasses.
			return DeserializeReconciliationAdviceFileResponse<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse,
				Unversioned.Container.ReconciliationAdviceFileHeader, Unversioned.Container.BatchDataReconciliationDetail>(response);
        }


        /// <summary>
        /// This is an iterator, so nothing runs, including the GenericEp2Serializer call, until the
        /// caller starts enumerating; the stream must still be open at that point.
        /// </summary>
        public IEnumerable<StreamParsingResult>
			DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
			where TRafRsp : Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, new()
			where TRafHead : Unversioned.Container.ReconciliationAdviceFileHeader, new()
			where TBdRecDet : Unversioned.Container.BatchDataReconciliationDetail, new()
		{
			foreach (
				var parsingResult in
				GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(ReconciliationAdviceFileResponseMessage),
					response))
			{
				// Parse errors and raw XML are carried over first. Content stays unset when the
				// container is null, and the result is still yielded.
				var unversionedParsingResult = new StreamParsingResult
				{
					ParsingException = parsingResult.ParsingException,
					RawXml = parsingResult.RawXml
				};

				if (parsingResult.Container != null)
				{
					// Only the mapping sits inside the try; exceptions thrown by
					// GenericEp2Serializer.Deserialize itself reach the caller during enumeration.
					try
					{
						if (parsingResult.Container is ReconciliationAdviceFileResponseMessage)
						{
							unversionedParsingResult.Content =
								mapper.MapIncoming<TRafRsp>(parsingResult.Container);
						}
						else if (parsingResult.Container is Container.ReconciliationAdviceFileHeader)
						{
							unversionedParsingResult.Content =
								mapper.MapIncoming<TRafHead>(parsingResult.Container);
						}
						else if (parsingResult.Container is Container.BatchDataReconciliationDetail)
						{
							unversionedParsingResult.Content =
								mapper.MapIncoming<TBdRecDet>(parsingResult.Container);
                        }
						else
						{
							// A container of any other type becomes an Ep2ErrorException that the
							// catch below stores on the result, so the iteration continues.
							throw new Ep2ErrorException(ErrorCode.ChannelProtocolViolation,
								$"Unsupported type {parsingResult.Container.GetType().FullName} during RAF mapping.");
                        }
					}
					catch (Ep2ErrorException ex)
					{
						// A mapping failure replaces any parse exception already copied from
						// parsingResult.
						unversionedParsingResult.ParsingException = ex;
					}
					catch (Exception ex)
					{
						// Mapping exception are only for parsing the payload
						unversionedParsingResult.ParsingException = new Ep2ErrorException(
							ErrorCode.ChannelProtocolViolation, ex.ToString());
					}
				}

				yield return unversionedParsingResult;
			}
		}

		public SerializationResponse SerializeReconciliationAdviceFileRequest(
			ReconciliationAdviceFileRequest request)
		{
			// Maps the unversioned request to the 0720 ReconciliationAdviceFileRequestMessage and
			// returns the full SerializationResponse.
			var message = mapper.MapOutgoing<ReconciliationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>(request);

			return GenericEp2Serializer.Serialize(logger, modelRepository, message);
		}
	}
}
