/*
 * Carries the EMV data of an earlier reservation under the OrignResEMVD tag. Amount, currency,
 * date, time, terminal, sequence counter and type extension are marked Mandatory, and optional
 * byte fields hold card and terminal values such as the cryptogram and verification results.
 * MaxLength bounds the byte arrays by element count, and the date is checked by
 * ValidateDateTimeOffset with the yyyyMMdd pattern.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// AmountAuthorised is nullable, and Range passes null, so a missing amount is not caught
        /// here; a set value must lie between 0 and 1e16 after conversion to double.
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0d, 1e16)]
        public long? AmountAuthorised { get; set; }

        [Ep2XmlItem(Name = "AC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        [Ep2XmlItem(Name = "AppIntProf")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2XmlItem(Name = "ATC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] CryptogramInformationData { get; set; }

        [Ep2XmlItem(Name = "IAD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TVR")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Unlike the nullable amount and currency code, TransactionSequenceCounter is a plain int,
        /// so an unset value is 0 and passes Range(0, 99999999), whose upper bound is the largest
        /// eight-digit number.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The time is HHmmss with hours 00 to 23: 235959 matches, while 240000 and 2359 do not.
        /// The whole group is optional, so an empty string also matches.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }

        [Ep2XmlItem(Name = "Unpred")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }
    }
}
