#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Exceptions;
using Raldatec.EP2.Client.GenericClientInterface.Helpers;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.ResponseValidation;
using Raldatec.EP2.Client.GenericClientInterface.Hooks.XmlMessageSender;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.XmlMessageSender.MiSubm;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Contract;

#endregion

namespace Raldatec.EP2.Client.GenericClientInterface.MiSubm
{
    /// <summary>
    /// Generic client-side MiSubm interface.
    /// This class will append authorisations, run over the serialisation procedure, call the XmlSender interface that
    /// will send data to acquirer and deserialization to produce two MiSubm conversations objects, which will be returned to the caller
    /// </summary>
    public class MiSubmClient : ClientBase, IMiSubmClient
    {
        /// <summary>
        /// Max authorisations that will be accepted and parsed.  Currently due to the use of in memory lists to store the messages,
        /// we expect clients to ensure that they do not submit too many authorisations in one DSF.
        /// </summary>
        private const int MaximumAllowedAuthorisation = 50;

        /// <summary>
        /// Terminal within which DSF has to be sent.  Subsequently used for submitting next DSF.
        /// </summary>
        private Terminal terminal;

        /// <summary>
        /// PMS which has to be used for submitting the DSF.
        /// </summary>
        private Pms pms;

        /// <summary>
        ///XML Sender interface 
        /// </summary>
        private readonly IMiSubmXmlMessageSender xmlMessageSender;

        /// <summary>
        /// Creates a new instance of the MiSubm client with the specified context and using the language neutral model package as implementation for serialization and deserialization of EP² objects. 
        /// </summary>
        /// <param name="communicationContext">The communication context.</param>
        /// <returns>The new instance.</returns>
        public static ICanPrepare CreateInstance(CommunicationContext communicationContext)
        {
            // This uses the shared client-side repository from the factory provider, and then the
            // default sender through the next overload.
            return CreateInstance(
                communicationContext,
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide());
        }

        /// <summary>
        /// Creates a new instance of the MiSubm client with the specified context and the given model package as implementation for serialization and deserialization of EP² objects.
        /// </summary>
        /// <param name="communicationContext">The communication context.</param>
        /// <param name="ep2ModelRepository">The EP² object model implementation.</param>
        /// <returns>The new instance.</returns>
        public static ICanPrepare CreateInstance(CommunicationContext communicationContext, IEp2ModelRepositoryClientSide ep2ModelRepository)
        {
            // A new MiSubmXmlMessageSender is created for each client instance made through this
            // overload.
            return CreateInstance(communicationContext, ep2ModelRepository, new MiSubmXmlMessageSender());
        }

        /// <summary>
        /// Creates a new instance of the MiSubm client with the specified context, the language neutral model package and a custom Xml Sender interface.
        /// </summary>
        /// <param name="communicationContext">The communication context.</param>
        /// <param name="xmlMessageSender">The XML Sender client to send data over the wire.</param>
        /// <returns>The new instance.</returns>
        public static ICanPrepare CreateInstance(CommunicationContext communicationContext, IMiSubmXmlMessageSender xmlMessageSender)
        {
            // The custom sender is combined with the shared client-side repository from the
            // factory provider.
            return CreateInstance(
                communicationContext,
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(),
                xmlMessageSender);
        }

        /// <summary>
        /// Creates a new instance of the MiSubm client with the specified context, model implementation, custom Xml Sender interface.
        /// </summary>
        /// <param name="communicationContext">The communication context.</param>
        /// <param name="ep2ModelRepository">The EP² object model implementation.</param>
        /// <param name="xmlMessageSender">The XML Sender client to send data over the wire.</param>
        /// <returns>The new instance.</returns>
        public static ICanPrepare CreateInstance(CommunicationContext communicationContext, IEp2ModelRepositoryClientSide ep2ModelRepository, IMiSubmXmlMessageSender xmlMessageSender)
        {
            // The instance is only reachable through the communication-context step. The context
            // is set before the caller gets the ICanPrepare back.
            return ((ICanSetCommunicationContext<IMiSubmClient>)new MiSubmClient(ep2ModelRepository, xmlMessageSender)).SetCommunicationContext(communicationContext);
        }

        /// <summary>
        /// List of authorisations that will be submitted within one DSF.
        /// </summary>
        private readonly List<(AuthorisationConversation, Type)> submissions = new List<(AuthorisationConversation, Type)>();

        /// <summary>
        /// Constructor to initialize and set EP2Model implementation which will be used for serialisation and deserialisation.
        /// </summary>
        /// <param name="ep2ModelRepository">The EP2 Object model implementation that will be used to serialize objects.</param>
        /// <param name="xmlMessageSender">The Xml Sender client to send DSF over the wire</param>
        private MiSubmClient(IEp2ModelRepositoryClientSide ep2ModelRepository, IMiSubmXmlMessageSender xmlMessageSender) : base(ep2ModelRepository)
        {
            // The sender is kept as given. SendDsf calls it directly, so it must not be null when
            // a file is sent.
            this.xmlMessageSender = xmlMessageSender;
        }

        /// <summary>
        /// Add an existing authorisation in a DSF to be submitted for financial reconciliation.
        /// 
        /// Authorisation should be a conversation where both request and response messages are available.
        /// 
        /// This interface currently only supports limited number of apporisations because we operate where messages are stored
        /// in a list.  In future we will accept a stream based approach which will be practically unlimited.
        /// </summary>
        /// <param name="authorisation">Authorisation to add to the submission.  Currently only digitally signed authorisations can be added, as it is expected that terminal will provide digital signature.</param>
        /// <returns>Valid instance of this object such that AddAuthorisation can be called further or SendDsf can be executed.</returns>
        ICanPrepareOrExecute ICanPrepareOrExecute.AddAuthorisation(AuthorisationConversation authorisation)
        {
            // The limit counts authorisations and offline advices together. Entry 51 of either
            // kind is rejected, and the list is left unchanged.
            if (this.submissions.Count >= MaximumAllowedAuthorisation)
            {
                throw new NotSupportedException($"Currently max {MaximumAllowedAuthorisation} authorisations can be submitted in one DSF because {nameof(MiSubmClient)} is currently not stream based.");
            }

            this.submissions.Add((authorisation, typeof(BatchDataFinancial)));

            return this;
        }

        /// <summary>
        /// Add an existing offline advice in a DSF to be submitted for financial reconciliation.
        /// 
        /// Authorisation should be a conversation where both request and response messages are available.
        /// 
        /// This interface currently only supports limited number of apporisations because we operate where messages are stored
        /// in a list.  In future we will accept a stream based approach which will be practically unlimited.
        /// </summary>
        /// <param name="authorisation">Authorisation to add to the submission.  Currently only digitally signed authorisations can be added, as it is expected that terminal will provide digital signature.</param>
        /// <returns>Valid instance of this object such that AddAuthorisation can be called further or SendDsf can be executed.</returns>
        ICanPrepareOrExecute ICanPrepareOrExecute.AddOfflineAdvice(AuthorisationConversation authorisation)
        {
            if (this.submissions.Count >= MaximumAllowedAuthorisation)
            {
                throw new NotSupportedException($"Currently max {MaximumAllowedAuthorisation} authorisations can be submitted in one DSF because {nameof(MiSubmClient)} is currently not stream based.");
            }

            // This overwrites the caller's conversation object itself. The same instance passed
            // elsewhere later will carry message type 90.
            authorisation.MessageType = 90;
            this.submissions.Add((authorisation, typeof(BatchDataOfflineAdvice)));

            return this;
        }

        /// <summary>
        /// Add multiple exisiting authorisations in a DSF to be submitted for financial reconciliation.
        ///
        /// This interface currently only supports limited number of apporisations because we operate where messages are stored
        /// in a list.  In future we will accept a stream based approach which will be practically unlimited.
        /// </summary>
        /// <param name="authorisations">List of authorisations to be submitted together.  Currently only digitally signed authorisations can be added, aas it is expected that terminal will provide digital signature</param>
        /// <returns>Valid instance of this object such that AddAuthorisation can be called further or SendDsf can be executed.</returns>
        ICanPrepareOrExecute ICanPrepareOrExecute.AddAuthorisations(IList<AuthorisationConversation> authorisations)
        {
            // The check covers the whole batch, so nothing is added if it would overflow. For
            // example, 45 already queued plus 6 more gives 51, and all 6 are rejected. A null list
            // throws when its Count is read.
            if (this.submissions.Count + authorisations.Count > MaximumAllowedAuthorisation)
            {
                throw new NotSupportedException($"Currently max {MaximumAllowedAuthorisation} authorisations can be submitted in one DSF because {nameof(MiSubmClient)} is currently not stream based. Current count of already added authorisations is {this.submissions.Count}.");
            }

            // Every entry in the list is queued as a financial record. Offline advices have to go
            // through AddOfflineAdvice.
            this.submissions.AddRange(authorisations.Select(a => (a, typeof(BatchDataFinancial))));

            return this;
        }

        /// <summary>
        /// Send Data Submission File (DSF) to the actual acquirer which contains information about all authorisations and offline advices that should be included in this submission.
        /// 
        /// This method is **synchronous** so will block thread execution until the response is received or the connection times out.
        ///
        /// Will return a conversation with the request and response serialized, which should be saved or additional hooks should be added during the execution process.
        /// 1- First certificate will be loaded as per the given endpoint
        /// 2- Message is serialized into correct XML format
        /// 3- Message is Ecnrypted
        /// 4- Digital signature is generated and added into the XML header
        /// 5- The message is then send to the acquirer.
        /// </summary>
        /// <param name="acquirerId">Synchronous MiSubm transmission with given acquirer id</param>
        /// <returns>returns the Conversation which contains both Data Submission File and response.</returns>
        public Conversation<DataSubmissionFileNotification, DataSubmissionFileAck> SendDsf(long acquirerId)
        {
            // MessageNumber is fixed at 0. The PMS sequence counter takes precedence. The terminal
            // counter is only advanced when no PMS is set, or when the PMS yields null. If neither
            // is set, both ids and the counter stay null.
            var request = new DataSubmissionFileNotification
            {
                AcquirerId = acquirerId,
                Ep2SpecVersion = this.communicationContext.Ep2Version,
                MessageNumber = 0,
                PmsId = this.pms?.PmsId,
                TerminalId = this.terminal?.TerminalId,
                DsfSequenceCounter = this.pms?.GetNextDsfSequenceCounter() ?? this.terminal?.GetNextDsfSequenceCounter()
            };

            var requestInformation = new MiSubmRequestInformation
            {
                AcquirerEndPoint = this.communicationContext.EndPoint,
                AcquirerPublicKey = this.communicationContext.PublicKey,
                AcquirerPublicKeyFormat = this.communicationContext.PublicKeyFormat,
                ComponentSecret = this.communicationContext.ComponentSecret,
                Ep2SpecVersion = this.communicationContext.Ep2Version,
                PublicKeyOwnerIdentifier = acquirerId.ToString("D"),
                SenderIdentifier = this.communicationContext.SenderIdentifier
            };

            var conversation = new Conversation<DataSubmissionFileNotification, DataSubmissionFileAck>();

            //ep2 serialization
            using (var serializer = this.ep2ModelRepository.CreateMiSubmSerializer(this.communicationContext.Ep2Version))
            {
                // The serializer writes into this stream. It is rewound and read back into
                // RequestXml only after Finish, because the document is incomplete before that
                // call.
                var ms = new MemoryStream();
                serializer.Start(request, ms);

                foreach (var submission in this.submissions)
                {
                    var authorisation = submission.Item1;
                    var type = submission.Item2;
                    // Every queued entry must belong to a terminal that lists this acquirer. A
                    // single entry without one aborts the whole file before anything is sent.
                    if (!authorisation.Terminal.AcquirerApplications.TryGetValue(acquirerId, out var applicationList))
                    {
                        throw new KeyNotFoundException($"No applications were found for {acquirerId} on Terminal {authorisation.Terminal.TerminalId}");
                    }

                    // The application may be null, either when the terminal lists no applications
                    // for the acquirer or when no AID matches the request. It is passed on as null
                    // to SubmissionHelper.
                    var application = applicationList?.Find(x => x.Aid == authorisation.RequestMessage.Aid);

                    // The Type recorded when the entry was added picks the batch record. The two
                    // checks are exclusive, so each entry is written exactly once.
                    if (type == typeof(BatchDataFinancial))
                    {
                        var financial = SubmissionHelper.GetSubmission<BatchDataFinancial>(authorisation, application, this.communicationContext);
                        serializer.Write(financial);
                    }

                    if (type == typeof(BatchDataOfflineAdvice))
                    {
                        var offlineAdvice = SubmissionHelper.GetSubmission<BatchDataOfflineAdvice>(authorisation, application, this.communicationContext);
                        serializer.Write(offlineAdvice);
                    }
                }

                // Finish must come before the stream is rewound, so that the notification and
                // every batch entry are closed in the XML.
                serializer.Finish();

                ms.Position = 0;
                using (var xmlReader = XmlReader.Create(ms))
                {
                    conversation.RequestXml = XDocument.Load(xmlReader);
                }

                conversation.RequestMessage = request;
            }

            // The XML hooks run on the parsed document first. The document is then written out
            // again, so their edits reach the wire. The stream hooks see those bytes next and may
            // swap the stream for another one, which is why it is passed by ref.
            ApplyBeforeSendMessageHooks(conversation.RequestXml);

            //Xml sender to send data over wire.
            Stream requestData = new MemoryStream();

            using (var xmlWriter = XmlWriter.Create(requestData))
            {
                conversation.RequestXml.WriteTo(xmlWriter);
            }

            // The stream must be rewound after writing. Otherwise the stream hooks and the sender
            // would start reading at its end.
            requestData.Position = 0;

            ApplyBeforeSendMessageStreamHooks(ref requestData);

            // Only the first Ep2HeaderOptionHook counts. With no such hook, Unspecified is used.
            var headerOption = this.hooks.OfType<Ep2HeaderOptionHook>()?.FirstOrDefault()?.HeaderOption ?? Ep2HeaderOption.Unspecified;
            var responseXmls = this.xmlMessageSender.SendData(requestInformation, requestData, headerOption);

            // This disposes whichever stream the stream hooks left in requestData, which may not
            // be the one created above.
            requestData.Dispose();

            //ep2 deserialization
            var deserializer = this.ep2ModelRepository.GetMiSubmDeserializer(communicationContext.Ep2Version);

            // Only the first returned document is used. An empty result throws here. A null entry
            // skips both branches below, and the conversation is returned with no response
            // message.
            conversation.ResponseXml = responseXmls[0];

            // An error notice always ends up in ErrorNotification. It is thrown as an exception
            // unless an Ep2ErrorValidationHook is present. In that case the after-response hooks
            // are skipped, but the conversation is still returned.
            if (conversation.ResponseXml != null && conversation.ResponseXml.IsErrorNotification())
            {
                conversation.ErrorNotification = this.GetErrorNotification(conversation.ResponseXml);

                if (!this.hooks.OfType<Ep2ErrorValidationHook>().Any())
                {
                    throw new Raldatec.EP2.Client.GenericClientInterface.Exceptions.Ep2ErrorException(conversation);
                }
            }
            else if (conversation.ResponseXml != null)
            {
                ApplyAfterResponseReceivedHooks(conversation.ResponseXml);

                try
                {
                    // A failed acknowledgement check only propagates when no IgnoreValidationHook
                    // is present. With one, ResponseMessage stays unset and the conversation is
                    // returned anyway.
                    conversation.ResponseMessage = deserializer.DeserializeDataSubmissionFileAck(responseXmls[0]);
                }
                catch (Raldatec.EP2.Common.Types.Ep2ErrorException) //Handle errors in submission separately
                {
                    // Test cases say they want to submit the file even in error cases.
                    // So just ignore the failure of deserialisation.
                    if (!this.hooks.OfType<IgnoreValidationHook>().Any())
                    {
                        throw;
                    }
                }
            }

            // These hooks run on every path that returns, including a tolerated error notice or a
            // failed deserialisation, so they must cope with an unset ResponseMessage.
            ApplyAfterResponseDeserializationHooks(conversation);

            return conversation;
        }

        /// <summary>
        /// Sets the PMS.
        /// </summary>
        /// <param name="pms">PMS that will be used to submit the DSF over the wire.</param>
        /// <returns>Valid instance of this object such that AddAuthorisation can be called further or SendDsf can be executed.</returns>
        ICanPrepareOrExecute ICanPrepare.SetPms(Pms pms)
        {
            // A PMS set here changes the ids and the sequence counter used by SendDsf. Its counter
            // takes precedence over the terminal's counter.
            this.pms = pms;
            return this;
        }

        /// <summary>
        /// Sets the terminal within which DSF will be sent.
        /// </summary>
        /// <param name="terminal">Terminal that will be used to add DSF to and DSF will be submitted from.</param>
        /// <returns>Valid instance of this object such that AddAuthorisation can be called further or SendDsf can be executed.</returns>
        ICanPrepareOrExecute ICanPrepare.SetTerminal(Terminal terminal)
        {
            // The terminal here only supplies the notification's TerminalId and a fallback
            // counter. Applications are looked up on each authorisation's own terminal.
            this.terminal = terminal;
            return this;
        }

        /// <summary>
        /// Sets the communication context.
        /// </summary>
        /// <param name="communicationContext">The communication context.</param>
        /// <returns>The client object having the given communication context.</returns>
        IMiSubmClient ICanSetCommunicationContext<IMiSubmClient>.SetCommunicationContext(CommunicationContext communicationContext)
        {
            // This can replace the context at any time before SendDsf. The version, endpoint and
            // keys are read from it when the file is sent.
            this.communicationContext = communicationContext;
            return this;
        }

        /// <summary>
        /// Adds message hooks to the ClientBase.  This can intercept messages at several stages within the SendDsf() interface and
        /// can also intercept Xml sent over the wire.
        /// </summary>
        /// <param name="hook">Hook that the client has to add to the interface before executing Send</param>
        /// <returns>Valid instance of this object such that further hooks can be added or SendDsf can be executed.</returns>
        public ICanPrepareOrExecute AddHook(IHook hook)
        {
            // Hooks are kept in the order added. Where only one hook of a kind is read, as with
            // the header option, the earliest one wins.
            this.hooks.Add(hook);
            return this;
        }
    }
}
