using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE
{
    /// <summary>
    ///     Authorisation Response Message.
    /// </summary>
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        /// <summary>
        ///     Gets or sets the authorisation response container element.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }

    /// <summary>
    ///     Represents the authorisation response container element.
    /// </summary>
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        ///     Gets or sets the message number identifier.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(
            Name = "msgnum",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = ""
        )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the Acquirer Identifier.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets the Amount Authorised.
        /// </summary>
        [Range(0L, 10000000000000000L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets the Amount Other.
        /// </summary>
        [Range(0L, 10000000000000000L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Gets or sets the Amount Available.
        /// </summary>
        [Range(0L, 10000000000000000L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <summary>
        /// Gets or sets the Amount Available currency code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation code.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation result code.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation result.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets the balance expiration date from the authorisation response. May be an empty string if not present, when merging the data element.
        /// Format is YYMMDD.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BalExpDate")]
        public string BalanceExpirationDate { get; set; }

        //--------------EMV Data ------------
        /// <summary>
        /// Gets or sets the issuer authentication data.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// Gets or sets the issuer script.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// Gets or sets the card original reservation emv data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Gets or sets the Pin Retry Counter.
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        /// <summary>
        /// Gets or sets the sub brand.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier. The format is: SEEEEVVVV,
        /// where SEEEE is the Service Network identifier and VVVV is the terminal Id.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the transaction reference number.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the transaction sequence counter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        #region COI

        /// <summary>
        ///     Gets or sets the trigger terminal initialisation request indicator. Optional AuthorisationResponse field. Can be null if not set in the element.
        /// </summary>
        /// <remarks>
        ///    This element is used by institutions to trigger terminal initialisation requests after transactions.
        /// </remarks>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
        #endregion COI
    }

    /// <summary>
    ///     Represents a condition that applies when the auth result is in the approved range (0 to 99).
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        ///     Returns true if instance is a AuthorisationResponse instance and AuthorisationResult is approved.
        /// </summary>
        /// <param name="instance">The AuthorisationResponse instance.</param>
        /// <returns>
        ///     See summary.
        /// </returns>

        public bool DoesApply(Ep2Container instance)
        {
            // The condition is attached to AuthorisationCode, so it is only ever evaluated against
            // an AuthorisationResponse. Any other container type makes this return false, which
            // means the Mandatory requirement is not applied to it rather than being enforced.
            // Keep that behaviour if this class is reused on other containers, because returning
            // true there would make AuthorisationCode mandatory on types that may not carry it.
            if (!(instance is AuthorisationResponse authorisationResponse))
            {
                // Not applying here means AuthorisationCode falls back to no condition at all. It
                // is not treated as a failure of the message.
                return false;
            }

            // Results 0 to 99 count as approved, so AuthorisationCode becomes mandatory. Results
            // 100 to 999, the rest of the AuthorisationResult range, leave it unconstrained by
            // this rule. For example, a result of 99 requires AuthC and a result of 100 does not.
            // AuthorisationResult is a non-nullable short, so a response that never set it reads
            // as 0. That falls inside the approved range, so an AuthorisationCode is then
            // demanded. Changing the boundary shifts which responses must carry AuthC, so it has
            // to stay aligned with the result codes the acquirer actually sends.
            return authorisationResponse.AuthorisationResult <= 99;
        }
    }
}
