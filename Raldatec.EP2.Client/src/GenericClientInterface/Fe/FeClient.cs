/*
 * Builds ep2 FE authorisation requests and reversal notifications for a configured terminal and
 * card, sends them through an XML message sender, and turns the returned XML back into typed
 * conversation objects. Callers get a client from a CreateInstance overload, then set the terminal
 * and usually the card through the fluent setters before any Authorise or Reverse call. Each
 * public authorisation method builds an AuthorisationRequest with AuthorisationRequestHelper and
 * hands it to PerformAuthorisation, which serializes it, runs the before-send hooks, transmits,
 * deserializes and, for an ongoing EMV session, ends the card transaction. Reversals follow the
 * same order through their own Transmit overload. The context's Ep2Version picks the serializer
 * and, for reservation and pre-authorisation follow-ups, which request shape is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Raldatec.EP2.Client.GenericClientInterface.Helpers;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
using Raldatec.EP2.Client.XmlMessageSender.Fe;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EMV.Common;

namespace Raldatec.EP2.Client.GenericClientInterface.Fe
{
    /// <summary>
    /// Client for the FE message flow, on top of ClientBase. ClientBase supplies the client-side
    /// repository, the hook list, the communication context and the response handling used below.
    /// Card and terminal are mutable state held between calls, so one instance serves one
    /// terminal/card pairing at a time.
    /// </summary>
    public class FeClient : ClientBase, IFeClient
    {

        #region private attributes

        /// <summary>
        /// Sends serialized requests and returns the exchanged XML messages. After an authorisation
        /// send, its AcquirerTC, AppPANEncrypted, AppExpDateEncrypted, SessionKeyCryptogram and
        /// ECommerceCardNumberEncrypted properties are read back into the conversation during
        /// deserialization.
        /// </summary>
        private readonly IFeXmlMessageSender xmlMessageSender;
        /// <summary>
        /// Server-side repository, used here only to serialize the authorisation response that
        /// PerformAuthorisation builds locally for cards that authorise offline.
        /// </summary>
        private readonly IEp2ModelRepositoryServerSide ep2ModelRepositoryServerSide;
        /// <summary>
        /// Card used for authorisation; null until SetCard is called. Methods that validate the
        /// card throw when it is missing, while follow-on, online advice and version 0700+
        /// continuation requests can run without it.
        /// </summary>
        private ICard card;
        /// <summary>
        /// Terminal every authorisation and reversal needs; each public path checks it for null
        /// before building a request.
        /// </summary>
        private Terminal terminal;

        #endregion

        #region factory methods

        /// <summary>
        /// Uses the client-side and server-side repositories from the shared factory provider and a
        /// new FeXmlMessageSender.
        /// </summary>
        public static IFeClient CreateInstance(CommunicationContext communicationContext)
        {
            return CreateInstance(
                communicationContext,
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(),
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryServerSide()
            );
        }

        /// <summary>
        /// Takes caller-supplied repositories and creates a new FeXmlMessageSender, so tests or
        /// hosts can swap the model repositories while keeping the default transport.
        /// </summary>
        public static IFeClient CreateInstance(
            CommunicationContext communicationContext,
            IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide,
            IEp2ModelRepositoryServerSide ep2ModelRepositoryServerSide)
        {
            return CreateInstance(communicationContext, ep2ModelRepositoryClientSide, ep2ModelRepositoryServerSide, new FeXmlMessageSender());
        }

        /// <summary>
        /// Takes a caller-supplied sender with the default repositories, which lets the transport
        /// be replaced without touching serialization.
        /// </summary>
        public static IFeClient CreateInstance(CommunicationContext communicationContext, IFeXmlMessageSender xmlMessageSender)
        {
            return CreateInstance(
                communicationContext,
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryClientSide(),
                Ep2ModelRepositoryFactoryProvider.Instance.Ep2ModelRepositoryFactory.GetEp2ModelRepositoryServerSide(),
                xmlMessageSender);
        }

        /// <summary>
        /// All other overloads end here: the client is constructed, then the communication context
        /// is set through the same fluent setter callers can use later.
        /// </summary>
        public static IFeClient CreateInstance(
            CommunicationContext communicationContext,
            IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide,
            IEp2ModelRepositoryServerSide ep2ModelRepositoryServerSide,
            IFeXmlMessageSender xmlMessageSender)
        {
            var client = new FeClient(ep2ModelRepositoryClientSide, ep2ModelRepositoryServerSide, xmlMessageSender);
            return client.SetCommunicationContext(communicationContext);
        }

        /// <summary>
        /// Private so instances come only from CreateInstance, which always sets a communication
        /// context right after construction.
        /// </summary>
        private FeClient(
            IEp2ModelRepositoryClientSide ep2ModelRepositoryClientSide,
            IEp2ModelRepositoryServerSide ep2ModelRepositoryServerSide,
            IFeXmlMessageSender xmlMessageSender) : base(ep2ModelRepositoryClientSide)
        {
            this.xmlMessageSender = xmlMessageSender;
            this.ep2ModelRepositoryServerSide = ep2ModelRepositoryServerSide;
        }

        #endregion
        
        #region public methods

        /// <summary>
        /// Hooks are appended in call order; the same hook added twice stays in the list twice.
        /// </summary>
        public IFeClient AddHook(IHook hook)
        {
            hooks.Add(hook);
            return this;
        }

        /// <summary>
        /// Replacing the context affects every later call: endpoint, keys, sender identifier and
        /// the Ep2Version that picks serializers and request shapes.
        /// </summary>
        public IFeClient SetCommunicationContext(CommunicationContext communicationContext)
        {
            this.communicationContext = communicationContext;
            return this;
        }

        /// <summary>
        /// Replaces the card for later authorisations; conversations already returned keep the card
        /// they captured.
        /// </summary>
        public IFeClient SetCard(ICard card)
        {
            this.card = card;
            return this;
        }

        /// <summary>
        /// The terminal supplies terminal ID, acquirer applications, configuration data and the
        /// transaction sequence counter used by online advice.
        /// </summary>
        public IFeClient SetTerminal(Terminal terminal)
        {
            this.terminal = terminal;
            return this;
        }

        #endregion
        #region authorisations

        /// <summary>
        /// Stamps the transaction with the current local time and forwards to the explicit-time
        /// overload.
        /// </summary>
        public AuthorisationConversation Authorise(
            long acquirerId,
            Amount amount,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase)
        {
            return Authorise(
                acquirerId,
                amount,
                DateTimeOffset.Now,
                transactionTypeExtension);
        }

        /// <summary>
        /// Lets callers fix the transaction date and time, for example to replay a known
        /// transaction. It goes through InternalAuthorise with no restrictions, no other amount and
        /// no authorisation code.
        /// </summary>
        public AuthorisationConversation Authorise(long acquirerId,
            Amount amount,
            DateTimeOffset transactionDateTime,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase)
        {
            return InternalAuthorise(
                acquirerId,
                amount,
                transactionDateTime,
                transactionTypeExtension);
        }

        /// <summary>
        /// Accepts only transaction types that carry restrictions per AID. Cashback and
        /// phone-authorised purchases are turned away with a message naming their dedicated
        /// methods, because those need extra data this signature cannot take. Any other type
        /// outside OnlineAdvice, Cash, Purchase and PurchaseMailOrder is rejected generically.
        /// </summary>
        public AuthorisationConversation Authorise(
            long acquirerId,
            Amount amount,
            RestrictionsPerAid restrictionsPerAid,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase)
        {
            if (restrictionsPerAid == null)
            {
                throw new ArgumentNullException("restrictionsPerAid");
            }

            if (transactionTypeExtension == TransactionTypeExtension.PurchaseWithCashback)
            {
                throw new ArgumentException(
                    string.Format(
                        "Transaction type {0} not support by this method. Use {1}.",
                        transactionTypeExtension,
                        "AuthorisePurchaseWithCashback"),
                    "transactionTypeExtension");
            }

            if (transactionTypeExtension == TransactionTypeExtension.PurchasePhoneAuthorised)
            {
                throw new ArgumentException(
                    string.Format(
                        "Transaction type {0} not support by this method. Use {1}.",
                        transactionTypeExtension,
                        "AuthorisePurchasePhoneAuthorised"),
                    "transactionTypeExtension");
            }

            // Whitelist check. Cashback and phone-authorised purchases are already caught above,
            // so this only gives a different message for types such as Credit.
            if (transactionTypeExtension != TransactionTypeExtension.OnlineAdvice
                && transactionTypeExtension != TransactionTypeExtension.Cash
                && transactionTypeExtension != TransactionTypeExtension.Purchase
                && transactionTypeExtension != TransactionTypeExtension.PurchaseMailOrder)
            {
                throw new ArgumentException(
                    string.Format(
                        "Transaction type {0} does not support restrictions per AID.", transactionTypeExtension),
                    "transactionTypeExtension");
            }

            return InternalAuthorise(
                acquirerId, amount, DateTimeOffset.Now, transactionTypeExtension, restrictionsPerAid);
        }

        /// <summary>
        /// The other amount is mandatory here and goes to the request helper together with the main
        /// amount; restrictions per AID are optional.
        /// </summary>
        public AuthorisationConversation AuthorisePurchaseWithCashback(
            long acquirerId, Amount amount, Amount amountOther, RestrictionsPerAid restrictionsPerAid = null)
        {
            if (amountOther == null)
            {
                throw new ArgumentNullException("amountOther");
            }

            return InternalAuthorise(
                acquirerId, amount, DateTimeOffset.Now, TransactionTypeExtension.PurchaseWithCashback,
                restrictionsPerAid, amountOther);
        }

        public AuthorisationConversation AuthorisePurchasePhoneAuthorised(
            long acquirerId, Amount amount, string authorisationCode, RestrictionsPerAid restrictionsPerAid = null)
        {
            // Both null and empty codes are rejected, so a phone-authorised purchase always
            // carries a code, which InternalAuthorise copies onto the request.
            if (string.IsNullOrEmpty(authorisationCode))
            {
                throw new ArgumentNullException("authorisationCode");
            }

            return InternalAuthorise(
                acquirerId, amount, DateTimeOffset.Now, TransactionTypeExtension.PurchasePhoneAuthorised, 
                restrictionsPerAid, null, authorisationCode);
        }

        /// <summary>
        /// Builds a follow-up from an earlier OnlineAdvice authorisation. It needs no card
        /// validation, so no application is passed and the transmitted request has no acquirer TC
        /// data object list. The terminal must be the one that produced the original request.
        /// </summary>
        public AuthorisationConversation AuthoriseOnlineAdvice(
            AuthorisationConversation authorisationPurchaseConversation, Amount amount)
        {
            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            // Only conversations whose request used the OnlineAdvice type can be continued; a
            // plain purchase conversation is rejected here.
            if (authorisationPurchaseConversation.RequestMessage.TransactionTypeExtension != TransactionTypeExtension.OnlineAdvice)
            {
                throw new ArgumentException(
                    string.Format(
                        "Cannot run online advice for this authorisation. "
                        + "Expected transaction type extension for {0} is {1}, but type was {2}.",
                        "authorisationPurchaseConversation", 
                        TransactionTypeExtension.OnlineAdvice,
                        authorisationPurchaseConversation.RequestMessage.TransactionTypeExtension));
            }

            // Compares terminal IDs so the advice is sent from the same terminal as the original
            // authorisation; a different terminal set via SetTerminal makes this throw.
            if (terminal.TerminalId != authorisationPurchaseConversation.RequestMessage.TerminalId)
            {
                throw new ArgumentException(
                    "Cannot run online advice for this authorisation. The terminal ID of the authorisation (" 
                    + authorisationPurchaseConversation.RequestMessage.TerminalId 
                    + ") does not match the terminal ID of the current terminal (" + terminal.TerminalId + ").");
            }

            // Takes the next sequence counter from the terminal, so each call advances the counter
            // even if sending later fails.
            var authorisationRequest = AuthorisationRequestHelper.GetOnlineAdviceRequest(
                communicationContext.Ep2Version,
                authorisationPurchaseConversation,
                amount,
                terminal.GetNextTransactionSequenceCounter());

            // The acquirer ID comes from the built request, which the helper derives from the
            // original conversation instead of a separate argument.
            return PerformAuthorisation(authorisationRequest, authorisationRequest.AcquirerId, null);
        }

        /// <summary>
        /// Continues a reservation identified by its transaction reference number. The Ep2Version
        /// string is parsed as an integer, so "0610" gives 610 and a non-numeric version makes
        /// int.Parse throw before any other check. Below 700 the request is a normal authorisation
        /// with the reference number attached; from 700 a dedicated continuation request is built
        /// without the card.
        /// </summary>
        public AuthorisationConversation AuthoriseContinueReservation(
            long acquirerId,
            Amount amount,
            long transactionReferenceNumber,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.AuthorisationReservation)
        {
            var ep2Version = int.Parse(communicationContext.Ep2Version);

            // Cancel completion through an authorisation is accepted only when the parsed version
            // equals exactly 610; for example "0700" gives 700 and is rejected here.
            if (transactionTypeExtension == TransactionTypeExtension.ReservationCancelCompletion && ep2Version != 610)
            {
                throw new ArgumentException(
                    "Processing of Cancel Reservation with an authorisation is only allowed for ep2 version 0610. "
                    + "With TNL 256, this must be processed as reversal for all other ep2 versions.",
                    "transactionTypeExtension");
            }

            // Six types may continue a reservation, including plain Authorisation and
            // AuthorisationReservation; anything else is rejected before the terminal check.
            if (transactionTypeExtension != TransactionTypeExtension.ReservationDeliveryConfirm
                && transactionTypeExtension != TransactionTypeExtension.Authorisation
                && transactionTypeExtension != TransactionTypeExtension.ReservationPartialCompletion
                && transactionTypeExtension != TransactionTypeExtension.AuthorisationReservation
                && transactionTypeExtension != TransactionTypeExtension.ReservationCompletion
                && transactionTypeExtension != TransactionTypeExtension.ReservationCancelCompletion)
            {
                throw new ArgumentException(
                    string.Format(
                        "The transaction type '{0}' cannot continue a reservation.", transactionTypeExtension),
                    "transactionTypeExtension");
            }

            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            IApplication application = null;

            AuthorisationRequest authorisationRequest;

            if (ep2Version < 700)
            {
                // The 0610 cancel request is built from acquirer, terminal and reference number
                // alone, so it works without a card and sends no application.
                if (transactionTypeExtension == TransactionTypeExtension.ReservationCancelCompletion &&
                    ep2Version == 610)
                {
                    authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestCancelReservation0610(
                        communicationContext.Ep2Version, acquirerId, terminal, transactionReferenceNumber);
                }
                else
                {
                    // Validation comes before the helper call because the helper reads the card,
                    // and the returned application supplies the acquirer TC data object list for
                    // sending.
                    application = ValidateCardAndApplication(acquirerId);

                    authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequest(
                        card,
                        communicationContext.Ep2Version,
                        acquirerId,
                        terminal,
                        amount,
                        DateTimeOffset.Now,
                        transactionTypeExtension,
                        null);

                    // The helper builds a fresh authorisation, so the reservation link exists only
                    // because the reference number is set here, before PerformAuthorisation
                    // serializes the request.
                    authorisationRequest.TransactionReferenceNumber = transactionReferenceNumber;
                }
            }
            else
            {
                // From version 0700 onward the continuation request carries the type and reference
                // number itself and takes no card, so the application stays null.
                authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestReservationContinue(
                    communicationContext.Ep2Version,
                    acquirerId,
                    terminal,
                    transactionTypeExtension,
                    transactionReferenceNumber,
                    amount);
            }

            return PerformAuthorisation(authorisationRequest, acquirerId, application);
        }

        /// <summary>
        /// Continues a pre-authorisation with Finalise, Increment or Complete. Below version 0710
        /// the card must be an ECommerceCard registered on the terminal for the acquirer; from 0710
        /// the request is built without card or application.
        /// </summary>
        public AuthorisationConversation AuthoriseContinuePreAuthorisation(
            long acquirerId,
            Amount amount,
            long transactionReferenceNumber,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.PreauthorisationComplete)
        {
            var ep2Version = int.Parse(communicationContext.Ep2Version);

            if (transactionTypeExtension != TransactionTypeExtension.PreauthorisationFinalise
                && transactionTypeExtension != TransactionTypeExtension.PreauthorisationIncrement
                && transactionTypeExtension != TransactionTypeExtension.PreauthorisationComplete)
            {
                throw new ArgumentException(
                    string.Format(
                        "This transaction type '{0}' cannot continue a pre-authorisation.", transactionTypeExtension),
                    "transactionTypeExtension");
            }

            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            IApplication application = null;
            // Local card shadows the field, so the request helper gets null from version 0710
            // onward even when a card is set.
            ECommerceCard card = null;

            if (ep2Version < 710)
            {
                // Runs before the cast so a missing card raises its own error; that also keeps
                // this.card non-null when the error message below reads its type.
                application = ValidateCardAndApplication(acquirerId);

                card = this.card as ECommerceCard;
                if (card == null)
                {
                    throw new ArgumentException(
                        "Card is of type '" + this.card.GetType().FullName + "', but type '"
                        + typeof(ECommerceCard).FullName + "' expected.");
                }
            }

            // The same helper serves all three pre-authorisation continuation types and reads the
            // card only when one was passed.
            var authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestPreAuthorisationContinue(
                communicationContext.Ep2Version,
                acquirerId,
                terminal,
                card,
                transactionTypeExtension,
                transactionReferenceNumber,
                amount,
                DateTimeOffset.Now);

            return PerformAuthorisation(authorisationRequest, acquirerId, application);
        }

        /// <summary>
        /// Sends one step of a partial purchase against an earlier reference number. The card and
        /// version rules match AuthoriseContinuePreAuthorisation, but the type is fixed to
        /// PartialPurchase and the counter and final flag are added to the request.
        /// </summary>
        public AuthorisationConversation AuthorisePartialPurchase(
            long acquirerId,
            Amount amount,
            long transactionReferenceNumber,
            short partialPurchaseCounter,
            bool partialPurchaseFinalFlag)
        {
            var ep2Version = int.Parse(communicationContext.Ep2Version);

            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            IApplication application = null;
            ECommerceCard card = null;

            // As with pre-authorisation continuation, only versions below 0710 need a validated
            // ECommerceCard; for example "0700" parses to 700 and takes this branch.
            if (ep2Version < 710)
            {
                application = ValidateCardAndApplication(acquirerId);

                card = this.card as ECommerceCard;
                if (card == null)
                {
                    throw new ArgumentException(
                        "Card is of type '" + this.card.GetType().FullName + "', but type '"
                        + typeof(ECommerceCard).FullName + "' expected.");
                }
            }

            var authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestPreAuthorisationContinue(
                communicationContext.Ep2Version,
                acquirerId,
                terminal,
                card,
                TransactionTypeExtension.PartialPurchase,
                transactionReferenceNumber,
                amount,
                DateTimeOffset.Now);

            // Counter and final flag are set after the helper builds the request but before
            // PerformAuthorisation serializes it, so both reach the transmitted XML.
            authorisationRequest.PartialPurchaseCounter = partialPurchaseCounter;

            authorisationRequest.PartialPurchaseFinalFlag = partialPurchaseFinalFlag;

            return PerformAuthorisation(authorisationRequest, acquirerId, application);
        }

        /// <summary>
        /// Runs a follow-on transaction that refers to an earlier one by its reference number. It
        /// needs no card, so no application is passed. Only Purchase, Credit and Recurring are
        /// accepted; any other type throws before the terminal is checked.
        /// </summary>
        public AuthorisationConversation AuthoriseFollowOn(
            long acquirerId,
            Amount amount,
            long transactionReferenceNumber,
            TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase)
        {
            switch (transactionTypeExtension)
            {
                case TransactionTypeExtension.Purchase:
                case TransactionTypeExtension.Credit:
                case TransactionTypeExtension.Recurring:
                    {
                        if (terminal == null)
                        {
                            throw new ApplicationException("Cannot run authorisation without terminal.");
                        }

                        var authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestFollowOn(
                            communicationContext.Ep2Version,
                            acquirerId,
                            terminal,
                            transactionTypeExtension,
                            transactionReferenceNumber,
                            amount);

                        return PerformAuthorisation(authorisationRequest, acquirerId, null);
                    }

                default:
                    throw new ArgumentException(
                        string.Format(
                            "The transaction type '{0}' cannot be used for a Follow-On transaction. " +
                            "Follow-On transactions have to be of type Purchase, Credit or Recurring.",
                            transactionTypeExtension),
                        "transactionTypeExtension");
            }
        }

        /// <summary>
        /// Sends an online PIN change for the current card. Validation runs before the PinCard
        /// cast, so a missing card fails with the card error and the cast message can safely read
        /// the card's type.
        /// </summary>
        public AuthorisationConversation AuthoriseChangePinOnline(long acquirerId, string newPin)
        {
            if (string.IsNullOrEmpty(newPin))
            {
                throw new ArgumentException("Cannot be null or empty", "newPin");
            }

            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            var application = ValidateCardAndApplication(acquirerId);

            // Only PinCard instances can supply what the change-PIN request needs; other card
            // types are rejected after application validation succeeded.
            var pinCard = card as PinCard;
            if (pinCard == null)
            {
                throw new ApplicationException("Can only run change pin for cards of type " + typeof(PinCard).FullName +
                                               ", but card is of type " + card.GetType().FullName + ".");
            }

            var authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequestChangePinOnline(
                pinCard,
                communicationContext.Ep2Version,
                acquirerId,
                terminal,
                newPin);

            return PerformAuthorisation(authorisationRequest, acquirerId, application);
        }

        #endregion
        #region reversals

        /// <summary>
        /// Builds a reversal notification from a finished authorisation conversation and the given
        /// reason code, using the current terminal, then sends it through the notification
        /// overload.
        /// </summary>
        public Conversation<ReversalNotification, ReversalAck> Reverse(
            Conversation<AuthorisationRequest, AuthorisationResponse> authorisationConversation,
            ReversalMessageReasonCode reversalMessageReasonCode)
        {
            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            var reversalNotification = AuthorisationRequestHelper.GetReversalNotificationFromAuthorisation(
                communicationContext.Ep2Version,
                terminal,
                authorisationConversation,
                reversalMessageReasonCode);

            return Reverse(reversalNotification);    
        }

        /// <summary>
        /// Follows the same order as PerformAuthorisation: serializer by version, serialize, hooks,
        /// transmit, then deserialize. The serializer is passed as the helper object because
        /// DeserializeReversalAck casts it back to IFeSerializerClientSide.
        /// </summary>
        public Conversation<ReversalNotification, ReversalAck> Reverse(ReversalNotification reversalNotification)
        {
            if (reversalNotification == null)
            {
                throw new ArgumentNullException("reversalNotification");
            }

            IFeSerializerClientSide serializer = ep2ModelRepository.GetFeSerializer(communicationContext.Ep2Version);

            var conversation = PrepareReversalConversation(serializer, reversalNotification);

            // Hooks get the serialized request XML after serialization and before transmission.
            ApplyBeforeSendMessageHooks(conversation.RequestXml);

            Transmit(conversation);

            HandleResponse(conversation, DeserializeReversalAck, serializer);

            return conversation;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Shared path for the plain, restricted, cashback and phone-authorised entry points. After
        /// the terminal check and card/application validation, it builds the base request with the
        /// helper, then sets authorisation code and restrictions per AID. Both stay null for a
        /// plain purchase.
        /// </summary>
        private AuthorisationConversation InternalAuthorise(
            long acquirerId,
            Amount amount,
            DateTimeOffset transactionDateTime,
            TransactionTypeExtension transactionTypeExtension,
            RestrictionsPerAid restrictionsPerAid = null,
            Amount amountOther = null,
            string authorisationCode = null)
        {
            if (terminal == null)
            {
                throw new ApplicationException("Cannot run authorisation without terminal.");
            }

            var application = ValidateCardAndApplication(acquirerId);

            var authorisationRequest = AuthorisationRequestHelper.GetAuthorisationRequest(
                card, communicationContext.Ep2Version, acquirerId, terminal, amount, transactionDateTime, transactionTypeExtension, amountOther);
            // Both properties are assigned after the helper returns so the helper needs no extra
            // parameters; they must be set before PerformAuthorisation serializes the request.
            authorisationRequest.AuthorisationCode = authorisationCode;
            authorisationRequest.RestrictionsPerAid = restrictionsPerAid;

            return PerformAuthorisation(authorisationRequest, acquirerId, application);
        }

        /// <summary>
        /// Central authorisation pipeline. It serializes the request into a new conversation, runs
        /// the hooks, then either sends it or, for a card flagged to authorise offline, hands it to
        /// the sender without sending and builds the response locally. The response is deserialized
        /// through HandleResponse, and an ongoing EMV session is then ended with the issuer data,
        /// with the resulting cryptogram data stored on the conversation.
        /// </summary>
        private AuthorisationConversation PerformAuthorisation(
            AuthorisationRequest authorisationRequest,
            long acquirerId,
            IApplication application
        )
        {
            IFeSerializerClientSide serializer = ep2ModelRepository.GetFeSerializer(communicationContext.Ep2Version);

            var authorisationConversation = PrepareAuthorisationConversation(serializer, authorisationRequest);

            ApplyBeforeSendMessageHooks(authorisationConversation.RequestXml);

            // Cards that implement ICanAuthoriseOffline and have AuthoriseOffline set skip the
            // network exchange; IsOfflineApproved decides the outcome of the locally built
            // response.
            var offlineCard = card as ICanAuthoriseOffline;
            if (offlineCard != null && offlineCard.AuthoriseOffline)
            {
                // Transmit is still called with DontSend set, so the sender still receives the
                // request information, application data and fields to decrypt.
                Transmit(authorisationConversation, acquirerId, application, true);
                var authorisationResponse =
                    AuthorisationRequestHelper.GetOfflineAuthorisationResponseFromAuthorisationRequest(
                        authorisationRequest, offlineCard.IsOfflineApproved);

                // Transmit has just set ResponseXml to null on this path, so this assignment has
                // to follow it. The response is serialized with the server-side serializer,
                // because the client-side one only produces requests here.
                var serializationResponse = ep2ModelRepositoryServerSide.GetFeSerializer(
                    communicationContext.Ep2Version)
                    .SerializeAuthorisationResponse(authorisationResponse);

                authorisationConversation.ResponseXml = serializationResponse.Xml;
            }
            else
            {
                Transmit(authorisationConversation, acquirerId, application);
            }


            // The helper object bundles the serializer with the conversation;
            // DeserializeAuthorisationResponse casts it back to DeserializationInformation, so the
            // type passed here must match that cast.
            HandleResponse(authorisationConversation, DeserializeAuthorisationResponse,
                new DeserializationInformation
                {
                    Serializer = serializer, 
                    AuthorisationConversation = authorisationConversation
                });

            // The EMV card session is completed only when the response is not an error
            // notification and the request used an EMV POS entry mode; this reads ResponseMessage,
            // so it has to come after deserialization.
            if (!authorisationConversation.ResponseXml.IsErrorNotification()
                && authorisationRequest.PosEntryMode.IsEmv())
            {
                var emvCard = card as EmvCardBase;
                // Requires a session still marked as ongoing, so a card that has no session or
                // already ended one is left untouched.
                if (emvCard != null && emvCard.CurrentEmvSession != null && emvCard.CurrentEmvSession.TransactionOngoing)
                {
                    // A missing authorised amount in the response counts as 0. The other amount
                    // stays null when absent, while currency, date and type come from the original
                    // request.
                    var cpaTerminalDataElementsForAcGeneration = emvCard.GetTerminalDataToEndSession(
                        authorisationConversation.ResponseMessage.AmountAuthorised?.Value ?? 0L,
                        authorisationConversation.ResponseMessage.AmountOther?.Value,
                        authorisationRequest.AmountAuthorised.CurrencyCode,
                        terminal.TerminalConfigData.TerminalCountryCode,
                        authorisationRequest.TransactionDateTime,
                        authorisationRequest.TransactionTypeExtension);
                    // Ends the card transaction with the issuer authentication data and issuer
                    // script from the response, requesting a transaction certificate as the
                    // cryptogram type.
                    emvCard.EndTransaction(
                        authorisationConversation.ResponseMessage.IssuerAuthenticationData,
                        cpaTerminalDataElementsForAcGeneration,
                        authorisationConversation.ResponseMessage.IssuerScript,
                        CryptogramInformationData.TransactionCertificate);
                    // Copies the second application cryptogram, the cryptogram information data as
                    // a single byte, and the issuer application data from the session, which the
                    // EndTransaction call above completed.
                    authorisationConversation.ApplicationCryptogram = emvCard.CurrentEmvSession.Ac2;
                    authorisationConversation.CryptogramInformationData = new[]
                    {(byte) emvCard.CurrentEmvSession.CryptogramInformationData};
                    authorisationConversation.IssuerApplicationData = emvCard.CurrentEmvSession.IssuerApplicationData;
                }
            }

            return authorisationConversation;
        }

        /// <summary>
        /// Finds the terminal application that matches the card's AID for the given acquirer. The
        /// terminal is read without a null check, so callers must check it first, as every caller
        /// here does. Errors are thrown when the card is missing, when the terminal has no entry
        /// for the acquirer, or when no application has the card's AID.
        /// </summary>
        private IApplication ValidateCardAndApplication(long acquirerId)
        {
            if (card == null)
            {
                throw new ApplicationException("Cannot run authorisation without card.");
            }

            // FirstOrDefault on key/value pairs returns a default pair whose Value is null when
            // nothing matches, which is why the next check tests Value rather than the pair.
            var acquirerApplications = terminal.AcquirerApplications.FirstOrDefault(aa => aa.Key == acquirerId);
            if (acquirerApplications.Value == null)
            {
                throw new ApplicationException(
                    string.Format(
                        "Temrinal {0} has no applications for acquirer {1}.",
                        terminal.TerminalId,
                        acquirerId));
            }

            // Only the first application with the card's AID is returned; a second one with the
            // same AID is never considered.
            var application = acquirerApplications.Value.FirstOrDefault(a => a.Aid == card.Aid);
            if (application == null)
            {
                throw new ApplicationException("Terminal " + terminal.TerminalId +
                                               " does not have an application with AID " + card.Aid);
            }
            return application;
        }

        /// <summary>
        /// Sends an authorisation through the sender and stores the response XML. With
        /// dontSendAuthorisationRequest set, the sender is still called, the count check is skipped
        /// and the response is left null for the offline path to fill.
        /// </summary>
        private void Transmit(
            AuthorisationConversation conversation,
            long acquirerId,
            IApplication application,
            bool dontSendAuthorisationRequest = false
        )
        {
            // The acquirer ID is formatted with "D", so 123 becomes "123". The acquirer TC data
            // object list is included only when an application was validated and is null for
            // follow-on, online advice and version 0700/0710+ continuation calls.
            var requestInformation = new FeRequestInformation
            {
                AcqTcDol = application != null ? application.AcquirerTransactionCertificateDataObjectList : null,
                AcquirerEndPoint = communicationContext.EndPoint,
                AcquirerPublicKey = communicationContext.PublicKey,
                AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
                ComponentSecret = communicationContext.ComponentSecret,
                Ep2SpecVersion = communicationContext.Ep2Version,
                PublicKeyOwnerIdentifier = acquirerId.ToString("D"),
                SenderIdentifier = communicationContext.SenderIdentifier,
                DontSend = dontSendAuthorisationRequest
            };

            XElement additionalFieldsToDecrypt = null;
            // With a card set, an AdditionalFieldsToDecrypt element is always sent, holding Base64
            // PAN and expiry date children only where the card returned bytes; it can be empty.
            // Without a card, null is passed.
            if (card != null)
            {
                additionalFieldsToDecrypt = new XElement("AdditionalFieldsToDecrypt");
                var panBytes = card.GetPanBytes();
                if (panBytes != null)
                {
                    var appPan = new XElement("AppPAN",
                        Convert.ToBase64String(panBytes));
                    additionalFieldsToDecrypt.Add(appPan);
                }

                var expDateBytes = card.GetApplicationExpirationDateBytes();
                if (expDateBytes != null)
                {
                    var appExpDate = new XElement("AppExpDate",
                        Convert.ToBase64String(expDateBytes));
                    additionalFieldsToDecrypt.Add(appExpDate);
                }
            }

            var xmlMessages = xmlMessageSender.SendAuthorisationRequest(
                requestInformation,
                conversation.RequestXml.Root,
                additionalFieldsToDecrypt);

            // The sender's list must hold at least two messages, and the second is taken as the
            // response; with fewer than two the call fails instead of storing a partial result.
            if (xmlMessages.Count < 2 && !dontSendAuthorisationRequest)
            {
                throw new ApplicationException("Invalid response from " + xmlMessageSender.GetType().FullName
                                               + " during authorisation. Expected at least two xml messages.");
            }

            conversation.ResponseXml = dontSendAuthorisationRequest ? null : xmlMessages[1];
        }

        /// <summary>
        /// Reversal counterpart of the authorisation Transmit. It takes the acquirer ID from the
        /// notification itself, sends no application data or fields to decrypt, and always requires
        /// at least two returned messages, storing the second as the response.
        /// </summary>
        private void Transmit(Conversation<ReversalNotification, ReversalAck> conversation)
        {
            var requestInformation = new FeRequestInformation
            {
                AcquirerEndPoint = communicationContext.EndPoint,
                AcquirerPublicKey = communicationContext.PublicKey,
                AcquirerPublicKeyFormat = communicationContext.PublicKeyFormat,
                ComponentSecret = communicationContext.ComponentSecret,
                Ep2SpecVersion = communicationContext.Ep2Version,
                PublicKeyOwnerIdentifier = conversation.RequestMessage.AcquirerId.ToString("D"),
                SenderIdentifier = communicationContext.SenderIdentifier
            };
           
            var xmlMessages = xmlMessageSender.SendReversalNotification(
                requestInformation,
                conversation.RequestXml.Root);

            if (xmlMessages.Count < 2)
            {
                throw new ApplicationException("Invalid response from " + xmlMessageSender.GetType().FullName
                                               + " during reversal. Expected at least two xml messages.");
            }

            conversation.ResponseXml = xmlMessages[1];
        }

        /// <summary>
        /// Serializes the request and starts the conversation with the current terminal and card,
        /// so later SetCard or SetTerminal calls do not change a conversation already returned.
        /// </summary>
        private AuthorisationConversation PrepareAuthorisationConversation(
            IFeSerializerClientSide serializer,
            AuthorisationRequest authorisationRequest)
        {
            var serializedResponse = serializer.SerializeAuthorisationRequest(authorisationRequest);

            return new AuthorisationConversation
            {
                RequestMessage = authorisationRequest,
                RequestXml = serializedResponse.Xml,
                Terminal = terminal,
                Card = card
            };
        }

        /// <summary>
        /// Serializes the notification into a new conversation; unlike authorisations, reversal
        /// conversations do not record terminal or card.
        /// </summary>
        private Conversation<ReversalNotification, ReversalAck> PrepareReversalConversation(
            IFeSerializerClientSide serializer,
            ReversalNotification reversalNotification)
        {
            var serializedResponse = serializer.SerializeReversalNotification(reversalNotification);

            return new Conversation<ReversalNotification, ReversalAck>
            {
                RequestMessage = reversalNotification,
                RequestXml = serializedResponse.Xml
            };
        }
        #endregion
        #region Serializer

        /// <summary>
        /// Fills the response from the returned XML, then copies values the sender produced during
        /// Transmit, so it can only run after sending. The response's transaction type is
        /// overwritten with the request's type, so callers can rely on both sides matching. The
        /// expiration date is null when no card is set.
        /// </summary>
        private void DeserializeAuthorisationResponse(
            Conversation<AuthorisationRequest, AuthorisationResponse> authorisationConversation, 
            object serializationHelper)
        {
            var deserializationInfo = (DeserializationInformation)serializationHelper;
            authorisationConversation.ResponseMessage = deserializationInfo.Serializer.DeserializeAuthorisationResponse(
                    authorisationConversation.ResponseXml,
                    new List<Model.Security.EncryptedDataElementExpanded>());
            authorisationConversation.ResponseMessage.TransactionTypeExtension =
                authorisationConversation.RequestMessage.TransactionTypeExtension;

            deserializationInfo.AuthorisationConversation.AcquirerTransactionCertificate =
                xmlMessageSender.AcquirerTC;
            deserializationInfo.AuthorisationConversation.ApplicationPanEncrypted =
                xmlMessageSender.AppPANEncrypted;
            deserializationInfo.AuthorisationConversation.ApplicationExpirationDate = card?.GetApplicationExpirationDate();
            deserializationInfo.AuthorisationConversation.ApplicationExpirationDateEncrypted =
                xmlMessageSender.AppExpDateEncrypted;
            deserializationInfo.AuthorisationConversation.SessionKeyCryptogram =
                xmlMessageSender.SessionKeyCryptogram;

            // The encrypted card number is written back onto the request's e-commerce card number
            // only when the request carried one.
            if (authorisationConversation.RequestMessage.ECommerceCardNumber != null)
            {
                authorisationConversation.RequestMessage.ECommerceCardNumber.Ciphertext =
                    xmlMessageSender.ECommerceCardNumberEncrypted;
            }
        }

        /// <summary>
        /// Counterpart for reversals: the helper object is the serializer itself, as Reverse passes
        /// it to HandleResponse, not a DeserializationInformation.
        /// </summary>
        private void DeserializeReversalAck(
            Conversation<ReversalNotification, ReversalAck> conversation,
            object serializationHelper)
        {
            var serializer = (IFeSerializerClientSide) serializationHelper;
            conversation.ResponseMessage = serializer.DeserializeReversalAck(
                conversation.ResponseXml,
                new List<Model.Security.EncryptedDataElementExpanded>());
        }

        #endregion

    }
}
