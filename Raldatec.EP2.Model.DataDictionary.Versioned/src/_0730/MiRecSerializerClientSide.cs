/*
 * Turns a reconciliation advice file response stream into a sequence of parsing results, and turns
 * an unversioned reconciliation advice file request into a serialized 0730 message. Both
 * directions use the injected GenericMapper to convert between unversioned and versioned types,
 * and use GenericEp2Serializer with the shared logger and model repository. The response side is
 * an iterator, so deserialization, mapping and error capture happen item by item as the caller
 * enumerates.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using System.Collections.Generic;
using Raldatec.EP2.Common.Types;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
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
            // Uses the unversioned container types themselves as the mapping targets for response,
            // header and detail items.
            return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);
        }

        /// <summary>
        /// Because of yield return, nothing runs until the caller starts enumerating, and that
        /// includes reading the response, so the stream must still be readable then. Each
        /// deserialized item becomes exactly one result, including items that failed to parse.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response) 
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            var deserialized = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(ReconciliationAdviceFileResponseMessage), response);

            foreach (var item in deserialized)
            {
                // The deserializer's own exception and raw XML are copied first. A null container
                // leaves Content unset and passes that exception through unchanged.
                var result = new StreamParsingResult()
                {
                    ParsingException = item.ParsingException,
                    RawXml = item.RawXml,
                };

                if (item.Container != null)
                {
                    try
                    {
                        // The choice depends on the runtime type of the versioned container: the
                        // response message maps to TRafRsp, the header to TRafHead and each
                        // reconciliation detail to TBdRecDet.
                        if (item.Container is ReconciliationAdviceFileResponseMessage)
                        {
                            result.Content = mapper.MapIncoming<TRafRsp>(item.Container);
                        }
                        else if (item.Container is Container.ReconciliationAdviceFileHeader)
                        {
                            result.Content = mapper.MapIncoming<TRafHead>(item.Container);
                        }
                        else if (item.Container is Container.BatchDataReconciliationDetail)
                        {
                            result.Content = mapper.MapIncoming<TBdRecDet>(item.Container);
                        }
                        else
                        {
                            // Any other container type becomes a semantic error on this item
                            // rather than ending the sequence.
                            throw new Ep2ErrorException(ErrorCode._102_XML_SEMANTIC_ERROR, $"Unsupported type {item.Container.GetType().FullName} during RAF mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping failure replaces any exception the deserializer recorded for
                        // this item, and later items are still produced.
                        result.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Other exceptions are wrapped as error 102 with the full exception text,
                        // so every failure reaches the caller in the same form.
                        result.ParsingException = new Ep2ErrorException(ErrorCode._102_XML_SEMANTIC_ERROR, e.ToString());
                    }
                }

                yield return result;
            }
        }

        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            // The generic serializer is handed the 0730 request message, not the unversioned
            // container.
            var mappedRequest = this.mapper.MapOutgoing<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, mappedRequest);
        }
    }
}
