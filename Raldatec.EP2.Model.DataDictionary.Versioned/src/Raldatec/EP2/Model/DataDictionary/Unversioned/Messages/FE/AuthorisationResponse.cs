using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE
{
    /// <summary>
    /// Defines a authorisation response message
    /// </summary>
    public class AuthorisationResponse : Message
    {
        /// <summary>
        /// The name of the message
        /// </summary>
        public new const string Name = "authrsp";

        /// <summary>
        /// The name that messages of this class get, when they are deferred
        /// </summary>
        public new const string DeferredName = "dfrdauthrsp";

        /// <summary>
        /// unique identifier for the acquirer
        /// </summary>
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AdditionalInfo
        /// </summary>
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Amount which has been authorised by the acquirer.
        /// </summary>
        public Amount AmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets AmountAvailable
        /// </summary>
        public Amount AmountAvailable { get; set; }

        /// <summary>
        /// amount in the customer format.
        /// </summary>
        public Amount AmountOther { get; set; }

        /// <summary>
        /// Gets or sets AmountReservation
        /// </summary>
        public Amount AmountReservation { get; set; }

        /// <summary>
        /// identifier for this transaction, authorisation code
        /// </summary>
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// This field contains the authorisation response code, which denote if a transaction has been authorised or
        /// denied and if it is an online or offline approval or decline. Valid authorisation response codes are documented
        /// in EP² specification. The value is also exchanged with the EMV card based on it -s EMV spec version.
        /// </summary>
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Gets or sets AuthorisationResult
        /// </summary>
        public AuthorisationResult AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets AsrpData
        /// </summary>
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// balance expiry date
        /// </summary>
        public ExpirationDate BalanceExpirationDate { get; set; }

        /// <summary>
        /// card type ID of the card, established by scheme, card issuing management
        /// </summary>
        public short? CardType { get; set; }

        /// <summary>
        /// The cardholder.
        /// </summary>
        public string Cardholder { get; set; }

        /// <summary>
        /// Gets or sets CustomerData
        /// </summary>
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// Gets or sets Installment
        /// </summary>
        public Installment Installment { get; set; }

        /// <summary>
        /// The authorisation data provided by the card used during the generation of the TC or AAC.
        /// </summary>
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// Gets or sets IssuerScript
        /// </summary>
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// last 4 digits of the cardnumber
        /// </summary>
        public string LastFourDigitsOfPan { get; set; }

        /// <summary>
        /// Gets or sets OriginalReservationData
        /// </summary>
        public OriginalReservationData OriginalReservationData { get; set; }

        /// <summary>
        /// Gets or sets OriginalReservationEmvData
        /// </summary>
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Gets or sets OriginalTransactionData
        /// </summary>
        public OriginalTransactionData OriginalTransactionData { get; set; }

        /// <summary>
        /// Original transaction reference number received from the original Pre-Authorisation response message.
        /// </summary>
        public long? OriginalTransactionReferenceNumber { get; set; }

        /// <summary>
        /// This is the PAN on file of the main card, the cardholder has replaced with a token.
        /// </summary>
        public string PaymentAccountReference { get; set; }

        /// <summary>
        /// The PIN retry counter
        /// </summary>
        public short? PinRetryCounter { get; set; }

        /// <summary>
        /// Gets or sets PreAuthorisationExpirationDate
        /// </summary>
        public ExpirationDate PreAuthorisationExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets RestrictionsPerAid
        /// </summary>
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// scheme transaction Identifier for void/reversal parameter in exchange with external schems e.g VISA, MC
        /// </summary>
        public string SchemeTransactionIdentifier { get; set; }

        /// <summary>
        /// the sub brand of the card this value can be included in the authorisation response to the POS to display a
        /// specific logo (located in contactless kernel group 9). SubBrand can be customised and has to match the values
        /// in group 9 and EP2 exactly.
        /// </summary>
        public string SubBrand { get; set; }

        /// <summary>
        /// Terminal which has sent the original authorisation request to the acquirer.
        /// </summary>
        public string TerminalId { get; set; }

        /// <summary>
        /// reference associated with this transaction
        /// </summary>
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// sequence counter associated with this transaction
        /// </summary>
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// This field is for changing the restaurant amount and TIP window.
        /// </summary>
        public int? TriggerTerminalInit { get; set; }

        /// <summary>
        /// mechanism, the PIN used with Track2 or chip data media.
        /// </summary>
        public PosEntryMode? PosEntryMode { get; set; }

        /// <summary>
        /// Gets or sets TransactionTypeExtension
        /// </summary>
        public TransactionTypeExtension TransactionTypeExtension { get; set; }

        /// <summary>
        /// normal authorisation response (0)
        /// or authorisation response of a deferred transaction (1).
        /// </summary>
        public bool? IsDeferred { get; set; }
    }
}
