using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.MiRec;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Client.GenericClientInterface.MiRec
{
	/// <summary>
	/// Perform MIREC conversations between an EP2C and a Payment Gateway.
	/// </summary>
	public class MiRecClient : ClientBase, IMiRecClient
	{
		readonly IMiRecXmlMessageSender xmlMessageSender;
		Pms pms;

		/// <summary>
		/// Create a MiRecClient instance
		/// </summary>
		/// <param name="communicationContext">Communication parameters.</param>
		/// <returns>MiRecClient instance.</returns>
		public static IMiRecClient CreateInstance(CommunicationContext communicationContext)
		{
			return CreateInstance(communicationContext, Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide());
		}

		/// <summary>
		/// Create a MiRecClient instance
		/// </summary>
		/// <param name="communicationContext">Communication parameters.</param>
		/// <param name="ep2ModelRepository">Ep2ModelRepository to be used by the MiRecClient (e.g. for serializing and deserializing).</param>
		/// <returns>MiRecClient instance.</returns>
		public static IMiRecClient CreateInstance(CommunicationContext communicationContext, IEp2ModelRepositoryClientSide ep2ModelRepository)
		{
			return CreateInstance(communicationContext, ep2ModelRepository, new MiRecXmlMessageSender());
		}

		/// <summary>
		/// Create a MiRecClient instance
		/// </summary>
		/// <param name="communicationContext">Communication parameters.</param>
		/// <param name="xmlMessageSender"><see cref="IMiRecXmlMessageSender"/> implementation to use for sending XML data to the Acquirer Host.</param>
		/// <returns>MiRecClient instance.</returns>
		public static IMiRecClient CreateInstance(CommunicationContext communicationContext, IMiRecXmlMessageSender xmlMessageSender)
		{
			return CreateInstance(
				communicationContext,
				Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(),
				xmlMessageSender);
		}

		/// <summary>
		/// Create a MiRecClient instance
		/// </summary>
		/// <param name="communicationContext">Communication parameters.</param>
		/// <param name="ep2ModelRepository">Ep2ModelRepository to be used by the MiRecClient (e.g. for serializing and deserializing).</param>
		/// <param name="xmlMessageSender"><see cref="IMiRecXmlMessageSender"/> implementation to use for sending XML data to the Acquirer Host.</param>
		/// <returns>MiRecClient instance.</returns>
		public static IMiRecClient CreateInstance(CommunicationContext communicationContext, IEp2ModelRepositoryClientSide ep2ModelRepository, IMiRecXmlMessageSender xmlMessageSender)
		{
			var retVal = new MiRecClient(ep2ModelRepository, xmlMessageSender);
			// The communication context is set before the instance is returned, so every factory
			// overload yields a client that is ready to use.
			return retVal.SetCommunicationContext(communicationContext);
		}

		MiRecClient(IEp2ModelRepositoryClientSide ep2ModelRepository, IMiRecXmlMessageSender xmlMessageSender)
			: base(ep2ModelRepository)
		{
			this.xmlMessageSender = xmlMessageSender;
		}

		/// <summary>
		/// Add a hook to the MiRecClient.
		/// </summary>
		/// <param name="hook">Hook to be added.</param>
		/// <returns>The MiRecClient instance.</returns>
		public IMiRecClient AddHook(IHook hook)
		{
			// Hooks are kept in the order they are added.
			hooks.Add(hook);
			return this; //For fluent interface
		}

		/// <summary>
		/// Set the communication context for the MiRecClient instance.
		/// </summary>
		/// <param name="communicationContext">Communication parameters.</param>
		/// <returns>The MiRecClient instance.</returns>
		public IMiRecClient SetCommunicationContext(CommunicationContext communicationContext)
		{
			this.communicationContext = communicationContext;
			return this; //For fluent interface
		}

		/// <summary>
		/// Set the POS ID to be used by the MiRecClient
		/// </summary>
		/// <param name="pms">POS ID to be used by the MiRecClient.</param>
		/// <returns>The MiRecClient instance.</returns>
		public IMiRecClient SetPms(Pms pms)
		{
			this.pms = pms;
			return this; //For fluent interface
		}

		/// <summary>
		/// Receive the RAF from the Acquirer. This will prompt the client to to send a RAF request to the Acquirer Host (FE).
		/// </summary>
		/// <param name="acquirerId">The Acquirer to request the RAF from.</param>
		/// <param name="merchantRange">The MID to receive the RAF for.</param>
		/// <param name="periodEndDate">Return all batches less than or equal to this date.</param>
		/// <returns>The RafConversation.</returns>
		public RafConversation ReceiveRaf(long acquirerId, string merchantRange, DateTime periodEndDate)
		{
			// A PMS must be set first, because its id goes into the request.
			if (pms == null)
			{
				throw new ApplicationException("Cannot run authorisation without PMS.");
			}

			var ep2ModelRepositorySerializer = ep2ModelRepository.GetMiRecSerializer(this.communicationContext.Ep2Version);

			var requestMessage = new ReconcilationAdviceFileRequest
			{
				Ep2SpecVersion = communicationContext.Ep2Version,
				MessageNumber = 1,
				AcquirerId = acquirerId,
				MerchantId = merchantRange,
				PeriodEndDate = periodEndDate,
				PmsId = pms.PmsId
			};

			var serializationResponse = ep2ModelRepositorySerializer.SerializeReconciliationAdviceFileRequest(requestMessage);

			var conversation = new RafConversation
			{
				RequestMessage = requestMessage,
				RequestXml = serializationResponse.Xml
			};

			// Hooks run on the serialized XML before it is transmitted, so a hook can change or
			// mark the outgoing message.
			ApplyBeforeSendMessageHooks(conversation.RequestXml);

			Transmit(conversation, acquirerId);

			HandleResponse(conversation, DeserializeRafResponse, new RafResponseDeserializationInformation
			{
				Serializer = ep2ModelRepositorySerializer,
				RafConversation = conversation
			});

			return conversation;
		}

		void Transmit(RafConversation conversation, long acquirerId)
		{
			var request = new MiRecRequest
			{
				Ep2Version = conversation.RequestMessage.Ep2SpecVersion,
				AcquirerId = conversation.RequestMessage.AcquirerId.ToString("D"),
				// AcquirerUniqueId, RafId, BringYourOwnPmsCertificate can be omitted since not used
				MerchantId = conversation.RequestMessage.MerchantId,
				AcquirerEndPoint = communicationContext.EndPoint,
				AcquirerPublicKey = communicationContext.PublicKey,
				AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
				PMSComponentSecret = communicationContext.ComponentSecret,
				PMSId = conversation.RequestMessage.PmsId.ToString("D"),
				PeEndDate = conversation.RequestMessage.PeriodEndDate,
				XmlMessage = conversation.RequestXml
			};

			string responseString	= xmlMessageSender.GetRAF(request);

			// A null or empty reply is rejected before any XML parsing is attempted.
			if (string.IsNullOrEmpty(responseString))
			{
				throw new ApplicationException("Invalid response from " + xmlMessageSender.GetType().FullName + " during RAF download. Response is null or empty.");
			}

			try
			{
				conversation.ResponseXml = XDocument.Parse(responseString);
			}
			catch (Exception e)
			{
				// Any parse failure is wrapped with the sender's type name, and the original
				// exception is kept as the inner one.
				throw new ApplicationException("Invalid response from " + xmlMessageSender.GetType().FullName + " during RAF download. Response cannot be parsed as Xml: " + e.Message + ".", e);
			}
		}

		void DeserializeRafResponse(Conversation<ReconcilationAdviceFileRequest, ReconciliationAdviceFileResponse> rafConversation, object serializationHelper)
		{
			// Setup work
			var helper = (RafResponseDeserializationInformation)serializationHelper;

			// Pull out the headers and detail from the results
			using (var memoryStream = new MemoryStream())
			{
				// The parsed document is saved back into a stream because the serializer reads a
				// stream and yields its elements one at a time.
				helper.RafConversation.ResponseXml.Save(memoryStream);
				// Rewind the stream so that deserialization starts at the beginning of the written
				// XML.
				memoryStream.Position = 0;

				ReconciliationAdviceFileResponse rafResponse = null;
				ReconciliationAdviceFileHeader rafHeader = null;
				var details = new List<BatchDataReconciliationDetail>();

				try
				{
					foreach (var streamParsingResult in helper.Serializer.DeserializeReconciliationAdviceFileResponse(memoryStream))
					{
						// Null results are skipped. A result that carries a parsing exception
						// stops parsing at once.
						if (streamParsingResult != null)
						{
							if (streamParsingResult.ParsingException != null)
							{
								throw streamParsingResult.ParsingException;
							}

							var streamContent = streamParsingResult.Content;
							if (streamContent != null)
							{
								// RAF response - ReconciliationAdviceFileResponse
								// ReSharper disable SuspiciousTypeConversion.Global - Our code
								if (streamContent is ReconciliationAdviceFileResponse reconciliationAdviceFileResponse)
								{
									// ReSharper restore SuspiciousTypeConversion.Global - Our code
									rafResponse = reconciliationAdviceFileResponse;
								}
								else
								{
									// RAF - ReconciliationAdviceFileHeader
									if (streamContent is ReconciliationAdviceFileHeader reconciliationAdviceFileHeader)
									{
										rafHeader = reconciliationAdviceFileHeader;
									}
									else
									{
										// Batch detail - BatchDataReconciliationDetail
										// ReSharper disable SuspiciousTypeConversion.Global - Our code
										if (streamContent is BatchDataReconciliationDetail batchReconciliationDetail)
										// ReSharper restore SuspiciousTypeConversion.Global - Our code
										{
											// Details are kept in stream order. Content of any
											// other type is ignored.
											details.Add(batchReconciliationDetail);
										}
									}
								}
							}
						}
					}
				}
				// ReSharper disable once RedundantCatchClause - Our code (though Rider doesn't always realise this)
				catch (Common.Types.Ep2ErrorException e)
				{
					// The raw response XML is attached to the error before it is rethrown, so that
					// callers can inspect the payload that failed. Data.Add throws if this key is
					// already present.
					e.Data.Add(nameof(RafConversation.ResponseXml), rafConversation.ResponseXml.ToString());
					throw;
				}

				// A RAF is accepted only when both a response element and a header element were
				// parsed. Details may be empty.
				if (rafResponse == null || rafHeader == null)
				{
					throw new ApplicationException("Failed to parse RAF. No RAF response or RAF header parsed.");
				}

				// Add the RAF header to the RAF Response
				rafResponse.ReconciliationAdviceFileHeader = rafHeader;
				helper.RafConversation.ResponseMessage = rafResponse;
				helper.RafConversation.BatchDataReconciliationDetails = details;
			}
		}
	}

	///<summary>
	/// Holds transaction-specific information needed by the deserialization logic
	///</summary>
	public class RafResponseDeserializationInformation
	{
		/// <summary>
		/// The current transaction conversation
		/// </summary>
		public RafConversation RafConversation { get; set; }

		/// <summary>
		///  The model repository serializer instance to use for the deserialization
		/// </summary>
		public IMiRecSerializerClientSide Serializer { get; set; }
	}
}
