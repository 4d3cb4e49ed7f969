/*
 * Streams a reconciliation advice file response to an output stream on the server side, keeping
 * one Ep2XmlStreamSerializer between calls. The calls must come in order. StartAndWriteHeader
 * creates the serializer and writes the mapped response message. After it, any number of
 * WriteReconciliation and WriteSubmission calls add mapped detail items. Finish then checks that
 * the serializer expects nothing more, and Dispose releases the serializer. Each write or Finish
 * made before StartAndWriteHeader throws ArgumentOutOfRangeException.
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

using Ep2Container=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Ep2Messages=Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531
{
	public class MiRecSerializerServerSide:IMiRecSerializerServerSide, IDisposable
	{
		/// <summary>
		/// This field is null until StartAndWriteHeader runs, and the later calls use that null to
		/// detect a missing start.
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
			// A new serializer is created for each call, and it replaces the one held in the
			// field.
			serializer = new Ep2XmlStreamSerializer(modelRepository, logger);
			var ep2Response=mapper.MapOutgoing<ReconciliationAdviceFileResponse, Ep2Messages.MIREC.ReconciliationAdviceFileResponseMessage>(rafResponse);
			serializer.StartSerialization(ep2Response, outputStream);
		}

		public void WriteReconciliation(BatchDataReconciliationDetail settlement)
		{
			if (serializer == null)
			{
				throw new ArgumentOutOfRangeException("Cannot serialize Reconciliation. RAF serialization must start with StartAndWriteHeader");
			}

			var ep2BatchDataReconDetail = mapper.MapOutgoing<BatchDataReconciliationDetail, Ep2Container.BatchDataReconciliationDetail>(settlement);
			serializer.WriteItem(ep2BatchDataReconDetail);
		}

		public void WriteSubmission(BatchDataFinancial submission)
		{
			if(serializer == null)
			{
				throw new ArgumentOutOfRangeException("Cannot serialize Submission. RAF serialization must start with StartAndWriteHeader");
			}

			// Submissions are mapped to the same versioned reconciliation detail type as
			// settlements, so both are written as the same kind of item.
			var ep2BatchDataRecondetail = mapper.MapOutgoing<BatchDataFinancial, Ep2Container.BatchDataReconciliationDetail>(submission);
			serializer.WriteItem(ep2BatchDataRecondetail);
		}

		public void Finish()
		{
			if (serializer == null)
			{
				throw new ArgumentOutOfRangeException("RAF serialization cannot be finished before calling StartAndWriteHeader");
			}
			// The code treats a non-null result as the type of an item the serializer still
			// expects, and finishing with such a type pending is reported as an error.
			var nextExpected=serializer.WriteToNextStreamItemOrEnd();
			if (nextExpected != null)
			{
				throw new ArgumentOutOfRangeException(string.Format("{0} still expects items of type {1} to be serilized, but RAF serialization is finished. {2} does not correspond the ep2 model used.", serializer.GetType().FullName, nextExpected.FullName, GetType().FullName));
			}
		}

		/// <summary>
		/// Does nothing if StartAndWriteHeader was never called.
		/// </summary>
		public void Dispose()
		{
			if(serializer != null)
			{
				serializer.Dispose();
			}
		}
	}
}
