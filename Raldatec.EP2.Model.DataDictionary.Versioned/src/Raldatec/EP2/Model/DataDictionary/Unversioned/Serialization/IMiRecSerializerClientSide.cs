/*
 * Client side of the MIREC exchange: the request is written into a SerializationResponse, and the
 * response stream is read back as a sequence of StreamParsingResult items rather than one object.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.IO;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using System.Collections.Generic;

    public interface IMiRecSerializerClientSide
    {
        SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request);

        IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response);

        /// <summary>
        /// The type parameters choose the concrete response, file header and reconciliation detail
        /// types to build, and each needs a public parameterless constructor.
        /// </summary>
        IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
            where TRafRsp : ReconciliationAdviceFileResponse, new()
            where TRafHead : ReconciliationAdviceFileHeader, new()
            where TBdRecDet : BatchDataReconciliationDetail, new();
    }
}
