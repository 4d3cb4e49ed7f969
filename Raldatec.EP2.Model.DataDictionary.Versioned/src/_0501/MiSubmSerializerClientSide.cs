/*
 * Streams an outgoing data submission file notification. Start maps the unversioned notification
 * to the 0501 message and opens an Ep2XmlStreamSerializer on the output stream. The two Write
 * overloads map financial and offline-advice batch items to their versioned containers and append
 * them, and Finish checks that the serializer expects nothing more. Every method except Start and
 * Dispose throws InvalidOperationException while the serializer field is still null, so Start must
 * come first and Dispose last.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide
    {
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        private readonly GenericMapper mapper;
        /// <summary>
        /// Created by Start and shared by both Write overloads and Finish; a second Start replaces
        /// it with a fresh instance.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(Unversioned.Messages.MISUBM.DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            Messages.MISUBM.DataSubmissionFileNotificationMessage dsfNtfmessage = mapper.MapOutgoing<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, Messages.MISUBM.DataSubmissionFileNotificationMessage>(dsfNtf);
            serializer.StartSerialization(dsfNtfmessage, outputStream);
        }

        /// <summary>
        /// Unlike the reconciliation writer, each unversioned batch type maps to its own versioned
        /// container, so financial and offline-advice items keep distinct types in the stream.
        /// </summary>
        public void Write(Unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
            {
                throw new System.InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            Container.BatchDataFinancial bdfin = mapper.MapOutgoing<Unversioned.Container.BatchDataFinancial, Container.BatchDataFinancial>(batchDataFinancial);
            serializer.WriteItem(bdfin);
        }

        public void Write(Unversioned.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new System.InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            Container.BatchDataOfflineAdvice bdoffad = mapper.MapOutgoing<Unversioned.Container.BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            serializer.WriteItem(bdoffad);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new System.InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }
            // A non-null Type means the model required another item before the end; the exception
            // text joins the serializer type, the missing item type and this class name.
            var expectedItemDuringWrite = serializer.WriteToNextStreamItemOrEnd();
            if (expectedItemDuringWrite != null)
            {
                throw new System.InvalidOperationException(
                        serializer.GetType().FullName + " still expects items of type " + expectedItemDuringWrite.FullName + " to be serilized, but DsfNtf serialization is finished. " +
                        GetType().FullName + " does not correspond the ep2 model used."
                    );
            }
        }

        public void Dispose()
        {
            // Guarded because Dispose may run without Start having created a serializer.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }
    }
}
