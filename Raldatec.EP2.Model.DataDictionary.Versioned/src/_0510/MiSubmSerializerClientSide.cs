namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    using System;
    using System.IO;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MISUBM;
    using DataSubmissionFileNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM.DataSubmissionFileNotification;

    /// <summary>
    /// EP2 terminal endpoint for v5.10<br />
    /// Note that mi.SUBM does not have a ServerSide serializer, since all responses are/must be synchronous.
    /// </summary>
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        /// <summary>
        /// Null until Start is called; Write and Finish rely on that to reject out-of-order calls.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// MiSubmSerializer constructor
        /// </summary>
        /// <param name="modelRepository">a repository for all security, schema, domain and registration info for this EP2 version</param>
        /// <param name="logger">a logger</param>
        /// <param name="mapper">a bi-directional mapper to/from domain entities</param>
        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Starts the serialization of a mi.SUBM. Locks transmission of further system elements, 
        /// since a mi.SUBM file is a list of containers which must all be of the same type (mi.SUBM BDFIN and BDOFFAD).<br />
        /// The response of the exchange is an EP2 message envelope containing a mi.SUBM Data Submission File Notification (DSF-NTF),
        /// immediately followed (synchronously) by a Data Submission File Acknowledgement (DSF-ACK, only in mi.SUBM v5.7 and later)
        /// followed by an unlimited number of BDFIN or BDOFFAD containers.<br/>
        /// The files transmitted, as zip, will be ~ 7-18 kB on average (as zip), containing up to 300 multipurpose items<br />
        /// <br />
        /// Book 5 Page 16 Section 2.3.2
        /// </summary>
        /// <param name="dsfNtf">The header of the mi.SUBM file. Will be sent with other mi.SUBM RecordFileContainers (BDFIN, BDOFFAD ...)</param>
        /// <param name="outputStream">The stream where the serializer writes to</param>
        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // A new serializer per file; calling Start again drops the previous one without
            // disposing it.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var dsfNtfMessage = mapper.MapOutgoing<DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>(dsfNtf);

            // The DSF-NTF header must go out before any BDFIN or BDOFFAD item on the same stream.
            serializer.StartSerialization(dsfNtfMessage, outputStream);
        }

        /// <summary>
        /// Book 5 Page 16 Section 2.3.2
        /// </summary>
        /// <param name="batchDataFinancial"></param>
        public void Write(BatchDataFinancial batchDataFinancial)
        {
            // Writing an item before Start is an ordering error, reported as
            // InvalidOperationException.
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            // Financial batches map to the 5.10 BDFIN container; offline advices use their own
            // overload below.
            var bdf = this.mapper.MapOutgoing<BatchDataFinancial, _0510.Container.BatchDataFinancial>(batchDataFinancial);
            this.serializer.WriteItem(bdf);
        }

        /// <summary>
        /// Book 5 Page 16 Section 2.3.2
        /// </summary>
        /// <param name="batchDataOfflineAdvice"></param>
        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            // Same ordering rule as for financial batches.
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            var bdoffad = this.mapper.MapOutgoing<BatchDataOfflineAdvice, _0510.Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            this.serializer.WriteItem(bdoffad);
        }

        /// <summary>
        /// Completes the serialization of a mi.SUBM DSF
        /// </summary>
        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Null means the stream ended cleanly; otherwise the returned type is what the model
            // still expected to receive.
            var containerTypeTransmitted = serializer.WriteToNextStreamItemOrEnd();

            // An outstanding expected type signals a mismatch between this endpoint and the model,
            // so finishing is refused.
            if (containerTypeTransmitted != null)
            {
                throw new InvalidOperationException(serializer.GetType().FullName + " still expects items of type " + containerTypeTransmitted.FullName + " to be serilized, but DsfNtf serialization is finished. " + this.GetType().FullName + " does not correspond the ep2 model used.");
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Dispose does nothing if Start was never called.
            if (this.serializer != null)
            {
                this.serializer.Dispose();
            }
        }
    }
}
