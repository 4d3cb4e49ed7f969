using System;
using System.IO;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;

using MISUBM = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
    /// <summary>
    /// Implements IMiSubmSerializerClientSide for the data model 6.2.0.
    /// </summary>
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        #region private members
        
        /// <summary>
        /// Streaming serializer used for serializing <see cref="BatchDataFinancial"/> elements and <see cref="BatchDataOfflineAdvice"/> elements.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        /// <summary>
        /// Mapper used to map our model objects to the serializable netcomm model and vice versa.
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Logger for logging plain formatted xml messages to the shared database.
        /// Is injected to the model from the mpi or the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Repository containing parser and schema based validators for the model.
        /// Is injected to the model from the ig via dependency injection.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="MiSubmSerializerClientSide"/> class.
        /// </summary>
        /// <param name="modelRepository">The model repository providing the model schema.</param>
        /// <param name="logger">The logger logging ep2 xml messages persistently.</param>
        /// <param name="mapper">The mapper used to map our model objects to the serializable netcomm model and the other way around</param>
        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            // The constructor only stores the three dependencies and creates no serializer, so
            // every Write or Finish before Start throws InvalidOperationException.
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        #region IMiSubmSerializerClientSide implementation

        /// <summary>
        /// Starts the streaming serialization of the specified actual DataSubmissionFileNotification. The start
        /// is managed applying the following steps: Initializing an StreamingSerializer. The streaming serializer
        /// will directly serialize the provided DataSubmissionFileNotification item into the provide stream.
        /// </summary>
        /// <param name="dsfNtf">DataSubmissionFileNotification used to init the serialization process and to serialize directly.</param>
        /// <param name="outputStream">Stream serialized items are written to.</param>
        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Initialize the streaming serializer.
            this.serializer = new Ep2XmlStreamSerializer(this.modelRepository, this.logger);

            // Map to the serializer model.
            MISUBM.DataSubmissionFileNotificationMessage dsfNtfSerializerModel = this.mapper.MapOutgoing<DataSubmissionFileNotification, MISUBM.DataSubmissionFileNotificationMessage>(dsfNtf);

            // Expect DataSubmissionFileNotification now and serialize synchronously. Place in front of the queue.
            this.serializer.StartSerialization(dsfNtfSerializerModel, outputStream);
        }

        /// <summary>
        /// Writes the specified batch data financial asynchronously using the streaming serializer.
        /// </summary>
        /// <param name="batchDataFinancial">BatchDataFinancial to be serialized.</param>
        public void Write(BatchDataFinancial batchDataFinancial)
        {
            // The serializer field is the only marker that Start ran. A null field means no
            // DataSubmissionFileNotification header was written, and items written without that
            // header would not form a valid submission file.
            if (null == this.serializer)
            {
                // The same message appears in both Write overloads, so a caller sees one error
                // text whichever item type was written too early.
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Map to the serializer model.
            Container.BatchDataFinancial bdfinSerializerModel = this.mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataFinancial>(batchDataFinancial);

            // Serialize.
            this.serializer.WriteItem(bdfinSerializerModel);
        }

        /// <summary>
        /// Writes the specified batch data offline advice asynchronously using the streaming serializer.
        /// </summary>
        /// <param name="batchDataOfflineAdvice">BatchDataOfflineAdvice to be serialized.</param>
        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            // This is the same guard as for financial items. Offline advice items are also only
            // valid after the header written by Start.
            if (null == this.serializer)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Map to the serializer model.
            Container.BatchDataOfflineAdvice bdoffadSerializerModel = this.mapper.MapOutgoing<BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);

            // Serialize.
            this.serializer.WriteItem(bdoffadSerializerModel);
        }

        /// <summary>
        /// Finishes this instance waiting for all items being serialized. Every item in the stream making up the DSF must
        /// have been seriliazed, which is checked. DSF serialization is finished and the serializer is closed.
        /// </summary>
        public void Finish()
        {
            // Finish cannot check completeness without a serializer. Calling Finish without Start
            // is therefore an ordering error and not an empty file.
            if (null == this.serializer)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Wait until the last queued item is serialized.
            Type expected = this.serializer.WriteToNextStreamItemOrEnd();

            // Check if any element is expected for the DSF we just finished serializing.
            if (expected != null)
            {
                // A non-null type means the stream serializer still expects items that the 6.2.0
                // schema requires. Finishing here would leave an incomplete file, so the mismatch
                // is reported as an error instead of being ignored.
                throw new InvalidOperationException(
                    this.serializer.GetType().FullName + " still expects items of type " + expected.FullName +
                    " to be serilized, but DsfNtf serialization is finished. " + this.GetType().FullName + " does not correspond the ep2 model used.");
            }
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Dispose the streaming serializer.
            if (null != this.serializer)
            {
                // Dispose is skipped when Start was never called, because there is nothing to
                // release then. The output stream handed to Start is not disposed here.
                this.serializer.Dispose();
            }
        }

        #endregion
    }
}
