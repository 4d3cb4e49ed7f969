/*
 * Reads a streamed reconciliation advice file response on the client side and also serializes the
 * matching request. GenericEp2Serializer splits the stream into parsed items, and each item
 * becomes a StreamParsingResult. Its Content is mapped to the caller's response, header or detail
 * type, chosen by the container's runtime type. Mapping failures are recorded on the result rather
 * than thrown, so one bad item does not end the enumeration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630
{
	public class MiRecSerializerClientSide : IMiRecSerializerClientSide
	{
		private readonly GenericMapper mapper;

		private readonly IEp2ModelLogger logger;
		private readonly IEp2ModelRepositorySerializer modelRepository;

		public MiRecSerializerClientSide(IEp2ModelRepositorySerializer modelRepository, IEp2ModelLogger logger, GenericMapper mapper)
		{
			this.logger = logger;
			this.modelRepository = modelRepository;
			this.mapper = mapper;
		}

		public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse(Stream response)
		{
			return this.DeserializeReconciliationAdviceFileResponse<
				ReconciliationAdviceFileResponse,
				Unversioned.Container.ReconciliationAdviceFileHeader,
				BatchDataReconciliationDetail>(response);
		}

		/// <summary>
		/// This is an iterator, so nothing runs, including the Deserialize call, until the caller
		/// starts enumerating. The stream must therefore still be open and readable at that point.
		/// One result is produced per parsed item, in the order the serializer returns them.
		/// </summary>
		public IEnumerable<StreamParsingResult> DeserializeReconciliationAdviceFileResponse<TRafRsp, TRafHead, TBdRecDet>(Stream response)
			where TRafRsp : ReconciliationAdviceFileResponse, new()
			where TRafHead : Unversioned.Container.ReconciliationAdviceFileHeader, new()
			where TBdRecDet : BatchDataReconciliationDetail, new()
		{
			var parsedItems = GenericEp2Serializer.Deserialize(logger, modelRepository, typeof(Messages.MIREC.ReconciliationAdviceFileResponseMessage), response);

			foreach (var item in parsedItems)
			{
				// RawXml and any parsing exception are copied for every item, so items that failed
				// to parse are still yielded, just without Content.
				var parsedItem = new StreamParsingResult
				{
					ParsingException = item.ParsingException,
					RawXml = item.RawXml
				};

				if (item.Container != null)
				{
					try
					{
						// The tests here check the Messages.MIREC and Container classes, while the
						// results use the caller's generic types, so each branch maps across to
						// the corresponding domain type.
						if (item.Container is Messages.MIREC.ReconciliationAdviceFileResponseMessage)
						{
							parsedItem.Content = (IStreamContent)mapper.MapIncoming<TRafRsp>(item.Container);
						}
						else if (item.Container is Container.ReconciliationAdviceFileHeader)
						{
							parsedItem.Content = (IStreamContent)mapper.MapIncoming<TRafHead>(item.Container);
						}
						else if (item.Container is Container.BatchDataReconciliationDetail)
						{
							parsedItem.Content = (IStreamContent)mapper.MapIncoming<TBdRecDet>(item.Container);
						}
						else
						{
							throw new Ep2ErrorException(ErrorCode.ParsingFailed, string.Format("Unsupported type {0} during RAF mapping.", item.Container.GetType().FullName));
						}
					}
					catch (Ep2ErrorException parsingException)
					{
						parsedItem.ParsingException = parsingException;
					}
					catch (Exception base_ex)
					{
						parsedItem.ParsingException = new Ep2ErrorException(ErrorCode.ParsingFailed, base_ex.ToString());
					}
				}

				yield return parsedItem;
			}
		}

		/// <summary>
		/// Follows the same map-then-serialize path as the other outgoing messages.
		/// </summary>
		public SerializationResponse SerializeReconciliationAdviceFileRequest(ReconcilationAdviceFileRequest request)
		{
			var ep2Request = mapper.MapOutgoing<ReconcilationAdviceFileRequest, Messages.MIREC.ReconciliationAdviceFileRequestMessage>(request);

			return GenericEp2Serializer.Serialize(logger, modelRepository, ep2Request);
		}
	}
}
