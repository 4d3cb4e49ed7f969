/*
 * Reads a reconciliation advice file stream as a sequence of per-item results and serializes the
 * matching request. Parsing yields containers of three versioned types: the response message, the
 * file header and the batch detail. Each is mapped to the unversioned type the caller picks
 * through the generic parameters. Mapping failures are stored in the result instead of being
 * thrown. The generic method is an iterator, so no parsing or mapping starts until the sequence is
 * enumerated, and the stream must stay open until then. The request goes the other way: it is
 * mapped to the versioned message and then serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using BatchDataReconciliationDetail = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataReconciliationDetail;
using ReconciliationAdviceFileHeader = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ReconciliationAdviceFileHeader;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class MiRecSerializerClientSide : IMiRecSerializerClientSide
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiRecSerializerClientSide(IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger, GenericMapper mapper)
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
        ///     Generic deserialization method
        /// </summary>
        /// <typeparam name="TRafRsp">The outgoing container to map to (defaults to ReconciliationAdviceFileResponse)</typeparam>
        /// <typeparam name="TRafHead">The outgoing container to map to (defaults to ReconciliationAdviceFileHeader)</typeparam>
        /// <typeparam name="TBdRecDet">The outgoing container to map to (defaults to BatchDataReconciliationDetail)</typeparam>
        /// <param name="response"></param>
        /// <returns></returns>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>
            (Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            // Each parse result carries a container, the raw XML it came from and any parsing
            // exception; the container may be null, as the check below expects.
            var parsingResults = GenericEp2Serializer
                .Deserialize(logger, modelRepository, typeof(ReconciliationAdviceFileResponseMessage), response);
            foreach (var parsingResult in parsingResults)
            {
                // The exception and raw XML are copied first, so a failure reported by the
                // serializer stays visible even when no container was built.
                var result = new StreamParsingResult
                {
                    ParsingException = parsingResult.ParsingException,
                    RawXml = parsingResult.RawXml
                };

                // With no container, the result is yielded with Content unset and only the copied
                // exception.
                if (parsingResult.Container != null)
                    try
                    {
                        // Each versioned container type maps to its own type parameter; for
                        // example, a header container becomes TRafHead. Any other container type
                        // raises an RM19 remapping error, which the catch below stores in the
                        // result.
                        if (parsingResult.Container is ReconciliationAdviceFileResponseMessage)
                            result.Content = mapper.MapIncoming<TRafRsp>(parsingResult.Container);
                        else if (parsingResult.Container is Versioned._0700.Container.ReconciliationAdviceFileHeader)
                            result.Content = mapper.MapIncoming<TRafHead>(parsingResult.Container);
                        else if (parsingResult.Container is Versioned._0700.Container.BatchDataReconciliationDetail)
                            result.Content = mapper.MapIncoming<TBdRecDet>(parsingResult.Container);
                        else
                            throw new Ep2ErrorException(ErrorCode.RM19_RemappingError,
                                $"Unsupported type {parsingResult.Container.GetType().FullName} during RAF mapping.");
                    }
                    catch (Ep2ErrorException ex)
                    {
                        // A mapping error replaces any parsing exception copied earlier, so only
                        // the later failure is reported.
                        result.ParsingException = ex;
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are wrapped as RM19 errors carrying the full
                        // ex.ToString() text, so one bad item still yields a result and the loop
                        // goes on to the next.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.RM19_RemappingError, ex.ToString());
                    }

                // Exactly one result is yielded for each parse result, whether it mapped, failed
                // or had no container.
                yield return result;
            }
        }

        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            // Converts the unversioned request to the versioned message first, because Serialize
            // receives the container and not the caller's object.
            var container = mapper.MapOutgoing<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }
    }
}
