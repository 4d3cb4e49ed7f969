/*
 * Describes the installment terms for one specific number of installments, as the XML container
 * "InstallmentPayDataNoInstallments". It shares the item names and ranges of
 * InstallmentPaymentData and adds amounts for the first rate and for the subsequent rates.
 * NumberOfInstallments is the only mandatory property and the only one that is not nullable. A new
 * instance therefore holds 0 there, which satisfies Range(0, 99), so an unset count cannot be told
 * apart from an explicit zero. All the other values are optional and remain null when absent.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// The twelve-digit amount bounds are long literals, so they bind to RangeAttribute's double
    /// overload.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayDataNoInstallments")]
    public class InstallmentPaymentDataPerNumberOfInstallments : Ep2Container
    {
        /// <summary>
        /// Annual percentage.
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPerc")]
        public int? AnnualPercentage { get; set; }


        /// <summary>
        /// Annual percentage exponent.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentAnnualPercE")]
        public short? AnnualPercentageExponent { get; set; }


        /// <summary>
        /// Currency code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrC")]
        public short? CurrencyCode { get; set; }


        /// <summary>
        /// Currency exponent.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCurrE")]
        public short? CurrencyExponent { get; set; }


        /// <summary>
        /// Fee amount.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentFee")]
        public long? FeeAmount { get; set; }


        /// <summary>
        /// First rate amount.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Installment1stAmt")]
        public long? FirstRateAmount { get; set; }


        /// <summary>
        /// Interest rate.
        /// </summary>
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestRate")]
        public int? InterestRate { get; set; }


        /// <summary>
        /// Interest rate exponent.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentInterestE")]
        public short? InterestRateExponent { get; set; }


        /// <summary>
        /// Amount of subsequent installments.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentSubseqAmt")]
        public long? SubsequentRatesAmount { get; set; }


        /// <summary>
        /// Total amount.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentTotalAmt")]
        public long? TotalAmount { get; set; }


        /// <summary>
        /// Number of installments.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "NoInstallments")]
        public short NumberOfInstallments { get; set; }
    }
}
