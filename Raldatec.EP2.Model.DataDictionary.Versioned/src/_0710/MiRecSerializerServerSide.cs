/*
 * Writes a reconciliation advice file response to a stream piece by piece instead of building the
 * whole document first. Calls must come in a fixed order. StartAndWriteHeader creates the stream
 * serializer and starts it with the mapped response message. After that, any number of
 * WriteReconciliation and WriteSubmission calls each map one item and write it. Finish then checks
 * that the serializer expects no further items, and Dispose releases the serializer.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    public  class MiRecSerializerServerSide:IMiRecSerializerServerSide, IDisposable
    {
        /// <summary>
        /// Stays null until StartAndWriteHeader runs; the other methods check it to enforce the
        /// call order.
        /// </summary>
        Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            // Each call creates a new serializer on the given output stream and stores it in the
            // field.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var message = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            serializer.StartSerialization(message, outputStream);
        }

        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }

            var messageItem = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(messageItem);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }

            // A submission is mapped to the same container type as a reconciliation detail, so
            // both kinds of item are written as BatchDataReconciliationDetail elements.
            var messageItem = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(messageItem);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }

            // Advances the serializer and returns the type of the next item it still expects, or
            // null once the end is reached. A non-null type means the items written do not
            // complete the model, and the method throws.
            var nextItem = serializer.WriteToNextStreamItemOrEnd();

            if (nextItem != null)
            {
                throw new ArgumentOutOfRangeException($"{serializer.GetType().FullName} still expects items of type {nextItem.FullName} to be serilized, but RAF serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // Does nothing when StartAndWriteHeader was never called.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }
}
