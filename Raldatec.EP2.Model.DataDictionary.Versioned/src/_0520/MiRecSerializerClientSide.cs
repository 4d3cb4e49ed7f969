/*
 * Reads a streamed reconciliation advice file response on the client side. GenericEp2Serializer
 * splits the stream into parsed 0520 items. Each item is mapped by its runtime type to the
 * caller's response, header or reconciliation detail type and returned as a StreamParsingResult.
 * Mapping failures are stored on the result instead of being thrown, so one bad item does not end
 * the sequence. In the other direction, a reconciliation advice file request is mapped to its 0520
 * message and serialized in one call.
 */
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using MsgRaf = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC.ReconciliationAdviceFileRequestMessage;
using MsgRafRsp = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC.ReconciliationAdviceFileResponseMessage;
using RafHead = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.ReconciliationAdviceFileHeader;
using BdRecDet = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.BatchDataReconciliationDetail;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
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


        /// <summary>
        /// Uses the unversioned response, header and detail classes as the three target types.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
        {
            return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);
        }


        /// <summary>
        /// This is an iterator, so nothing runs, including the call to
        /// GenericEp2Serializer.Deserialize, until the caller starts enumerating; the stream must
        /// still be open then. Each target type must derive from its unversioned base and have a
        /// parameterless constructor.
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            foreach (Ep2StreamParsingResult itemContainerFromXml in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(MsgRafRsp), response))
            {
                // The item's parse error and raw XML are copied first, so an item that failed to
                // parse still reaches the caller, with Content left unset.
                var result = new StreamParsingResult
                {
                    ParsingException = itemContainerFromXml.ParsingException,
                    RawXml = itemContainerFromXml.RawXml
                };

                // A null container means parsing produced no object, and the result is yielded
                // without any mapping.
                if (itemContainerFromXml.Container != null)
                {
                    // A mapping error overwrites any parse exception copied above. Only mapping
                    // errors are caught here; exceptions raised while enumerating the stream
                    // itself are outside this try.
                    try
                    {
                        // Dispatch is on the runtime 0520 type: the top-level response message,
                        // the file header and each detail record each map to their own target
                        // type.
                        if (itemContainerFromXml.Container is MsgRafRsp)
                        {
                            result.Content = mapper.MapIncoming<TRafRsp>(itemContainerFromXml.Container);
                        }
                        else if (itemContainerFromXml.Container is RafHead)
                        {
                            result.Content = mapper.MapIncoming<TRafHead>(itemContainerFromXml.Container);
                        }
                        else if (itemContainerFromXml.Container is BdRecDet)
                        {
                            result.Content = mapper.MapIncoming<TBdRecDet>(itemContainerFromXml.Container);
                        }
                        else
                        {
                            // Any other container type becomes an E102 on the result through the
                            // catch below, not an exception thrown to the caller.
                            throw new Ep2ErrorException(ErrorCode.E102_VIOLATES_STRUCTURE, string.Format("Unsupported type {0} during RAF mapping.", itemContainerFromXml.Container.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException e)
                    {
                        result.ParsingException = e;
                    }
                    catch (System.Exception e)
                    {
                        // Other exceptions are wrapped as E102 with the full exception text, so
                        // every failure stored on a result is an Ep2ErrorException.
                        result.ParsingException = new Ep2ErrorException(ErrorCode.E102_VIOLATES_STRUCTURE, e.ToString());
                    }
                }
                yield return result;
            }
        }



        #region Serialize

        /// <summary>
        /// Maps first because the serializer works on the 0520 message class.
        /// </summary>
        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            MsgRaf rafReq = mapper.MapOutgoing<ReconcilationAdviceFileRequest, MsgRaf>(request);
            return GenericEp2Serializer.Serialize(logger, modelRepository, rafReq);
        }

        #endregion
    }
}
