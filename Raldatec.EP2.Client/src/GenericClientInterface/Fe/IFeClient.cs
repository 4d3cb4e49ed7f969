using System;
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;

namespace Raldatec.EP2.Client.GenericClientInterface.Fe
{
    /// <summary>
    /// Every setter returns the same client type, so card, terminal, hooks and communication
    /// context can be chained before an authorisation call.
    /// </summary>
    public interface IFeClient : ICanAddHooks<IFeClient>, ICanSetCommunicationContext<IFeClient>
    {
        /// <summary>
        /// The card supplies the account data for each later authorisation, so it has to be set
        /// before any Authorise call.
        /// </summary>
        IFeClient SetCard(ICard card);

        /// <summary>
        /// The terminal that every following request is sent on behalf of.
        /// </summary>
        IFeClient SetTerminal(Terminal terminal);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = Purchase
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation Authorise(long acquirerId, Amount amount, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = Purchase.
        /// If the specified collection of <see cref="RestrictionsPerAid"/> is not null, values from the collection
        /// are applied to the appropriate fields (<see cref="MessageReasonCode"/>, <see cref="ServiceCode"/>,
        /// and <see cref="AmountLimitForOfflineApproval"/>).
        /// Otherwise, the appropriate template is used.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation Authorise(long acquirerId, Amount amount, RestrictionsPerAid restrictionsPerAid, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// The parameter <see cref="transactionDateTime"/> is used as transaction date and time for this transaction.
        /// If it is null, in the authorisation request message, the fields Transaction Date and Transaction Time are omitted.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = Purchase
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation Authorise(long acquirerId, Amount amount, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// If the specified collection of <see cref="RestrictionsPerAid"/> is not null, values from the collection
        /// are applied to the appropriate fields (<see cref="MessageReasonCode"/>, <see cref="ServiceCode"/> and
        /// <see cref="AmountLimitForOfflineApproval"/>). Otherwise, the appropriate template is used.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = Purchase.
        /// If the specified collection of <see cref="RestrictionsPerAid"/> is not null, values from the collection
        /// are applied to the appropriate fields (<see cref="MessageReasonCode"/>, <see cref="ServiceCode"/>,
        /// and <see cref="AmountLimitForOfflineApproval"/>).
        /// Otherwise, the appropriate template is used.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthorisePurchaseWithCashback(long acquirerId, Amount amount, Amount amountOther, RestrictionsPerAid restrictionsPerAid = null);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// This method is used to create a phone authorized transaction with the given authorisation code.
        /// If the specified <see cref="restrictionsPerAid"/> is not null, values from the collection
        /// are applied to the appropriate fields (<see cref="MessageReasonCode"/>, <see cref="ServiceCode"/>,
        /// and <see cref="AmountLimitForOfflineApproval"/>).
        /// Otherwise, the appropriate template is used.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest TransactionTypeExtension = PurchasePhoneAuthorised
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthorisePurchasePhoneAuthorised(long acquirerId, Amount amount, string authorisationCode, RestrictionsPerAid restrictionsPerAid = null);

        /// <summary>
        /// Builds on a conversation that already ran, so the first authorisation has to be done
        /// before this is called; the amount is passed on its own and need not match the original.
        /// </summary>
        AuthorisationConversation AuthoriseOnlineAdvice(AuthorisationConversation authorisationPurchaseConversation, Amount amount);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = ContinueReservation
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthoriseContinueReservation(long acquirerId, Amount amount, long transactionReferenceNumber, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.ContinueReservation);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = ContinuePreAuthorisation
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthoriseContinuePreAuthorisation(long acquirerId, Amount amount, long transactionReferenceNumber, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.ContinuePreAuthorisation);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = PartialPurchase
        /// and ServiceCode = NoRestricationsPinRequired.
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online,
        /// offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthorisePartialPurchase(long acquirerId, Amount amount, long transactionReferenceNumber, short partialPurchaseCounter, bool partialPurchaseFinalFlag);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// <br />
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = FollowOn
        /// and ServiceCode = NoRestricationsPinRequired.
        /// <br />
        /// The transaction may either have been acknowledged online and online authorised or been
        /// declined online, offline approved, or offline declined.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthoriseFollowOn(long acquirerId, Amount amount, long transactionReferenceNumber, TransactionTypeExtension transactionTypeExtension = TransactionTypeExtension.Purchase);

        /// <summary>
        /// This method authorises a transaction by sending an AuthorisationRequest message to the host system.
        /// <para>
        /// Depending on the card, the corresponding steps described in chapter 7 will be executed.
        /// </para>
        /// <para>
        /// With MessageTypeIndicator = AuthorisationRequest, TransactionTypeExtension = OnlineServiceChangePin
        /// and ServiceCode = NoRestricationsPinRequired
        /// </para>
        /// <para>
        /// The transaction may either have been acknowledged online and online authorised or been declined online.
        /// </para>
        /// </summary>
        AuthorisationConversation AuthoriseChangePinOnline(long acquirerId, string newPin);

        /// <summary>
        /// This method reverses a transaction by sending a ReversalNotification message to the host system.
        /// </summary>
        Conversation<ReversalNotification, ReversalAck> Reverse(ReversalNotification reversalNotification);

        /// <summary>
        /// This method reverses a transaction by sending a ReversalNotification message to the host system.
        /// </summary>
        Conversation<ReversalNotification, ReversalAck> Reverse(Conversation<AuthorisationRequest, AuthorisationResponse> authorisationConversation, ReversalMessageReasonCode reversalMessageReasonCode);
    }
}
