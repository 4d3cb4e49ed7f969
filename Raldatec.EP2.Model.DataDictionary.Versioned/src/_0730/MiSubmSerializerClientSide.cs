/*
 * Streams a data submission file notification to an output stream in pieces instead of serializing
 * one finished object. Start maps the unversioned notification to this version's message class and
 * opens an Ep2XmlStreamSerializer on the stream. Each Write maps one batch item through the
 * GenericMapper and passes it to that serializer. Finish checks that the serializer expects no
 * further items. The serializer field is the only state shared between these calls: Write and
 * Finish throw InvalidOperationException until Start has run, and Dispose releases the serializer
 * if one exists.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Security;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using unversionedInterface = Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using unv = Raldatec.EP2.Model.DataDictionary.Unversioned;
using v = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730
{
    public class MiSubmSerializerClientSide : unversioned.Serialization.IMiSubmSerializerClientSide, IDisposable
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;
        /// <summary>
        /// Null until Start assigns it; Write and Finish test it to enforce the Start-first call
        /// order.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger,
            GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        public void Start(unversioned.Messages.MISUBM.DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            // Each Start builds a new serializer over the given stream, so the stream position and
            // expected-item state live in this object until Finish.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            var dsfNtfOut = mapper.MapOutgoing<unversioned.Messages.MISUBM.DataSubmissionFileNotification,
                Messages.MISUBM.DataSubmissionFileNotificationMessage>(dsfNtf);
            // The mapped notification is written first, and later WriteItem calls add their items
            // to the message begun here.
            serializer.StartSerialization(dsfNtfOut, outputStream);
        }

        public void Write(unversioned.Container.BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
                throw new InvalidOperationException(
                    "Cannot serialize Submission. DSF serialization must start with Start");
            // Only an item whose IsDeferred equals true is sent as a BatchDataDeferredFinancial; a
            // null item, or any other IsDeferred value, takes the plain financial mapping below.
            if (batchDataFinancial != null && batchDataFinancial.IsDeferred == true)
            {
                var bdfind = mapper
                    .MapOutgoing<unversioned.Container.BatchDataFinancial, Container.BatchDataDeferredFinancial>(
                        batchDataFinancial);
                serializer.WriteItem(bdfind);
            }
            else
            {
                var bdfinOut = mapper.MapOutgoing<unv.Container.BatchDataFinancial, Container.BatchDataFinancial>(
                    batchDataFinancial);
                serializer.WriteItem(bdfinOut);
            }
        }

        public void Write(unversioned.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
                throw new InvalidOperationException(
                    "Cannot serialize Submission. DSF serialization must start with Start");
            var bdoffadOut =
                mapper.MapOutgoing<unv.Container.BatchDataOfflineAdvice, Container.BatchDataOfflineAdvice>(
                    batchDataOfflineAdvice);
            serializer.WriteItem(bdoffadOut);
        }

        public void Finish()
        {
            if (serializer == null)
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            // The call returns the type of an item the stream still expects, or null when the
            // message is complete. A non-null result means the Write calls did not supply every
            // item the serializer expects, so Finish throws an exception that names the missing
            // type.
            var nextItem = serializer.WriteToNextStreamItemOrEnd();
            if (nextItem != null)
                throw new InvalidOperationException(serializer.GetType().FullName +
                                                    " still expects items of type " + nextItem.FullName +
                                                    " to be serilized, but DsfNtf serialization is finished. " +
                                                    GetType().FullName + " does not correspond the ep2 model used.");
        }

        /// <summary>
        /// Does nothing if Start was never called.
        /// </summary>
        public void Dispose()
        {
            if (serializer != null)
                serializer.Dispose();
        }
    }
}
