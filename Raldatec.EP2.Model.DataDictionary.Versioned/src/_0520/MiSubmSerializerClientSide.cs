/*
 * Streams out a data submission file notification from the client side. Start creates the stream
 * serializer and writes the mapped 0520 notification. After that, batch financial and offline
 * advice records can be written in any mix through the two Write overloads, and each is mapped to
 * its own 0520 container. Finish checks that the stream model expects nothing more, and Dispose
 * releases the serializer. Write and Finish throw InvalidOperationException if Start has not run.
 */
using System;
using System.IO;
using Ep2 = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using MiSub0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM.DataSubmissionFileNotificationMessage;
using BdFin0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.BatchDataFinancial;
using BdOffAd0520 = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.BatchDataOfflineAdvice;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520
{
    public class MiSubmSerializerClientSide : IMiSubmSerializerClientSide, IDisposable
    {
        private readonly GenericMapper mapper;
        private readonly IEp2ModelLogger logger;
        private readonly IEp2ModelRepositorySerializer modelRepository;

        public MiSubmSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// Stays null until Start runs; this null check is the only guard that keeps Write and
        /// Finish from running before the notification is written.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        public void Start(DataSubmissionFileNotification dsfNtf, Stream outputStream)
        {
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
            MiSub0520 response = mapper.MapOutgoing<DataSubmissionFileNotification, MiSub0520>(dsfNtf);
            serializer.StartSerialization(response, outputStream);
        }
        
        /// <summary>
        /// Financial records become the 0520 BatchDataFinancial container before being written.
        /// </summary>
        public void Write(Ep2.Container.BatchDataFinancial batchDataFinancial)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            BdFin0520 bdFin = mapper.MapOutgoing<Ep2.Container.BatchDataFinancial, BdFin0520>(batchDataFinancial);
            serializer.WriteItem(bdFin);
        }
        /// <summary>
        /// Offline advices go through the same guard but are mapped to the 0520 offline advice
        /// container.
        /// </summary>
        public void Write(Ep2.Container.BatchDataOfflineAdvice batchDataOfflineAdvice)
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("Cannot serialize Submission. DSF serialization must start with Start");
            }
            BdOffAd0520 bdOffAd = mapper.MapOutgoing<Ep2.Container.BatchDataOfflineAdvice, BdOffAd0520>(batchDataOfflineAdvice);
            serializer.WriteItem(bdOffAd);
        }
        public void Finish()
        {
            if (serializer == null)
            {
                throw new InvalidOperationException("DsfNtf serialization cannot be finished before calling Start");
            }

            // --------------------- WRITE END OF STREAM OBJECT ---------------------
            Type expectedType = serializer.WriteToNextStreamItemOrEnd();
            // A non-null type means the stream model still needs items of that type, so the file
            // is incomplete and Finish fails instead of closing it.
            if (expectedType != null)
            {
                throw new InvalidOperationException(serializer.GetType().FullName + " still expects items of type " + expectedType.FullName + " to be serilized, but DsfNtf serialization is finished. " + GetType().FullName + " does not correspond the ep2 model used.");
            }
        }
        #region IDisposable Support

        /// <summary>
        /// Does nothing when Start was never called.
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
