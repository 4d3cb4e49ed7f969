/*
 * Server side writer for a reconciliation advice file response. StartAndWriteHeader starts the
 * batch on the given output stream, the two Write methods add reconciliation and submission
 * records, and Finish ends the batch. Implementations are IDisposable.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using System.IO;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    public interface IMiRecSerializerServerSide : IDisposable
    {
        /// <summary>
        /// start batch
        /// </summary>
        void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream);

        void WriteReconciliation(BatchDataReconciliationDetail settlement);

        void WriteSubmission(BatchDataFinancial submission);

        /// <summary>
        /// End batch
        /// </summary>
        void Finish();
    }
}
