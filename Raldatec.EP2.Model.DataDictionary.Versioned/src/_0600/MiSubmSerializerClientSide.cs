/*
 * Writes an outgoing submission as a stream. Start maps the unversioned notification to its 0600
 * message and opens a streaming XML serializer on the output stream. Each Write maps one batch
 * container to its 0600 counterpart and appends it. Finish then checks that the serializer expects
 * no further items. Calls must run Start, then any number of Writes, then Finish. The serializer
 * field is the only mutable state these calls share, and Dispose releases it.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        /// <summary>
        /// Not readonly because Start creates it. It stays null until Start runs, which is how
        /// Write and Finish detect that they were called too early.
        /// </summary>
        private Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.Ep2XmlStreamSerializer serializer;
        private readonly Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Built here rather than in the constructor, so each Start begins a new serialization
            // on the given stream.
            serializer = new Raldatec.EP2.Model.DataDictionary.Versioned.Serialization.Ep2XmlStreamSerializer(modelRepository, logger);
            // The notification is mapped to the 0600 message before any XML is written. The
            // serializer then opens the document from this versioned message.
            var outgoingMessage = this.mapper.MapOutgoing<DataSubmissionFileNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM.DataSubmissionFileNotificationMessage>(dsfNtf);
            this.serializer.StartSerialization(outgoingMessage, outputStream);
        }

        public void Write(BatchDataFinancial batchDataFinancial)
        {
            // Guards against writing batches before Start has opened the document.
            if (this.serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Maps the financial batch to the 0600 container type that the serializer writes into
            // the open message.
            var outgoingContainer = this.mapper.MapOutgoing<BatchDataFinancial, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.BatchDataFinancial>(batchDataFinancial);
            this.serializer.WriteItem(outgoingContainer);
        }

        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (this.serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Same as the financial overload, but for offline advice containers.
            var outgoingContainer = this.mapper.MapOutgoing<BatchDataOfflineAdvice, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            this.serializer.WriteItem(outgoingContainer);
        }

        public void Finish()
        {
            if (this.serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Returns null when the message can be closed. Otherwise it returns the Type of items
            // the serializer still expects, meaning the written items do not satisfy the message
            // structure.
            var notWritten = this.serializer.WriteToNextStreamItemOrEnd();
            if (notWritten != null)
            {
                throw new InvalidOperationException(
                    $"{this.serializer.GetType().FullName} still expects items of type {notWritten.FullName} to be serilized, but DsfNtf serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        public void Dispose()
        {
            // The null-conditional makes Dispose a no-op when Start was never called.
            this.serializer?.Dispose();
        }
    }
}
