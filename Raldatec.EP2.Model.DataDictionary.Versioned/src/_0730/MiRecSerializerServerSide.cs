/*
 * Writes a reconciliation advice file response to a stream piece by piece: the header first, then
 * any number of detail items, then the end. The instance holds state, because StartAndWriteHeader
 * creates the stream serializer that the later writes, Finish and Dispose all use. Each
 * unversioned item is mapped to its 0730 container before it is written, and any write or Finish
 * called before the header throws.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        /// <summary>
        /// Stays null until StartAndWriteHeader runs; the guards in the other methods test it to
        /// enforce the call order.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            // Each call creates a new serializer, and the header is written through it
            // immediately.
            this.serializer = new Ep2XmlStreamSerializer(this.modelRepository, logger);
            var response = this.mapper.MapOutgoing<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>(rafResponse);
            serializer.StartSerialization(response, outputStream);
        }

        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            if (this.serializer == null)
            {
                // This ArgumentOutOfRangeException reports a call-order error, not a bad argument
                // value.
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }

            var mappedSettlement = this.mapper.MapOutgoing<BatchDataReconciliationDetail, DataDictionary.Versioned._0730.Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(mappedSettlement);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (this.serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }

            // A submission is mapped to the same versioned reconciliation detail container as
            // WriteReconciliation uses, so both end up as the same kind of item in the output.
            var mappedSubmission = this.mapper.MapOutgoing<BatchDataFinancial, DataDictionary.Versioned._0730.Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(mappedSubmission);
        }

        public void Finish()
        {
            if (this.serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }
            // Null means the serializer has reached the end of its expected item sequence.
            // Otherwise the returned type is the item it still expects, which is reported as a
            // mismatch between this class and the model.
            var notFinishedSerialiizerType = this.serializer.WriteToNextStreamItemOrEnd();
            if (notFinishedSerialiizerType != null)
            {
                throw new ArgumentOutOfRangeException($"{this.serializer.GetType().FullName} still expects items of type {notFinishedSerialiizerType.FullName} to be serilized, but RAF serialization is finished. {this.GetType().FullName} does not correspond the ep2 model used.");
            }
        }
        /// <summary>
        /// Finish does not release the serializer, so Dispose is still needed afterwards. If
        /// StartAndWriteHeader never ran, there is nothing to release.
        /// </summary>
        public void Dispose()
        {
            if (this.serializer != null)
            {
                this.serializer.Dispose();
            }
        }
    }
}
