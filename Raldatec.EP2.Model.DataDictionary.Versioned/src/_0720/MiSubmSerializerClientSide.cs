/*
 * Streams a data submission file on the client side. Start creates the XML stream serializer and
 * writes the mapped notification as the opening message. The two Write overloads map financial
 * batches and offline advices to their versioned containers and append them. Finish confirms that
 * the serializer expects no more items, and Dispose releases the serializer. The serializer field
 * is the only state the methods share, so Start must come before any Write or Finish call. Unlike
 * the reconciliation writer, these guards throw InvalidOperationException.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM;
using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720
{
    /// <summary>
    /// Serializer for Data Submissions. Versioned for the 0720 version for of the protocol and can only be used from the client side.
    /// </summary>
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        /// <summary>
        /// Stays null until Start runs, and Write and Finish test it to reject calls made out of
        /// order.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        
        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Each Start call builds a new serializer on the injected repository and logger.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            
            // The notification is mapped before serialization begins, so an error in the mapper
            // stops the call before anything is written to the stream.
            var mappedMessage = mapper.MapOutgoing<DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>(dsfNtf);
            serializer.StartSerialization(mappedMessage, outputStream);
        }

        public void Write(BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with " + nameof(Start));
            }

            // The property pattern matches only a non-null batch whose IsDeferred is true, so a
            // null batch takes the non-deferred branch and goes to the mapper unchanged.
            if (batchDataFinancial is {IsDeferred: true})
            {
                // A deferred batch is written as the deferred financial container, while the
                // caller uses the same BatchDataFinancial type for both kinds.
                var mappedBatchDeferedFinancial = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataDeferredFinancial>(batchDataFinancial);
                serializer.WriteItem(mappedBatchDeferedFinancial);
            }
            else
            {
                // A batch with IsDeferred set to false is written as the ordinary financial
                // container.
                var mappedBatchFinancial = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataFinancial>(batchDataFinancial);
                serializer.WriteItem(mappedBatchFinancial);
            }
        }

        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with " + nameof(Start));
            }

            // Offline advices have a single container type, so no branching is needed here.
            var mappedOutgoing = mapper.MapOutgoing<BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            
            serializer.WriteItem(mappedOutgoing);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling " + nameof(Start));
            }

            // A null result means the serializer can end the document, and any other result names
            // the container type that is still missing.
            var nextContainerType = serializer.WriteToNextStreamItemOrEnd();
            if (nextContainerType != null)
            {
                throw new InvalidOperationException(serializer.GetType().FullName + " still expects items of type " + nextContainerType.FullName +
                                                    " to be serilized, but DsfNtf serialization is finished. " + GetType().FullName + " does not " +
                                                    "correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // This is safe to call when Start never ran, because the serializer is then null.
            serializer?.Dispose();
        }
    }
}
