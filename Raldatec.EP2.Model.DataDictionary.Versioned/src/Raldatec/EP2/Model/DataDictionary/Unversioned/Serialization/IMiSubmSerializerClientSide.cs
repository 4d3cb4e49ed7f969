/*
 * Client side streaming writer for a data submission file. Start takes the notification and the
 * output stream, the Write overloads add financial or offline advice records, and Finish ends the
 * file.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.IO;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using System;

    public interface IMiSubmSerializerClientSide : IDisposable
    {
        void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream);

        void Write(BatchDataFinancial batchDataFinancial);

        void Write(BatchDataOfflineAdvice batchDataOfflineAdvice);

        void Finish();
    }
}
