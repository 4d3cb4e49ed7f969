/*
 * Writes a data submission file notification in the 0700 model to a stream in steps. Start maps
 * the unversioned notification to the 0700 message and opens an Ep2XmlStreamSerializer on the
 * output stream. The two Write overloads map and append financial batch items or offline advice
 * items, and Finish verifies that the message model expects nothing more. The serializer field
 * that Start creates is shared by all later calls, and they throw InvalidOperationException until
 * Start has run.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private Ep2XmlStreamSerializer serializer;
        private readonly GenericMapper mapper;

        public MiSubmSerializerClientSide(
            IEp2ModelRepositorySerializer modelRepository,
            IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Every Start creates a fresh serializer, so a second call begins a new document on
            // the stream it is given.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var dsfNtfMsg = mapper.MapOutgoing<DataSubmissionFileNotification, Messages.MISUBM.DataSubmissionFileNotificationMessage>(dsfNtf);
            serializer.StartSerialization(dsfNtfMsg, outputStream);
        }

        public void Write(Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            // Each item is mapped from its unversioned container to the 0700 counterpart before it
            // is written, and the two overloads differ only in the container types.
            var bdfin = this.mapper.MapOutgoing<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial, Container.BatchDataFinancial>(batchDataFinancial);
            this.serializer.WriteItem(bdfin);
        }

        public void Write(BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }

            var bdoffad = this.mapper.MapOutgoing<BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            this.serializer.WriteItem(bdoffad);
        }


        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // Null means the document could be ended. Otherwise the returned type is what the
            // model still expects, and Finish raises it as an error instead of ending.
            Type type = this.serializer.WriteToNextStreamItemOrEnd();
            if (type != null)
            {
                string errorMsg = serializer.GetType().FullName + " still expects items of type " + type.FullName + " to be serilized, but DsfNtf serialization is finished. " + GetType().FullName + " does not correspond the ep2 model used.";
                throw new InvalidOperationException(errorMsg);
            }
        }

        public void Dispose()
        {
            // Dispose before Start leaves nothing to release.
            if (serializer != null)
                serializer.Dispose();
        }
    }
}
