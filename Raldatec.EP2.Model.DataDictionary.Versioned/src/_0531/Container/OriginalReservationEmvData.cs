/*
 * Groups amount, currency, date, time, terminal and counter values with optional byte-array fields
 * in an Ep2Container that has no logic. Byte arrays are bounded by MaxLength, numbers by Range,
 * and text by regular expressions or by ValidateDateTimeOffset from the Validation namespace.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
	{
        /// <summary>
        /// The long bound cannot fit the int overload, so Range uses its double constructor. Null
        /// also passes Range, so this attribute alone does not force a value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AmtAuth")]
		[Range(0, 10_000_000_000_000_000)]
		public long? AmountAuthorised { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AC")]
		[MaxLength(8)]
		public byte[]? ApplicationCryptogram { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "AppIntProf")]
		[MaxLength(2)]
		public byte[]? ApplicationInterchangeProfile { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "ATC")]
		[MaxLength(2)]
		public byte[]? ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Unlike the other byte arrays, this one has no MaxLength, so any length passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "CryptInfo")]
		public byte[]? CryptogramInformationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "IAD")]
		[MaxLength(32)]
		public byte[]? IssuerApplicationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrmID")]
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		public string TerminalId { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "TVR")]
		[MaxLength(5)]
		public byte[]? TerminalVerificationResults { get; set; }

        /// <summary>
        /// Nullable like AmountAuthorised, so an unset currency code is null rather than 0 and is
        /// not caught by Range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxCurrC")]
		[Range(0, 999)]
		public short? TransactionCurrencyCode { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxDate")]
		public string TransactionDate { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxSeqCnt")]
		[Range(0, 99999999)]
		public int TransactionSequenceCounter { get; set; } = default!;

        /// <summary>
        /// Accepts HHmmss on a 24-hour clock, such as 235959, or an empty string; 240000 fails
        /// because the hour stops at 23.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTime")]
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		public string TransactionTime { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "TrxTypeExt")]
		[Range(0, 99)]
		public short TransactionTypeExtension { get; set; } = default!;

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "Unpred")]
		[MaxLength(4)]
		public byte[]? UnpredictableNumber { get; set; }
    }
}
