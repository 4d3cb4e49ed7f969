/*
 * Writes a data submission file to a stream in three steps. Start maps the unversioned
 * notification to its 0630 message and opens a new Ep2XmlStreamSerializer on the output stream.
 * Each Write maps one batch item to its 0630 container and appends it. Finish asks the serializer
 * whether any item type is still expected and throws if one is. The serializer field is the only
 * state that changes, and Write and Finish depend on Start having set it; Dispose releases it.
 */
using System;
using System.IO;

using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using IUnversionedISubmSerializerClientSide=Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization.IMiSubmSerializerClientSide;
using DataSubmissionFileNotification_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
using DataSubmissionFileNotificationMsg=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using BatchDataFinancial_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;
using BatchDataFinancial=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container.BatchDataFinancial;
using BatchDataOfflineAdvice_0630=Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataOfflineAdvice;
using BatchDataOfflineAdvice=Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container.BatchDataOfflineAdvice;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
    /// <summary>
    /// See <see cref="IUnversionedISubmSerializerClientSide"/> for usage instructions
    /// </summary>
    public class MiSubmSerializerClientSide : IUnversionedISubmSerializerClientSide, IDisposable
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        /// <summary>
        /// Null until Start runs; Write and Finish test this field to tell whether Start has been
        /// called, which is why it is not readonly.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;

        /// <summary>
        /// May not be thread-safe for different versions of the serializer.
        /// </summary>
        /// <param name="modelRepository"></param>
        /// <param name="logger"></param>
        /// <param name="mapper"></param>
        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(DataSubmissionFileNotification_0630 dsfNtf, Stream outputStream)
        {
            // Created here rather than in the constructor, so the serializer exists only once a
            // notification and an output stream are known.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);

            // The notification is converted to the 0630 message type before anything is written;
            // StartSerialization receives it together with the stream.
            var msg = mapper.MapOutgoing<DataSubmissionFileNotification_0630, DataSubmissionFileNotificationMsg>(dsfNtf);
            serializer.StartSerialization(msg, outputStream);
        }

        public void Write(BatchDataFinancial_0630 batchDataFinancial)
        {
            // Guards against writing a batch before Start has created the serializer.
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with " + nameof(Start));
            }

            // Each financial batch is converted to its 0630 container type before it is appended
            // to the open stream.
            var ser = mapper.MapOutgoing<BatchDataFinancial_0630, BatchDataFinancial>(batchDataFinancial);
            serializer.WriteItem(ser);
        }

        public void Write(BatchDataOfflineAdvice_0630 batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with " + nameof(Start));
            }

            // Offline advice batches take the same path as financial ones, with their own 0630
            // container type.
            var ser = mapper.MapOutgoing<BatchDataOfflineAdvice_0630, BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            serializer.WriteItem(ser);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling " + nameof(Start));
            }

            // A null return means the serializer expects nothing more; any other value is the type
            // of an item it still waits for.
            var leftoverExpectedType = serializer.WriteToNextStreamItemOrEnd();
            if (leftoverExpectedType != null)
            {
                // The message names the serializer, the missing item type and this class, so a
                // mismatch between this 0630 class and the loaded model can be traced.
                throw new InvalidOperationException(
                    serializer.GetType().FullName + " still expects items of type " + leftoverExpectedType.FullName + " to be serilized, " +
                    "but DsfNtf serialization is finished. " +
                    GetType().FullName + " does not correspond the ep2 model used."
                );
            }
        }

        public void Dispose()
        {
            // The null-conditional makes Dispose do nothing when Start was never called.
            serializer?.Dispose();
        }
    }
}
