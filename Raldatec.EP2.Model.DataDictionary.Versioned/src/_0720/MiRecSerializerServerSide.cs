/*
 * Writes a reconciliation advice file to a stream one piece at a time instead of building it in
 * memory. StartAndWriteHeader creates the XML stream serializer and writes the mapped header
 * message. WriteReconciliation and WriteSubmission each map one item to the versioned
 * reconciliation container and append it. Finish asks the serializer whether it still expects
 * items, and Dispose releases the serializer. Calls must follow the order start, any number of
 * writes, finish, then dispose, because every other method depends on the serializer that only the
 * start call creates.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// Serializer for Reconciliation Advice Files. Can only be used from the server side.
    /// </summary>
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        /// <summary>
        /// Stays null until StartAndWriteHeader runs, and each write method and Finish test it to
        /// detect a call made before the header.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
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
            // A new serializer is built on each start call and is given the same repository and
            // logger this instance received.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);

            // The unversioned response is mapped to the 0720 message type before anything is
            // written, so a mapping failure stops the call before StartSerialization is reached.
            var mappedRafMessage = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            serializer.StartSerialization(mappedRafMessage, outputStream);
        }

        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                // Without this check, calling WriteReconciliation before the header would fail
                // with a null reference instead of this message.
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with " + nameof(StartAndWriteHeader));
            }

            // The Container-qualified target is the serialized item type, which is separate from
            // the imported BatchDataReconciliationDetail type of the parameter.
            var reconciliationMessage = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);

            serializer.WriteItem(reconciliationMessage);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with " + nameof(StartAndWriteHeader));
            }

            // A submission is mapped to the same reconciliation detail container as a
            // reconciliation, so both kinds of item reach the stream as one item type.
            var reconciliationMessage = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);

            serializer.WriteItem(reconciliationMessage);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException($"RAF serialization cannot be finished before calling {nameof(StartAndWriteHeader)}");
            }

            // The result is the container type that the serializer still expects, or null when the
            // document can be closed, and only null is accepted here.
            var nextContainerType = serializer.WriteToNextStreamItemOrEnd();
            if (nextContainerType != null)
            {
                // This is thrown when fewer items were written than the serializer's message
                // structure requires.
                throw new ArgumentOutOfRangeException(
                    $"{serializer.GetType().FullName} still expects items of type {nextContainerType.FullName} to be serilized, but RAF serialization is finished. {GetType().FullName} does not " +
                    $"correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // The null-conditional call lets Dispose run safely on an instance whose start method
            // was never called.
            serializer?.Dispose();
        }
    }
}
