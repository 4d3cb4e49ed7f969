/*
 * Streams a reconciliation advice file response in the 0700 message model to an output stream, one
 * piece at a time. StartAndWriteHeader maps the unversioned response to the 0700 header message
 * and opens an Ep2XmlStreamSerializer on the stream. WriteReconciliation and WriteSubmission then
 * map each item into the 0700 reconciliation detail container and append it, and Finish checks
 * that the message model expects no further items. The serializer field is the state these calls
 * share: only StartAndWriteHeader sets it, and WriteReconciliation, WriteSubmission and Finish
 * throw ArgumentOutOfRangeException while it is null.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Null until StartAndWriteHeader runs, and each later call to that method assigns a new
        /// instance, so the field is not readonly.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;

        public MiRecSerializerServerSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var tare = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            // The header goes out first, and items written later through WriteItem follow it in
            // the same stream.
            serializer.StartSerialization(tare, outputStream);
        }

        public void WriteReconciliation(Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }

            var stlemnt = this.mapper.MapOutgoing<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataReconciliationDetail, Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container.BatchDataReconciliationDetail>(settlement);
            this.serializer.WriteItem(stlemnt);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }

            // Financial submissions are mapped into the same 0700 reconciliation detail container
            // as reconciliations, so both kinds of input reach the stream as one item type.
            var stlemnt = this.mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
            this.serializer.WriteItem(stlemnt);
        }


        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }

            // A null result means the document could be closed. A non-null result names the item
            // type the model still requires, and it is reported as a mismatch between this class
            // and the ep2 model in use.
            Type type = this.serializer.WriteToNextStreamItemOrEnd();
            if (type != null)
            {
                string errorMsg = string.Format("{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.", this.serializer.GetType().FullName, type.FullName, this.GetType().FullName);
                throw new ArgumentOutOfRangeException(errorMsg);
            }
        }

        public void Dispose()
        {
            // Without a prior StartAndWriteHeader there is nothing to release, so Dispose then
            // does nothing.
            if (serializer != null)
                serializer.Dispose();
        }
    }
}
