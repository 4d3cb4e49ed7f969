/*
 * Streams a data submission file notification into an output stream in stages. Start maps the
 * unversioned notification to the 0530 message and begins writing it. Each Write maps one batch
 * item to its 0530 container and appends it. Finish asks the serializer whether it still expects
 * more items. The serializer field is the only shared state: it is null until Start, so Write and
 * Finish throw InvalidOperationException if called first.
 */
using System;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide
    {
        /// <summary>
        /// Set only by Start. Write and Finish check it for null, and Dispose skips it while it is
        /// still null.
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

        public void Start(Unversioned.Messages.MISUBM.DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Each Start call creates a new serializer bound to the stream given here. The
            // constructor takes no stream, so the output target is only known at this point.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            // The unversioned notification is mapped to the 0530 message before anything is
            // written. The serializer only handles versioned types.
            var versionedNtf = mapper.MapOutgoing<Unversioned.Messages.MISUBM.DataSubmissionFileNotification, DataSubmissionFileNotificationMessage>(dsfNtf);
            serializer.StartSerialization(versionedNtf, outputStream);
        }

        public void Write(Unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            // Guards the call below, which would otherwise dereference a null serializer.
            EnsureStartSerilizationWasCalled();

            var versionedBdFin = mapper.MapOutgoing<Unversioned.Container.BatchDataFinancial, Container.BatchDataFinancial>(batchDataFinancial);
            serializer.WriteItem(versionedBdFin);
        }

        public void Write(Unversioned.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            EnsureStartSerilizationWasCalled();

            var versionedBdOffAdv = mapper.MapOutgoing<Unversioned.Container.BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(batchDataOfflineAdvice);
            serializer.WriteItem(versionedBdOffAdv);
        }

        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");

            }
            // A non-null return names the item type the serializer still expects, meaning the
            // written items did not complete the message. Null means the end was reached cleanly.
            var expectedType = serializer.WriteToNextStreamItemOrEnd();
            if (expectedType != null)
            {
                throw new InvalidOperationException($"{serializer.GetType().FullName} still expects items of type {expectedType.FullName} to be serilized, but DsfNtf serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
            }
        }

        private void EnsureStartSerilizationWasCalled()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
        }

        public void Dispose()
        {
            serializer?.Dispose();
        }
    }
}
