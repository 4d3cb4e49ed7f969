using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

using BdFinContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;
using ERrorType = Raldatec.EP2.Common.Types.ErrorCode;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to serialize or deserialize messages in interface MIREC (message type X'0120' and X'0130')
    /// that is used between core processor and payment agent host in case of advice
    /// as well as advice responses.
    /// This class is used by PA host.
    /// </summary>
    public class MiRecSerializerClientSide : IMiRecSerializerClientSide
    {
        /// <summary>
        /// Creates a generic ep2 serializer for MIREC interface on the client side (i.e. POS side).
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository</param>
        /// <param name="logger">Logger that will be used during model changes.</param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public MiRecSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// <see cref="IMiRecSerializerClientSide.DeserializeReconciliationAdviceFileResponse(Stream)"/>
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
        {
            return DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);
        }

        /// <summary>
        /// <see cref="IMiRecSerializerClientSide.DeserializeReconciliationAdviceFileResponse{TRafRsp,TRafHead,TBdRecDet}(Stream)"/>
        /// </summary>
        public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new()
        {
            // The response stream is read as a sequence of items, one for the message itself and
            // one for each header or detail container in the file.
            var items = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage), response);
            foreach (var item in items)
            {
                // Any parsing error from the stream item is carried over, so a failed item still
                // appears in the results in its place instead of ending the sequence.
                var unversionedResult = new StreamParsingResult { ParsingException = item.ParsingException, RawXml = item.RawXml};

                // A null container means the item could not be parsed; it is returned with its
                // parsing error and no content.
                if (item.Container != null)
                {
                    try
                    {
                        if (item.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
                        {
                            // Each container kind is mapped to its own requested unversioned type;
                            // the generic parameters let callers get derived result types.
                            unversionedResult.Content = mapper.MapIncoming<TRafRsp>(item.Container);
                        }
                        else if (item.Container is Container.ReconciliationAdviceFileHeader)
                        {
                            unversionedResult.Content = mapper.MapIncoming<TRafHead>(item.Container);
                        }
                        else if (item.Container is Container.BatchDataReconciliationDetail)
                        {
                            unversionedResult.Content = mapper.MapIncoming<TBdRecDet>(item.Container);
                        }
                        else
                        {
                            // Container types other than the three above are reported as an
                            // invalid message type for that item only.
                            throw new Ep2ErrorException(ErrorCode.InvalidMessageType,string.Format("Unsupported type {0} during RAF mapping.", item.GetType().FullName));
                        }
                    }
                    catch (Ep2ErrorException ex)
                    {
                        // Mapping errors are stored on the item rather than thrown, so later items
                        // in the stream can still be read.
                        unversionedResult.ParsingException = ex;
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are wrapped as ep2 errors, so callers only ever see
                        // Ep2ErrorException in ParsingException.
                        unversionedResult.ParsingException = new Ep2ErrorException(ErrorCode.InvalidMessageType, ex.ToString());
                    }
                }
                // Results are produced lazily through yield, so the stream is only read while the
                // caller goes through the sequence and must stay open until then.
                yield return unversionedResult;
            }
        }

        /// <summary>
        /// <see cref="IMiRecSerializerClientSide.SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest)"/>
        /// </summary>
        public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
        {
            var xsdMessage = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
            return GenericEp2Serializer.Serialize<Messages.MIREC.ReconciliationAdviceFileRequestMessage>(logger, modelRepository, xsdMessage);
        }

        /// <summary>
        /// A mapper that is able to convert between ep2 xsd messages and unversioned ep2 message implementations).
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger instance to be used to get notified about fields that are missing in current ep2 model.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// The EP2 model repository this instance is using.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;
    }
}
