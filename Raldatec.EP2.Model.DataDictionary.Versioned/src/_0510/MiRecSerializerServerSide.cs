namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510
{
    using System;
    using System.IO;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MIREC;
    using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

    /// <summary>
    /// EP2 terminal endpoint for v5.10
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        /// <summary>
        /// Created per file in StartAndWriteHeader and left null until then; the write and finish
        /// methods use null to detect a missing start.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        /// <summary>
        /// MiRecSerializer constructor
        /// </summary>
        /// <param name="modelRepository">a repository for all security, schema, domain and registration info for this EP2 version</param>
        /// <param name="logger">a logger</param>
        /// <param name="mapper">a bi-directional mapper to/from domain entities</param>
        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Starts the serialization of a mi.REC. Locks transmission of further system elements, 
        /// since a mi.REC file is a list of containers which must all be of the same type, namely mi.REC RAF.<br />
        /// The response of the exchange is an EP2 message envelope containing a mi.REC Reconciliation Advice File response, followed by an unlimited number of RAF containers.<br/>
        /// The files transmitted, as zip, will be ~ 7-18 kB on average (as zip), containing up to 300 multipurpose items<br />
        /// <br />
        /// Book 4 Page 24 Section 2.5.2
        /// </summary>
        /// <param name="rafResponse">The header of the mi.REC file. Will be send with other mi.REC RecordFileContainers</param>
        /// <param name="outputStream">The stream where the serializer writes to</param>
        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            // Each call replaces any previous serializer without disposing it, so one instance
            // should stream one RAF at a time.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var rafResponseMessage = mapper.MapOutgoing<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>(rafResponse);

            // The header must be written first; later items are only accepted by the same
            // serializer after this call.
            serializer.StartSerialization(rafResponseMessage, outputStream);
        }

        /// <summary>
        /// Book 4 Page 24 Section 2.5.2
        /// </summary>
        /// <param name="settlement"></param>
        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            // Guards against writing before a header exists, which would otherwise fail with a
            // null reference.
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }

            // Both versioned containers are the 5.10 reconciliation detail, so settlements and
            // submissions share one item type in the RAF stream.
            var dataReconDetail = mapper.MapOutgoing<Unversioned.Container.BatchDataReconciliationDetail, _0510.Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(dataReconDetail);
        }

        /// <summary>
        /// Book 4 Page 24 Section 2.5.2
        /// </summary>
        /// <param name="submission"></param>
        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }

            // A financial submission is mapped into the same reconciliation detail container as a
            // settlement, keeping the file homogeneous.
            var dataReconDetail = mapper.MapOutgoing<BatchDataFinancial, _0510.Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(dataReconDetail);
        }

        /// <summary>
        /// Completes the serialization of a mi.REC RAF. Book 4 Page 24 Section 2.5.2
        /// </summary>
        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }

            // Returns null when the stream has been closed cleanly; a non-null type means the
            // model still expects further items of that container type.
            var containerTypeTransmitted = serializer.WriteToNextStreamItemOrEnd();

            // A leftover expected type means the model and this endpoint disagree, so the output
            // is treated as incomplete rather than silently accepted.
            if (containerTypeTransmitted != null)
            {
                throw new ArgumentOutOfRangeException(string.Format("{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.", 
                    serializer.GetType().FullName,
                    containerTypeTransmitted.FullName,
                    this.GetType().FullName
                    ));
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // Dispose is safe to call even if no RAF was ever started.
            if (this.serializer != null)
            {
                this.serializer.Dispose();
            }
        }
    }
}
