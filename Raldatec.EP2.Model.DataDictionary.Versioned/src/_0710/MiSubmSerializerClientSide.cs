using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System;
using System.IO;
using BatchDataFinancial = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.BatchDataFinancial;
using DataSubmissionFileNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using BatchDataOfflineAdvice = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.BatchDataOfflineAdvice;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710
{
    /// <summary>
    /// VERSIONED side of serializing Merchant Initiated Submission(MiSubm) Requests sent by a client.
    /// </summary>
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        /// <summary>
        /// The current x-proto-ep2 serializer I.e. item being serialized
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        /// <summary>The VERSIONED mapper, which allows the unversioned side to set into a VERSIONED template, to keep logic versions together</summary>
        private readonly GenericMapper mapper;

        /// <summary>Model logger used for logging</summary>
        private readonly IEp2ModelLogger logger;
        
        /// <summary>Contains the complete EP2 model which is used for EP2 serialization</summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelRepository">The model repository for reading and writing to the model and for Logging</param>
        /// <param name="logger">Model logger used for logging</param>
        /// <param name="mapper">The mapper used for VERSIONED messages</param>
        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>Starts the DataSubmissionFile serialization</summary>
        /// <param name="dsfNtf">The message to start with</param>
        /// <param name="outputStream">output stream for serialization</param>
        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // A new stream serializer is created on every call, so calling Start again replaces
            // the previous one without disposing it; only the last one is released by Dispose.
            this.serializer = new Ep2XmlStreamSerializer(this.modelRepository, this.logger);
            // The unversioned notification is mapped into the 7.10 message type first, because the
            // stream serializer only knows the versioned model.
            DataSubmissionFileNotificationMessage ntf = this.mapper.MapOutgoing<DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>(dsfNtf);
            // This opens the stream element; the Write overloads and Finish rely on it having run
            // and throw InvalidOperationException otherwise.
            this.serializer.StartSerialization(ntf, outputStream);
        }

        /// <summary>Writes a BatchDataFinancial to to the output stream.</summary>
        /// <param name="batchDataFinancial">The stream item to serialize</param>
        public void Write(Unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            // A null serializer means Start has not been called yet.
            if (this.serializer == null)
            {
                throw new System.InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Each batch item is mapped to its 7.10 container type before being written, so items
            // must be written in the order the model expects after the notification.
            var bdfin = this.mapper.MapOutgoing<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>(batchDataFinancial);
            this.serializer.WriteItem(bdfin);
        }

        /// <summary>Writes a BatchDataOfflineAdvice to to the output stream.</summary>
        /// <param name="batchDataOfflineAdvice">The stream item to serialize</param>
        public void Write(Unversioned.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (this.serializer == null)
            {
                throw new System.InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            var bdoffad = this.mapper.MapOutgoing<Unversioned.Container.BatchDataOfflineAdvice, BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            this.serializer.WriteItem(bdoffad);
        }

        /// <summary>Finishes the serialization. Will raise an exception if not all required items inside a stream element have been written (e.g. lastSubmissionFlag!=true and only 1 item was written)</summary>
        public void Finish()
        {
            if (this.serializer == null)
            {
                throw new System.InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Advances past the remaining stream items; a non-null result is the item type the
            // model still requires, so the file is incomplete.
            Type expectedType = this.serializer.WriteToNextStreamItemOrEnd();
            // Finishing with required items still outstanding is treated as a mismatch between
            // this class and the model, not as a silent success.
            if (expectedType != null)
                throw new System.InvalidOperationException(this.serializer.GetType().FullName + " still expects items of type " + expectedType.FullName +
                                                           " to be serilized, but DsfNtf serialization is finished. " + this.GetType().FullName + " does not correspond the ep2 model used.");
        }
        /// <summary>
        /// Disposing before Start is allowed and does nothing, since no serializer exists yet.
        /// </summary>
        public void Dispose()
        {
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }
}
