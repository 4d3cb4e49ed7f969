/*
 * Client-side handling of reconciliation advice files. The request is mapped and serialized like
 * other messages, but the response stream is read item by item. Each item from the stream
 * deserializer becomes a StreamParsingResult holding its raw XML and any parsing error. When the
 * item has a container, that container is mapped by runtime type to the caller's response, header
 * or detail type. Mapping errors are stored in the result rather than thrown, so enumeration goes
 * on past a bad item.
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
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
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
      => DeserializeReconciliationAdviceFileResponse<ReconciliationAdviceFileResponse, ReconciliationAdviceFileHeader, BatchDataReconciliationDetail>(response);

    public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response) where TRafRsp : ReconciliationAdviceFileResponse, new() where TRafHead : ReconciliationAdviceFileHeader, new() where TBdRecDet : BatchDataReconciliationDetail, new()
    {
      // Because the method uses yield return, this call runs only when the caller starts
      // iterating, not when the method is called.
      var responseResults = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(_0610.Messages.MIREC.ReconciliationAdviceFileResponseMessage), response);
      foreach (var responseResult in responseResults)
      {
        var result = new StreamParsingResult
        {
          ParsingException = responseResult.ParsingException,
          RawXml = responseResult.RawXml
        };

        // With a null container, the result is yielded carrying only the deserializer's exception
        // and raw XML.
        if (responseResult.Container != null)
        {
          try
          {
            // The runtime type selects the target: the response message maps to TRafRsp, the
            // header to TRafHead and the detail to TBdRecDet. Any other type becomes a
            // FileContentsInvalid error for that item.
            if (responseResult.Container is _0610.Messages.MIREC.ReconciliationAdviceFileResponseMessage)
            {
              result.Content = mapper.MapIncoming<TRafRsp>(responseResult.Container);
            }
            else if (responseResult.Container is _0610.Container.ReconciliationAdviceFileHeader)
            {
              result.Content = mapper.MapIncoming<TRafHead>(responseResult.Container);
            }
            else if (responseResult.Container is _0610.Container.BatchDataReconciliationDetail)
            {
              result.Content = mapper.MapIncoming<TBdRecDet>(responseResult.Container);
            }
            else
            {
              throw new Ep2ErrorException(ErrorCode.FileContentsInvalid, $"Unsupported type {responseResult.Container.GetType().FullName} during RAF mapping.");
            }
          }
          catch (Ep2ErrorException ex)
          {
            // A mapping error replaces any parsing exception already copied from the deserializer.
            result.ParsingException = ex;
          }
          catch (Exception ex)
          {
            // Any other exception is wrapped as FileContentsInvalid, with the full exception text
            // as its message.
            result.ParsingException = new Ep2ErrorException(ErrorCode.FileContentsInvalid, ex.ToString());
          }
        }
        yield return result;
      }
    }

    public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
    {
      var messageContainer = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);

      return GenericEp2Serializer.Serialize(logger, modelRepository, messageContainer);
    }
  }
}
