using System;
using System.IO;
using System.Xml.Linq;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.Security;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;


using BdFinContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;
using BdRecDetContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataReconciliationDetail;
using ERrorType = Raldatec.EP2.Common.Types.ErrorCode;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530
{
    /// <summary>
    /// A serializer able to serialize or deserialize messages in interface MIREC (message type X'0120' and X'0130')
    /// that is used between core processor and payment agent host in case of reconciliation advice and data submission.
    /// This class is used by PA host.
    /// </summary>
    public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
    {
        /// <summary>
        /// Creates a generic ep2 serializer for MIREC interface on the server side (i.e. payment agent side).
        /// </summary>
        /// <param name="modelRepository">Current ep2 model repository</param>
        /// <param name="logger">Logger that will be used during model changes.</param>
        /// <param name="mapper">Generic mapper instance for current ep2 version, to be used during object mapping to unversioned model.</param>
        public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
        {
            this.logger = logger;
            this.modelRepository = modelRepository;
            this.mapper = mapper;
        }

        /// <summary>
        /// <see cref="IMiRecSerializerServerSide.StartAndWriteHeader(ReconciliationAdviceFileResponse,Stream)"/>
        /// </summary>
        public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
        {
            // A new stream serializer is created on every call, so this call starts a new RAF; the
            // previous serializer is not disposed here.
            serializer = new Ep2XmlStreamSerializer(modelRepository, logger);

            var message = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
            // The response message is written first as the header; reconciliation and submission
            // items can only be written after it.
            serializer.StartSerialization(message, outputStream);
        }

        /// <summary>
        /// <see cref="IMiRecSerializerServerSide.WriteReconciliation(BdRecDetContainer)"/>
        /// </summary>
        public void WriteReconciliation(BdRecDetContainer settlement)
        {
            // Items can only be written after StartAndWriteHeader has created the serializer.
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with " + nameof(StartAndWriteHeader));
            }

            // Each reconciliation item is mapped and written right away, in the order the calls
            // are made.
            var soapSettlement = mapper.MapOutgoing<BdRecDetContainer, Container.BatchDataReconciliationDetail>(settlement);
            serializer.WriteItem(soapSettlement);
        }

        /// <summary>
        /// <see cref="IMiRecSerializerServerSide.WriteSubmission(BdFinContainer)"/>
        /// </summary>
        public void WriteSubmission(BdFinContainer submission)
        {
            if (serializer == null)
            {
                throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with " + nameof(StartAndWriteHeader));
            }

            // Submissions are mapped into the same reconciliation detail container type as
            // reconciliation items before writing.
            var soapSubmission = mapper.MapOutgoing<BdFinContainer, Container.BatchDataReconciliationDetail>(submission);
            serializer.WriteItem(soapSubmission);
        }

        /// <summary>
        /// <see cref="IMiRecSerializerServerSide.Finish()"/>
        /// </summary>
        public void Finish()
        {
            // Check if user did not notify that RAF Serialization is complete but still expects to write items.
            if(serializer == null)
            {
                throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling " + nameof(StartAndWriteHeader));
            }

            // Returns the type the serializer still expects, or null when the RAF structure is
            // complete.
            var expectedType =  serializer.WriteToNextStreamItemOrEnd();
            if(expectedType != null)
            {
                // A non-null expected type means the items written do not complete the structure
                // the ep2 model requires, so finishing is refused.
                throw new ArgumentOutOfRangeException(string.Format(
                    "{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.",
                     serializer.GetType().FullName, expectedType.FullName, GetType().FullName));
            }
        }

        /// <summary>
        /// Cleanup of stream and other resources of the instance
        /// <see cref="IDisposable.Dispose()"/>
        /// </summary>
        public void Dispose()
        {
            // Dispose can be called before StartAndWriteHeader, when no serializer has been
            // created.
            if (serializer != null)
            {
                serializer.Dispose();
            }
        }

        #region Private members
        /// <summary>
        /// A mapper that is able to convert between ep2 xsd messages and unversioned ep2 message implementations).
        /// </summary>
        private readonly GenericMapper mapper;

        /// <summary>
        /// Internal serializer instance that will be initialized in <see cref="StartAndWriteHeader(ReconciliationAdviceFileResponse, Stream)"/>
        /// and usedfor subsequent writes.
        /// </summary>
        private Ep2XmlStreamSerializer serializer;

        /// <summary>
        /// Logger instance to be used to get notified about fields that are missing in current ep2 model.
        /// </summary>
        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// The EP2 model repository this instance is using.
        /// </summary>
        private readonly IEp2ModelRepositorySerializer modelRepository;
        #endregion
    }
}
