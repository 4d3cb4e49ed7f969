/*
 * Models one batch reconciliation detail record as typed properties, each carrying an element
 * name, a condition code and DataAnnotations constraints. Aid, TransactionSequenceCounter and
 * TerminalId pass a nested condition class to Ep2ConditionCode instead of a fixed deviation. Those
 * classes read other properties of the same instance: TransactionAcceptanceCode for the first two,
 * and SalesSlipIdentifier and ContractPartnerNumber for the third. Their answer reflects whatever
 * those properties hold when DoesApply is called.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
#pragma warning disable 693

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "bdrecdet")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataReconciliationDetail : Ep2Container
    {
        #region properties

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqPayDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string AcquirerPaymentDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtFeeCurrC")]
        [Range(0, 999)]
        public short? AmountFeeCurrencyCode { get; set; }

        /// <summary>
        /// Fee and settlement amounts may be negative down to -10^16, while AmountOther and
        /// TransactionAmount start at 0. The long literals select RangeAttribute's double overload,
        /// and a null value passes the Range check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtFee")]
        [Range(-10000000000000000, 10000000000000000)]
        public long? AmountFee { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0, 10000000000000000)]
        public long? AmountOther { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtSettlementCurrC")]
        [Range(0, 999)]
        public short? AmountSettlementCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AmtSettlement")]
        [Range(-10000000000000000, 10000000000000000)]
        public long? AmountSettlement { get; set; }

        /// <summary>
        /// Tied to WhenNotSalesSlipAndNotChargeback, so its Mandatory code depends on
        /// TransactionAcceptanceCode. MaxLength caps the array at 16 bytes.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AuthC")]
        [StringLength(6), RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "BrandID")]
        [MaxLength(16)]
        public byte[] BrandId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        [StringLength(20), RegularExpression("^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// Eight to fifteen characters: one to eight uppercase letters or digits, then exactly
        /// seven digits. "AB1234567" matches, while "1234567" (too short) and lowercase input fail.
        /// A null value passes RegularExpression.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value reads as 0, which lies inside 0 to 99. The same holds
        /// for every non-nullable mandatory number below.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        public short PosEntryMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SalesSlipID")]
        [StringLength(24), RegularExpression("^[A-Za-z0-9]*$")]
        public string SalesSlipIdentifier { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SettleID")]
        [StringLength(30), RegularExpression("^[A-Za-z0-9]*$")]
        public string SettlementIdentifier { get; set; }

        /// <summary>
        /// Its condition class ties the Mandatory code to SalesSlipIdentifier and
        /// ContractPartnerNumber both being null or empty. The value is exactly eight characters,
        /// four uppercase letters or digits then four digits, as in "AB121234".
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNoSalesSlipIdAndNoContractPartnerNumber), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxAccept")]
        [Range(0, 399)]
        public int TransactionAcceptanceCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        [Range(0, 10000000000000000)]
        public long TransactionAmount { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxOri")]
        [Range(0, 2)]
        public short TransactionOrigin { get; set; }

        /// <summary>
        /// 99999999999 exceeds int, so this bound also goes through the double overload.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(typeof(WhenNotSalesSlipAndNotChargeback), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int? TransactionSequenceCounter { get; set; }

        /// <summary>
        /// HHmmss on a 24-hour clock: "235959" matches, while "240000" and "2359" fail. The whole
        /// group is optional, so an empty string passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }
        #endregion

        /// <summary>
        /// Stateless condition used by Aid and TransactionSequenceCounter. It derives its answer
        /// only from the instance passed in.
        /// </summary>
        public class WhenNotSalesSlipAndNotChargeback : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null or differently typed instance makes the cast yield null, and the
                // condition then reports that it does not apply.
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                {
                    return false;
                }

                // True for every acceptance code except 3, 4 and 100. Code 0 gives true and code 4
                // gives false; all three tested values lie within the property's 0 to 399 range.
                return container.TransactionAcceptanceCode != 3 
                       && container.TransactionAcceptanceCode != 4 
                       && container.TransactionAcceptanceCode != 100;
            }
        }

        /// <summary>
        /// Stateless condition used by TerminalId, keyed on two optional string properties.
        /// </summary>
        public class WhenNoSalesSlipIdAndNoContractPartnerNumber : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var container = instance as BatchDataReconciliationDetail;
                if (container == null)
                {
                    return false;
                }

                // Both must be null or empty. SalesSlipIdentifier "" with ContractPartnerNumber
                // null gives true, while ContractPartnerNumber "X1" alone gives false.
                return string.IsNullOrEmpty(container.SalesSlipIdentifier) 
                       && string.IsNullOrEmpty(container.ContractPartnerNumber);
            }
        }
    }
}
