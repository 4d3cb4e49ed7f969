/*
 * Writes a reconciliation advice file response to a stream one piece at a time instead of building
 * it in memory. StartAndWriteHeader maps the unversioned response to the 0501 message type and
 * opens an Ep2XmlStreamSerializer on the output stream. WriteReconciliation and WriteSubmission
 * then map each record to the versioned reconciliation detail container and append it, and Finish
 * asks the serializer whether the model still expects items. The serializer field is the only
 * mutable state, so the call order is StartAndWriteHeader, any number of writes, Finish, then
 * Dispose.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;
        /// <summary>
        /// Null until StartAndWriteHeader runs, and every other method checks it; each header call
        /// replaces it with a new instance.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void StartAndWriteHeader(Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            // Mapping happens before StartSerialization because the serializer is given the
            // versioned 0501 message, not the unversioned input.
            var rafResp = mapper.MapOutgoing<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            serializer.StartSerialization(rafResp, outputStream);
        }

        public void WriteReconciliation(Unversioned.Container.BatchDataReconciliationDetail settlement)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
            }
            var bdrecda = mapper.MapOutgoing<Unversioned.Container.BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(bdrecda);
        }

        public void WriteSubmission(Unversioned.Container.BatchDataFinancial submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
            }
            // A submission is converted into the same versioned BatchDataReconciliationDetail type
            // that WriteReconciliation emits, so both write methods append items of one kind.
            var bdrecda = mapper.MapOutgoing<Unversioned.Container.BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(bdrecda);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
            }
            // Null means the serializer reached the end with nothing missing; otherwise the
            // returned Type is the item the model still required, and the exception below reports
            // it alongside the serializer and this class.
            var expectedItemDuringWrite = serializer.WriteToNextStreamItemOrEnd();
            if (expectedItemDuringWrite != null)
            {
                throw new ArgumentOutOfRangeException(string.Format(
                        "{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.",
                        serializer.GetType().FullName,
                        expectedItemDuringWrite.FullName,
                        GetType().FullName
                    ));
            }
        }

        public void Dispose()
        {
            // Does nothing if StartAndWriteHeader was never called.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }
}
