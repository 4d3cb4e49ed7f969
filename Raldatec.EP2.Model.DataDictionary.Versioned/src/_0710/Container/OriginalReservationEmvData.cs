/*
 * Defines the "OrignResEMVD" container, which holds the EMV chip data of an earlier reservation:
 * authorised amount, currency, cryptogram fields, counters and terminal results, together with
 * terminal, date, time and sequence identifiers. Every presence rule here is a fixed Mandatory or
 * Optional code with no condition class, so validation does not depend on the parent container.
 * MaxLength bounds the byte arrays, Range bounds the numbers, and patterns or the date format
 * attribute constrain the text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// Up to 12 digits, so the type is long. It is nullable, and since Range accepts null, a
        /// missing amount is left to the Mandatory code to report.
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// MaxLength on a byte array checks its element count, so an 8-byte cryptogram passes and a
        /// 9-byte one fails. Null also passes MaxLength.
        /// </summary>
        [Ep2XmlItem(Name = "AC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        [Ep2XmlItem(Name = "AppIntProf")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2XmlItem(Name = "ATC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        [Ep2XmlItem(Name = "IAD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits: "AB123456" passes, while
        /// lowercase letters or only seven characters fail.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TVR")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// A numeric code from 0 to 999, held in a nullable short, so Range alone does not reject a
        /// missing value.
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// This is a non-nullable int, so an unset counter reads as 0, which is inside the range.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// This is a non-nullable short limited to two digits, so an unset value is 0 and passes
        /// Range.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Up to four bytes. It is optional and MaxLength lets null pass, so the field may be left
        /// out.
        /// </summary>
        [Ep2XmlItem(Name = "Unpred")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }
    }
}
