/*
 * Handles the client side of the reconciliation advice file exchange using the 0510 containers.
 * Requests are mapped and serialized in the usual way, while responses are read from a stream as a
 * sequence of parsed pieces. Each piece from the streaming deserializer becomes a
 * StreamParsingResult with its raw XML and any parsing error. If the piece has a container, that
 * container is mapped to the response, header or detail model according to its runtime type.
 * Mapping errors are caught and stored on the result, so the sequence continues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    public class MiRecSerializerClientSide : IMiRecSerializerClientSide
    {
        readonly GenericMapper mapper;
        readonly IEp2ModelLogger logger;
        readonly IEp2ModelRepositorySerializer modelRepository;

        public MiRecSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
        {
            return DeserializeReconciliationAdviceFileResponse
                <ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(
                    response);
        }

        /// <summary>
        /// This is a lazily evaluated iterator: nothing is read from the stream until the caller
        /// enumerates it, and the stream has to stay open for the whole enumeration. Each type
        /// parameter picks the model type for one kind of piece.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            foreach (var parsingResult in
                GenericEp2Serializer.Deserialize(logger, modelRepository,
                    typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage), response))
            {
                // The raw XML and the parser error are copied first, so a piece that failed to
                // parse still reaches the caller with its XML but no Content.
                var result = new StreamParsingResult
                {
                    ParsingException = parsingResult.ParsingException,
                    RawXml = parsingResult.RawXml
                };

                // A piece without a container skips mapping and is yielded with only its raw XML
                // and its parser exception, if there is one.
                if (parsingResult.Container != null)
                {
                    try
                    {
                        // Types are checked in this order: response message, header, then detail.
                        // A container of any other type raises SyntaxError, which the catch below
                        // stores on the result.
                        if (parsingResult.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
                        {
                            result.Content = mapper.MapIncoming<TRafRsp>(
                                parsingResult.Container);
                        }
                        else if (parsingResult.Container is Container.ReconciliationAdviceFileHeader)
                        {
                            result.Content = mapper.MapIncoming<TRafHead>(
                                parsingResult.Container);
                        }
                        else if (parsingResult.Container is Container.BatchDataReconciliationDetail)
                        {
                            result.Content = mapper.MapIncoming<TBdRecDet>(
                                parsingResult.Container);
                        }
                        else
                        {
                            throw new Ep2ErrorException(
                                ErrorCode.SyntaxError,
                                $"Unsupported type {parsingResult.Container.GetType().FullName} during RAF mapping.");
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        // A mapping error replaces any parser exception copied earlier, so each
                        // result reports at most one exception.
                        result.ParsingException = e;
                    }
                    catch (Exception e)
                    {
                        // Any other exception is wrapped as SyntaxError with the full exception
                        // text, so ParsingException always holds an Ep2ErrorException.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.SyntaxError, e.ToString());
                    }
                }

                // The result is yielded even after a failure, so one bad piece does not stop the
                // pieces after it.
                yield return result;
            }
        }

        public SerializationResponse SerializeReconciliationAdviceFileRequest(
            ReconcilationAdviceFileRequest request)
        {
            // Same map-then-serialize path as the other serializers; no encrypted items are
            // involved on this side.
            var container = mapper.MapOutgoing<ReconcilationAdviceFileRequest,
                Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, container);
        }
    }
}
