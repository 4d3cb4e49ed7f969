/*
 * Reads a reconciliation advice file response from a stream on the client side, turning each
 * parsed piece into an unversioned result. GenericEp2Serializer produces one result per item of
 * the 0620 response. Each item is the response message itself, a file header or a batch
 * reconciliation detail, and is mapped to the type the caller chose for it. Errors are returned
 * inside the results instead of being thrown, so one bad item does not stop the items after it.
 * Requests go the other way, being mapped and then serialized in a single call.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
  public class MiRecSerializerClientSide : IMiRecSerializerClientSide
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    public MiRecSerializerClientSide(
      IEp2ModelRepositorySerializer modelRepository,
      IEp2ModelLogger logger,
      GenericMapper mapper)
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
    /// Because this is an iterator, nothing runs until the sequence is enumerated, and the stream
    /// is handed to the deserializer only at that point. The stream must therefore stay open and
    /// readable until enumeration ends.
    /// </summary>
    public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
      where TRafRsp : ReconciliationAdviceFileResponse, new()
      where TRafHead : ReconciliationAdviceFileHeader, new()
      where TBdRecDet : BatchDataReconciliationDetail, new()
    {
      foreach (Ep2StreamParsingResult ep2Result in GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage), response))
      {
        // The parse error and raw XML are copied first, so an item without a container still comes
        // back with its failure and its source text.
        StreamParsingResult unversionedResult = new StreamParsingResult {ParsingException = ep2Result.ParsingException, RawXml = ep2Result.RawXml};

        if (ep2Result.Container != null)
        {
          try
          {
            // The container types are tested in order, and any other type becomes a format error
            // through the throw below.
            if (ep2Result.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
            {
              unversionedResult.Content = mapper.MapIncoming<TRafRsp>(ep2Result.Container);
            }
            else if (ep2Result.Container is Container.ReconciliationAdviceFileHeader)
            {
              unversionedResult.Content = mapper.MapIncoming<TRafHead>(ep2Result.Container);
            }
            else if (ep2Result.Container is Container.BatchDataReconciliationDetail)
            {
              unversionedResult.Content = mapper.MapIncoming<TBdRecDet>(ep2Result.Container);
            }
            else
            {
              throw new Ep2ErrorException(ErrorCode.EP2_ERRCODE_FORMAT_ERROR, $"Unsupported type {ep2Result.Container.GetType().FullName} during RAF mapping.");
            }
          }
          catch (Ep2ErrorException ep2Error)
          {
            unversionedResult.ParsingException = ep2Error;
          }
          catch (Exception e)
          {
            unversionedResult.ParsingException = new Ep2ErrorException(ErrorCode.EP2_ERRCODE_FORMAT_ERROR, e.ToString());
          }
        }

        // Each parsed item yields exactly one result, whether it was mapped, failed to map, or had
        // no container.
        yield return unversionedResult;
      }
    }

    public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
    {
      Messages.MIREC.ReconciliationAdviceFileRequestMessage ep2Version = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);
      return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Version);
    }
  }
}
