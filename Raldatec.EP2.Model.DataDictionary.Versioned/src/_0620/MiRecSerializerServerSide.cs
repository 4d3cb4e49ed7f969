/*
 * Writes a reconciliation advice file response to a stream through a required order of calls.
 * StartAndWriteHeader creates the stream serializer and writes the mapped response header.
 * WriteReconciliation and WriteSubmission then map and append detail items, and Finish checks that
 * the serializer expects nothing more. The serializer field is the state these calls share; each
 * write method and Finish throw while it is still null, and Dispose releases it once it exists.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620
{
  public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
  {
    /// <summary>
    /// Null until StartAndWriteHeader runs. It stays set after Finish, so Dispose can still release
    /// it.
    /// </summary>
    private Ep2XmlStreamSerializer serializer;

    private readonly GenericMapper mapper;
    private readonly IEp2ModelLogger logger;
    private readonly IEp2ModelRepositorySerializer modelRepository;

    public MiRecSerializerServerSide(
      IEp2ModelRepositorySerializer modelRepository,
      IEp2ModelLogger logger,
      GenericMapper mapper)
    {
      this.logger = logger;
      this.modelRepository = modelRepository;
      this.mapper = mapper;
    }

    public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, System.IO.Stream outputStream)
    {
      // Each call creates a new serializer and replaces whatever the field held before.
      serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
      Messages.MIREC.ReconciliationAdviceFileResponseMessage rafResponseVersioned = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
      serializer.StartSerialization(rafResponseVersioned, outputStream);
    }

    public void WriteReconciliation(BatchDataReconciliationDetail settlement)
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
      }

      Container.BatchDataReconciliationDetail settlementVersioned = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);
      serializer.WriteItem(settlementVersioned);
    }

    public void WriteSubmission(BatchDataFinancial submission)
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
      }

      // Submissions are mapped to the same versioned detail type as reconciliations, so both kinds
      // of item pass through the serializer's single WriteItem path.
      Container.BatchDataReconciliationDetail submissionVersioned = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);
      serializer.WriteItem(submissionVersioned);
    }

    public void Finish()
    {
      if (serializer == null)
      {
        throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
      }

      // WriteToNextStreamItemOrEnd returns the type of an item the serializer still expects, or
      // null when the output can be ended. A non-null type means the written items do not fit the
      // 0620 model, and Finish throws.
      Type remainingElement = serializer.WriteToNextStreamItemOrEnd();
      if (remainingElement != null)
      {
        throw new ArgumentOutOfRangeException($"{serializer.GetType().FullName} still expects items of type {remainingElement.FullName} to be serilized, but RAF serialization is finished. {GetType().FullName} does not correspond the ep2 model used.");
      }
    }

    public void Dispose()
    {
      //dispose the serializer if we have one initialized
      serializer?.Dispose();
    }
  }
}
