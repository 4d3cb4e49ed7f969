namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Enums = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Authorisation response container.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container" />
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the acquirer identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets the additional information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Gets or sets the amount authorised.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Gets or sets the amount other.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        /// <summary>
        /// Gets or sets the amount available.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <summary>
        /// Gets or sets the amount available currency code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the amount reservation.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtReservation")]
        public long? AmountReservation { get; set; }

        /// <summary>
        /// Gets or sets the authorisation code.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation response code.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Gets or sets the authorisation result.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets the balance expiration date.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BalExpDate")]
        public string BalanceExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the cardholder.
        /// </summary>
        [StringLength(50)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Cardholder")]
        public string Cardholder { get; set; }

        /// <summary>
        /// Gets or sets the type of the card.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CardType")]
        public short? CardType { get; set; }

        /// <summary>
        /// Gets or sets the issuer authentication data.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// Gets or sets the issuer script.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// Gets or sets the original reservation data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        /// <summary>
        /// Gets or sets the original reservation emv data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// Gets or sets the pin retry counter.
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        /// <summary>
        /// Gets or sets the pre authorisation expiration date.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PreAuthExpDate")]
        public string PreAuthorisationExpirationDate { get; set; }

        /// <summary>
        /// Gets or sets the restrications per aid.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Gets or sets the sub brand.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the transaction currency code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Gets or sets the transaction reference number.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the transaction sequence counter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Gets or sets the trigger terminal initialize.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }
}
