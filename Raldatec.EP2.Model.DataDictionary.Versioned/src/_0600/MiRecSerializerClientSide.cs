/*
 * Provides the merchant-side half of the MIREC exchange for the 0600 version. RAF requests are
 * mapped to the versioned message and serialized, and RAF responses are read from a stream as a
 * sequence of parsed items. Each item from the stream parser is mapped, according to its runtime
 * container type, to the response message, a file header or a batch reconciliation detail, and is
 * then wrapped in a StreamParsingResult. Errors from parsing or mapping are carried inside each
 * result rather than thrown, so one bad item does not stop the caller from reading the rest.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System;
using System.Collections.Generic;
using System.IO;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Serialized RAF requests and deserializes RAF responses from the MIREC class of messages for
    /// EP2 client systems at the merchant side.
    /// </summary>
    public class MiRecSerializerClientSide : IMiRecSerializerClientSide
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
            // Uses the base model types for response, header and detail.
            return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse,
                                                               ReconciliationAdviceFileHeader,
                                                               BatchDataReconciliationDetail>(response);
        }

        /// <summary>
        /// Written as an iterator, so nothing is read from the stream until the caller starts
        /// enumerating, and the stream must stay open until enumeration ends. The three type
        /// parameters let callers receive subclasses of the response, header and detail types.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            var parsingResults = GenericEp2Serializer.Deserialize(logger, modelRepository,
                                                                  typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage),
                                                                  response);
            foreach (var result in parsingResults)
            {
                // Raw XML and any parser error are copied first, so they reach the caller even
                // when no container was produced.
                var streamParsingResult = new StreamParsingResult
                {
                    ParsingException = result.ParsingException,
                    RawXml = result.RawXml
                };
                
                // A null container leaves Content unset, and the result then reports only the raw
                // XML and the parser's exception.
                if (result.Container != null)
                {
                    try
                    {
                        // Dispatch is by the runtime type of the parsed container; any other type
                        // is reported as InvalidMessageData.
                        if (result.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
                            streamParsingResult.Content = mapper.MapIncoming<TRafRsp>(result.Container);
                        else if (result.Container is Container.ReconciliationAdviceFileHeader)
                            streamParsingResult.Content = mapper.MapIncoming<TRafHead>(result.Container);
                        else if (result.Container is Container.BatchDataReconciliationDetail)
                            streamParsingResult.Content = mapper.MapIncoming<TBdRecDet>(result.Container);
                        else
                            throw new Ep2ErrorException(ErrorCode.InvalidMessageData,
                                                        $"Unsupported type {result.Container.GetType().FullName} during RAF mapping.");
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping error replaces any exception the parser had reported for this
                        // item.
                        streamParsingResult.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Other exceptions are wrapped as InvalidMessageData with the full
                        // exception text, so a mapping failure always surfaces as an
                        // Ep2ErrorException.
                        streamParsingResult.ParsingException = new Ep2ErrorException(ErrorCode.InvalidMessageData, e.ToString());
                    }
                }

                // Each item is yielded as soon as it is mapped, so results arrive one at a time
                // while the stream is still being read.
                yield return streamParsingResult;
            }
        }

        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            // Mapping runs before serialization, so the serializer receives only the versioned
            // request message.
            var versioned = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, versioned);
        }
    }
}
