/*
 * Streams a data submission file notification to an output stream in the 0610 layout. Start maps
 * the unversioned notification to the 0610 message and opens a streaming XML serializer on the
 * stream. Each Write call maps one financial or offline-advice batch to its 0610 container and
 * appends it. Finish asks the serializer to move to the end and fails if it still expects items.
 * The serializer field is the only state these calls share, so Start must come first; Write and
 * Finish throw while it is null, and Dispose releases it.
 */
#region Using Directives

using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using VersionedMiSubmMsg = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM;
using VersionedMiSubmCont = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        #region Fields

        /// <summary>
        /// Stays null until Start assigns it, so a null value here means Start has not run.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the dependencies, so an instance cannot write anything until Start is
        /// called.
        /// </summary>
        public MiSubmSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #endregion

        #region Properties

        private readonly GenericMapper mapper;

        private readonly IEp2ModelLogger logger;

        private readonly IEp2ModelRepositorySerializer modelRepository;

        #endregion

        #region IMiSubmSerializer Members

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // The serializer is built here, so each Start call opens a new one with the stored
            // repository and logger.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            // The notification is mapped before serialization begins, so the stream is opened with
            // the 0610 message and not the unversioned type.
            var versionedDsfNtf = mapper.MapOutgoing<DataSubmissionFileNotification, VersionedMiSubmMsg.DataSubmissionFileNotificationMessage>(dsfNtf);

            serializer.StartSerialization(versionedDsfNtf, outputStream);
        }

        public void Write(BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Each batch is mapped to its 0610 container one at a time, so a submission is written
            // item by item.
            var versionedBatchDataFin = mapper.MapOutgoing<BatchDataFinancial, VersionedMiSubmCont.BatchDataFinancial>(batchDataFinancial);

            serializer.WriteItem(versionedBatchDataFin);
        }

        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            var versionedBatchDataOffAdv = mapper.MapOutgoing<BatchDataOfflineAdvice, VersionedMiSubmCont.BatchDataOfflineAdvice>(batchDataOfflineAdvice);

            serializer.WriteItem(versionedBatchDataOffAdv);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Returns the type the serializer still expects next, or null when the stream can be
            // closed.
            var expectedType = serializer.WriteToNextStreamItemOrEnd();

            // A non-null type means the 0610 message still requires items that were never written,
            // so the submission is reported as incomplete.
            if (expectedType != null)
            {
                throw new InvalidOperationException($"{serializer.GetType().FullName} still expects items of type {expectedType.FullName} to be serilized, but DsfNtf serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // Guards the case where the object is disposed without Start ever having been called.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }

        #endregion
    }
}
