/*
 * Writes a reconciliation advice file response to a stream piece by piece on the server side,
 * keeping one Ep2XmlStreamSerializer between calls. Calls must come in order: StartAndWriteHeader
 * creates the serializer and writes the mapped header, WriteReconciliation and WriteSubmission
 * each append one mapped detail item, and Finish checks that the stream is complete. Dispose then
 * releases the serializer.
 */
using System;
using System.IO;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
	public class MiRecSerializerServerSide : IMiRecSerializerServerSide, IDisposable
	{
		/// <summary>
		/// Stays null until StartAndWriteHeader runs, and the write and finish methods test it to
		/// enforce the call order.
		/// </summary>
		private Ep2XmlStreamSerializer serializer;

		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public MiRecSerializerServerSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public void StartAndWriteHeader(ReconciliationAdviceFileResponse rafResponse, Stream outputStream)
		{
			serializer = new Ep2XmlStreamSerializer(modelRepository, logger);

			var header = mapper.MapOutgoing<ReconciliationAdviceFileResponse, Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);

			serializer.StartSerialization(header, outputStream);
		}

		public void WriteReconciliation(BatchDataReconciliationDetail settlement)
		{
			if (serializer == null)
			{
				throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
			}

			var ep2Settlement = mapper.MapOutgoing<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>(settlement);

			serializer.WriteItem(ep2Settlement);
		}

		public void WriteSubmission(BatchDataFinancial submission)
		{
			if (serializer == null)
			{
				throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
			}

			// Submissions are mapped to the same Container.BatchDataReconciliationDetail type as
			// reconciliations, so both kinds enter the stream as the same item type.
			var ep2Financial = mapper.MapOutgoing<BatchDataFinancial, Container.BatchDataReconciliationDetail>(submission);

			serializer.WriteItem(ep2Financial);
		}

		public void Finish()
		{
			if (serializer == null)
			{
				throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
			}

			// A null return means the serializer reached the end of the model. A non-null type
			// names an item kind the model still requires, and finishing then throws.
			var typeExpectedAtStreamEnd = serializer.WriteToNextStreamItemOrEnd();
			if (typeExpectedAtStreamEnd != null)
			{
				throw new ArgumentOutOfRangeException(
					string.Format("{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.",
						serializer.GetType().FullName, typeExpectedAtStreamEnd.FullName, this.GetType().FullName));
			}
		}

		/// <summary>
		/// Does nothing when StartAndWriteHeader was never called.
		/// </summary>
		public void Dispose()
		{
			if (serializer != null)
			{
				serializer.Dispose();
			}
		}
	}
}
