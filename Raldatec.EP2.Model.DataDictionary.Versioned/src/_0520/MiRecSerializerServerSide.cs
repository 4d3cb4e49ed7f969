/*
 * Writes a reconciliation advice file response as a stream on the server side. The call order is
 * fixed: StartAndWriteHeader creates the stream serializer and writes the mapped 0520 response
 * message. Then come any number of WriteReconciliation or WriteSubmission calls, then Finish, and
 * lastly Dispose. The serializer field is the state shared by these calls, and every later call
 * throws ArgumentOutOfRangeException if the header was never written.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using MsgRaf = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest;
using MsgRafRsp = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC.ReconciliationAdviceFileResponseMessage;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Stays null until StartAndWriteHeader runs, and each call to StartAndWriteHeader assigns
        /// a new instance.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            MsgRafRsp response = mapper.MapOutgoing<ReconciliationAdviceFileResponse, MsgRafRsp>(rafResponse);
            serializer.StartSerialization(response, outputStream);
        }

        public void WriteReconciliation(BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }
            // The record is mapped to the 0520 reconciliation detail container before it is
            // written.
            var rafRec = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(rafRec);
        }

        public void WriteSubmission(BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }
            // Submissions are mapped into the same 0520 reconciliation detail container as
            // reconciliations, so both are written as the same item type.
            var rafBdfin = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(rafBdfin);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }

            // --------------------- WRITE END OF STREAM OBJECT ---------------------
            Type expectedType = serializer.WriteToNextStreamItemOrEnd();
            // WriteToNextStreamItemOrEnd returns the item type the stream model still requires, or
            // null once the stream can end. A non-null type means the output would be incomplete,
            // so Finish throws instead of returning.
            if (expectedType != null)
            {
                throw new ArgumentOutOfRangeException(string.Format("{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.",
                    serializer.GetType().FullName, expectedType.FullName, GetType().FullName));

            }
        }
        #region IDisposable Support


        /// <summary>
        /// Disposes the stream serializer only if StartAndWriteHeader has run; otherwise Dispose
        /// does nothing.
        /// </summary>
        public void Dispose()
        {
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
        #endregion
    }
}
