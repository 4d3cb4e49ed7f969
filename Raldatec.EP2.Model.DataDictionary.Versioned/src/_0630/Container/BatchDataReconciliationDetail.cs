/*
 * Defines one batch reconciliation detail record, written as the XML element "bdrecdet" and
 * handled as a separate stream item. Each property maps to one XML element and carries a condition
 * code, Mandatory or Optional, plus DataAnnotations limits on length, pattern or range. Two nested
 * IWhen classes look at values on the same instance, so TerminalId, TransactionSequenceCounter and
 * Aid are tied to a condition rather than a fixed code. Warning 1591, missing XML doc comments, is
 * turned off for the file.
 */
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    [Ep2XmlItem(Name = "bdrecdet")]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        /// <summary>
        /// The check holds for every acceptance code except 3, 4 and 100. For example, 0 gives true
        /// and 100 gives false.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var con = instance as BatchDataReconciliationDetail;
                // If the instance is not this container type, or is null, the condition does not
                // hold.
                if (con == null)
                {
                    return false;
                }

                // Without fields TrxSeqCnt, AID if TrxAccept is 3, 4 or 100
                return con.TransactionAcceptanceCode != 3 &&
                    con.TransactionAcceptanceCode != 4 &&
                    con.TransactionAcceptanceCode != 100;
            }
        }

        /// <summary>
        /// The check holds only when both identifiers are absent. An empty string counts as absent
        /// here, and the "^[A-Za-z0-9]*$" patterns on those properties also accept an empty string.
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var con = instance as BatchDataReconciliationDetail;
                if (con == null)
                {
                    return false;
                }

                return string.IsNullOrEmpty(con.SalesSlipIdentifier) && string.IsNullOrEmpty(con.ContractPartnerNumber);
            }
        }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        [StringLength(24)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string SalesSlipIdentifier { get; set; }

        /// <summary>
        /// TerminalId is tied to the absence of both SalesSlipIdentifier and ContractPartnerNumber.
        /// With SalesSlipID "A1" set, the check is false. With both null or empty, it is true. The
        /// pattern is four uppercase letters or digits, then four digits, so "AB121234" matches and
        /// "ab121234" does not.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// TrxSeqCnt and AID share one condition, which turns on TransactionAcceptanceCode. The
        /// range allows up to eight digits.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int? TransactionSequenceCounter { get; set; }

        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandID")]
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        public byte[] BrandId { get; set; }

        /// <summary>
        /// An empty string, or a time in HHmmss form from 000000 to 235959, matches. "240000" fails
        /// because the hour group stops at 23.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }

        /// <summary>
        /// The date is kept as a string and checked against the yyyyMMdd format. For example,
        /// "20240131" is that shape.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string AcquirerPaymentDate { get; set; }

        /// <summary>
        /// The fee may be negative, down to twelve nines. AmountOther and TransactionAmount start
        /// at zero.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        [Range(-999999999999d, 999999999999d)]
        public long? AmountFee { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        [Range(0, 999)]
        public short? AmountFeeCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0d, 999999999999d)]
        public long? AmountOther { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        [Range(-999999999999d, 999999999999d)]
        public long? AmountSettlement { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        [Range(0, 999)]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        [StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// One to eight uppercase letters or digits come first, then exactly seven digits, so the
        /// length is 8 to 15. "AB1234567" matches, and "1234567" alone does not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        /// <summary>
        /// This property is a non-nullable short, so an unset value reads as 0, which lies inside
        /// the 0 to 99 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        /// <summary>
        /// The nested ProductRecords container is itself validated through ValidateEp2Container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrRecords")]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SettleID")]
        [StringLength(30)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Besides its 0 to 399 range, this value decides WhenNotSalesSlipAndNotChargeback. The
        /// codes 3, 4 and 100 release TrxSeqCnt and AID from that condition.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        [Range(0, 399)]
        public int TransactionAcceptanceCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        [Range(0d, 999999999999d)]
        public long TransactionAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Only 0, 1 and 2 pass the range check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        [Range(0, 2)]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// The range allows up to eleven digits, one fewer than the amount fields.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0d, 99999999999d)]
        public long? TransactionReferenceNumber { get; set; }
    }
}
