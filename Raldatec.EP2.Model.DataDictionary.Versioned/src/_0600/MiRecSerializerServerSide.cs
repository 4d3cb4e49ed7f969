/*
 * Writes a RAF response to a stream incrementally on the EP2 server side for the 0600 version.
 * Callers must call StartAndWriteHeader first, which creates the stream serializer and writes the
 * mapped response message. After that, any number of WriteReconciliation and WriteSubmission calls
 * append mapped detail items. Finish then checks that the serializer expects no further items, and
 * Dispose releases the serializer. The serializer field is the only state these calls share.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    /// <summary>
    /// Serialized RAF responses for EP2 server systems.
    /// </summary>
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        /// <summary>
        /// Null until StartAndWriteHeader runs; the write methods and Finish use that to detect
        /// calls made out of order.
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
            // Each call creates a new stream serializer and replaces the field.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var versioned = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            serializer.StartSerialization(versioned, outputStream);
        }

        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }

            // Only the versioned container is handed to the stream serializer.
            var versioned = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(versioned);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }

            // A BatchDataFinancial submission is written as the same container type as a
            // reconciliation detail.
            var versioned = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(versioned);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }

            // Advances the serializer to its next expected item or to the end of the document. A
            // non-null return names an item type that is still expected, and that is reported as
            // an error.
            Type remainingType = serializer.WriteToNextStreamItemOrEnd();
            if (remainingType != null)
            {
                throw new ArgumentOutOfRangeException($"{serializer.GetType().FullName} still expects items of type {remainingType.FullName} to be serilized, but RAF serialization is finished. {this.GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // There is nothing to release if StartAndWriteHeader was never called.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }
}
