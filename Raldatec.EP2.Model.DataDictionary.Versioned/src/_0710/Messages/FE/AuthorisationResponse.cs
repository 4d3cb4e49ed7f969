/*
 * Defines the 0710 authorisation response record as annotated properties, plus the condition class
 * that decides when the authorisation code is required. Each property carries DataAnnotations
 * limits (ranges, lengths, patterns), an Ep2ConditionCode marking it Mandatory or Optional, and
 * usually an Ep2XmlItem naming its XML element or attribute. Nested records are marked
 * ValidateEp2Container. Most optional numbers are nullable, so an absent value stays distinct from
 * zero. WhenApproved reads AuthorisationResult from the same instance, so that field's value
 * decides whether AuthC is required.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    /// <summary>
    /// The record maps to the XML element authrsp; AuthorisationResponseMessage holds one instance
    /// of it.
    /// </summary>
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// Written as an unprefixed XML attribute rather than a child element, since NodeType is
        /// Attribute and both namespace settings are empty.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// A bound of 99999999999 does not fit in an int, so it binds to the double overload of
        /// RangeAttribute; the limit is eleven decimal digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Amount fields allow up to twelve digits, 0 to 999999999999, and null leaves the value
        /// absent.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtReservation")]
        public long? AmountReservation { get; set; }

        /// <summary>
        /// The attribute names SetASRPD as the list element and ASRPDData as the name of each item,
        /// and each item is itself a container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Alphanumerics followed only by trailing spaces, up to six characters: "AB12  " passes,
        /// but "A B1" fails because a letter follows a space. WhenApproved is passed as the
        /// condition for Mandatory, so the requirement holds only when AuthorisationResult is 99 or
        /// lower.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Read by WhenApproved: a value from 0 to 99 makes AuthorisationCode mandatory, and a
        /// value from 100 to 999 does not.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Accepts six digits as YYMMDD, or the empty string, which the outer optional group
        /// admits. Month must be 01 to 12 and day 01 to 31, but the day is not checked against the
        /// month.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BalExpDate")]
        public string BalanceExpirationDate { get; set; }

        [StringLength(50)]
        [RegularExpression(
            "^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")] //  based on the XML schema: 0x00–0x7E / 0xA0–0xFF see XML specification: https://www.w3.org/TR/xml/#charsets
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Cardholder")]
        public string Cardholder { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CardType")]
        public short? CardType { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Installment")]
        public Installment Installment { get; set; }

        /// <summary>
        /// MaxLength limits the array to 16 bytes; IssuerScript below allows 256.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// Zero to four digits: "1234" passes, "12345" fails on length and "12a4" fails on the
        /// pattern.
        /// </summary>
        [StringLength(4)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Last4DigiPAN")]
        public string LastFourDigitsOfPan { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// MaxLength on a string counts characters, so this allows up to 29 alphanumerics.
        /// </summary>
        [MaxLength(29)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxData")]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        public long? OriginalTransactionReferenceNumber { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PreAuthExpDate")]
        public string PreAuthorisationExpirationDate { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        /// <summary>
        /// Exactly eight characters, four uppercase letters or digits followed by four digits, so
        /// "AB123456" passes and "ab123456" fails. RegularExpression treats null as valid, so the
        /// pattern alone does not demand a value.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Up to eleven digits. As a non-nullable long it holds 0 if never set, and 0 passes the
        /// range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Condition passed to the Ep2ConditionCode on AuthorisationCode; its result depends only on
    /// the instance handed in.
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        public bool DoesApply(Ep2Container instance)
        {
            // Any other container type gets false, so the condition never applies outside this
            // record.
            if(!(instance is AuthorisationResponse))
                return false;
            // Approval is taken as a result of 99 or lower: 0 and 99 yield true, and 100 yields
            // false.
            return ((AuthorisationResponse) instance).AuthorisationResult <= 99;
        }
    }
}
