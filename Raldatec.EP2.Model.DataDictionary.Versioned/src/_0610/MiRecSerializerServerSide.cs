/*
 * Server-side streaming writer for a reconciliation advice file response, used in a fixed order.
 * First comes StartAndWriteHeader, then any number of WriteReconciliation or WriteSubmission
 * calls, then Finish and Dispose. StartAndWriteHeader creates the Ep2XmlStreamSerializer and
 * starts serialization with the mapped response container on the output stream. Each write method
 * maps its item to a BatchDataReconciliationDetail container and appends it. Every later call
 * throws if StartAndWriteHeader has not run.
 */
using System;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610
{
  public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
  {
    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;
    /// <summary>
    /// Null until StartAndWriteHeader, the only member that sets it. The other methods test it to
    /// enforce the call order.
    /// </summary>
    private Ep2XmlStreamSerializer serializer;

    public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
    {
      serializer = new Ep2XmlStreamSerializer(modelRepository, logger);

      var messageContainer = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);

      serializer.StartSerialization(messageContainer, outputStream);
    }

    public void WriteReconciliation(BatchDataReconciliationDetail settlement)
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
      }

      var messageContainer = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);

      serializer.WriteItem(messageContainer);
    }

    public void WriteSubmission(BatchDataFinancial submission)
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
      }

      // Submissions map into the same BatchDataReconciliationDetail container as reconciliations,
      // so both share one item type in the output.
      var messageContainer = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);

      serializer.WriteItem(messageContainer);
    }

    public void Finish()
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
      }

      // A non-null return is an item type the serializer still expects. In that case this method
      // throws instead of treating the file as complete.
      var nextItem = serializer.WriteToNextStreamItemOrEnd();
      if (nextItem != null)
      {
        throw new ArgumentOutOfRangeException(
          $@"{serializer.GetType().FullName} still expects items of type {nextItem.FullName} to be serilized, but RAF serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
      }
    }

    public void Dispose()
    {
      // Does nothing when StartAndWriteHeader was never called.
      serializer?.Dispose();
    }
  }
}
