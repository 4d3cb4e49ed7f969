/*
 * Reads a reconciliation advice file response from a stream one item at a time, and maps outgoing
 * file requests for serialization. The generic serializer yields one parsing result per element it
 * reads. Each result is wrapped in a StreamParsingResult and, when it holds a container, mapped to
 * the caller's response, header or detail type according to the container's runtime type. Mapping
 * errors are stored on the result instead of being thrown, so one bad item does not stop the rest
 * of the file.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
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
            return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);
        }

        /// <summary>
        /// This is an iterator, so nothing is read until the caller enumerates it, and the stream
        /// must stay open until enumeration ends. The three type parameters let callers receive
        /// subclasses of the neutral response, header and detail types.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            foreach (var ep2StreamParsingResult in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage), response))
            {
                // The parser's exception and raw XML are copied first, so an item that failed to
                // parse is still yielded with its error and text but without Content.
                var parsingResult = new StreamParsingResult { ParsingException = ep2StreamParsingResult.ParsingException, RawXml = ep2StreamParsingResult.RawXml };

                if (ep2StreamParsingResult.Container != null)
                {
                    try
                    {
                        // The runtime type of the container picks the mapping target. A container
                        // of any other type reaches the throw below and becomes this item's error.
                        if (ep2StreamParsingResult.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
                        {
                            parsingResult.Content = mapper.MapIncoming<TRafRsp>(ep2StreamParsingResult.Container);
                        }
                        else if (ep2StreamParsingResult.Container is Container.ReconciliationAdviceFileHeader)
                        {
                            parsingResult.Content = mapper.MapIncoming<TRafHead>(ep2StreamParsingResult.Container);
                        }
                        else if (ep2StreamParsingResult.Container is Container.BatchDataReconciliationDetail)
                        {
                            parsingResult.Content = mapper.MapIncoming<TBdRecDet>(ep2StreamParsingResult.Container);
                        }
                        else
                        {
                            throw new Ep2ErrorException(ErrorCode.InvalidEp2MessageType, $"Unsupported type {ep2StreamParsingResult.Container.GetType().FullName} during RAF mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping error replaces any exception the parser had already set for
                        // this item.
                        parsingResult.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Any other exception is wrapped with InvalidEp2MessageType and the full
                        // exception text, so every error on a result is an Ep2ErrorException.
                        parsingResult.ParsingException = new Ep2ErrorException(ErrorCode.InvalidEp2MessageType, e.ToString());
                    }
                }

                yield return parsingResult;
            }
        }

        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            var message = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, message);
        }
    }
}
