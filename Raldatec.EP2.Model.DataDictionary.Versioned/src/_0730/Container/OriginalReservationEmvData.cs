using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Serialized as "OrignResEMVD". AmountAuthorised is in cents, up to 999,999,999,999 (12
    /// digits); for example, 1250 means 12.50. It is nullable, so Range ignores null and presence
    /// is left to the Mandatory condition; TransactionCurrencyCode behaves the same way with
    /// Range(0, 999). MaxLength on the byte arrays limits element count: AC 8, AppIntProf 2, ATC 2,
    /// IAD 32, TVR 5, Unpred 4. CryptogramInformationData has no length limit at all.
    /// TransactionSequenceCounter and TransactionTypeExtension are non-nullable, so an unset value
    /// is 0, which passes their ranges. TerminalId must be exactly eight chars: four uppercase
    /// letters or digits, then four digits, e.g. "AB120001". TransactionTime accepts an empty
    /// string or HHmmss, and TransactionDate is checked against the yyyyMMdd pattern.
    /// </summary>
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// The Amount Authorized at the point of sale terminal expressed in cents. This amount is the requested amount or,
        /// if applicable, the part of this amount that the Issuer has approved. This field is not needed for BASE, Standard
        /// and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Application cryptogram (ARQC, Authorization Request Cryptogram) sent for online authorizations. This field is not
        /// needed for BASE, Standard and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Application Interchange Profile read from the EMV chip at the POS terminal. This field is not needed for
        /// BASE, Standard and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Application Transaction Counter read from the EMV chip at the POS terminal. This field is not needed for
        /// BASE, Standard and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Cryptogram information data sent for online authorizations. This field is not needed for BASE, Standard and
        /// Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Issuer application data read from the EMV chip at the POS terminal. This field is not needed for BASE, Standard
        /// and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(32)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// The unique POS terminal identifier consisting of Sender ID (the id of the ADP that the POS is connected to) and
        /// POS terminal number. This data element is not needed in the case of EMV personalisation.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Results of the terminal verification performed at the POS terminal. This field is not needed for BASE, Standard
        /// and Limited information dialogue. Only for EMV personalisation.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Contains the currency code of the Transaction, coded in accordance with ISO 4217 and EMV Personalization,
        /// Book 4 Section 3.1.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// The date of the transaction – expressed in the format Year YYYY, Month MM and day DD.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// A continuously at day (00:00 H) incremented unique counter. This data element is not needed in the case of
        /// EMV personalisation.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The local time of the POS terminal when the transaction is requested – expressed in the format Hours HH in the
        /// range 00-23, minutes MM in the range 00-59, Seconds SS in the range 00-59.This data element is not needed in
        /// the case of EMV personalisation.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// The TrxTypeExt (Transaction type extension) is needed to identify extended transactions – see chapter Extended
        /// Transaction Types.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Number II in EMV TLV format.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCodeAttribute(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }
    }
}
