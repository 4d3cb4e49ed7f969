/*
 * Defines one batch-reconciliation detail record as an Ep2Container whose properties map to XML
 * elements through Ep2XmlItem names, with DataAnnotations attributes limiting their ranges,
 * lengths and patterns. The Ep2ConditionCode attribute marks each property Optional or Mandatory.
 * Aid, TransactionSequenceCounter and TerminalId are Mandatory only under a condition type. The
 * two nested IWhen classes compute those conditions from other properties of the same instance. As
 * a result, whether these fields are required depends on TransactionAcceptanceCode,
 * SalesSlipIdentifier and ContractPartnerNumber.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string AcquirerPaymentDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        [Range(0, 999)]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// The bounds are long literals, so this uses the RangeAttribute overload that takes
        /// doubles, and the check compares as doubles. Fee and settlement amounts may be negative,
        /// down to -10^16.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        [Range(-10000000000000000, 10000000000000000)]
        public long? AmountFee { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        [Range(0, 999)]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        [Range(-10000000000000000, 10000000000000000)]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// This is required only when WhenNotSalesSlipAndNotChargeback applies, which is when
        /// TransactionAcceptanceCode is not 3, 4 or 100. MaxLength counts array elements, so the
        /// limit is 16 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandID")]
        [MaxLength(16)]
        public byte[] BrandId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        [StringLength(24)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string SalesSlipIdentifier { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SettleID")]
        [StringLength(30)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// This is required only when both SalesSlipIdentifier and ContractPartnerNumber are null
        /// or empty.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        [Range(0, 399)]
        public int TransactionAcceptanceCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        [Range(0, 10000000000000000)]
        public long TransactionAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        [Range(0, 2)]
        public short TransactionOrigin { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999.0)]
        public long? TransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int? TransactionSequenceCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }

        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for any container that is not a BatchDataReconciliationDetail.
            /// Otherwise it returns true unless TransactionAcceptanceCode is 3, 4 or 100: code 0
            /// yields true and makes Aid and TransactionSequenceCounter mandatory, while code 4
            /// yields false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var instanceToValidate = instance as BatchDataReconciliationDetail;
                if (instanceToValidate == null)
                    return false;

                return instanceToValidate.TransactionAcceptanceCode != 3 && instanceToValidate.TransactionAcceptanceCode != 4 && instanceToValidate.TransactionAcceptanceCode != 100;
            }
        }

        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for other container types. It returns true only when both
            /// SalesSlipIdentifier and ContractPartnerNumber are null or empty, so setting either
            /// one makes TerminalId no longer mandatory.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var instanceToValidate = instance as BatchDataReconciliationDetail;
                if (instanceToValidate == null)
                    return false;

                return string.IsNullOrEmpty(instanceToValidate.SalesSlipIdentifier) && string.IsNullOrEmpty(instanceToValidate.ContractPartnerNumber);
            }
        }
    }
}
