/*
 * Carries installment payment terms as the XML container "InstallmentPayData". Every property is
 * nullable and optional, so an absent value stays null rather than becoming zero, and
 * RangeAttribute treats null as valid. Amounts allow twelve digits and so use long, while counts
 * and exponents fit in short. Each range is checked on its own property, and no attribute here
 * relates two properties, such as the minimum and maximum installment counts.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// The child item names match those in InstallmentPaymentDataPerNumberOfInstallments, which
    /// instead uses the element name "InstallmentPayDataNoInstallments" and adds first and
    /// subsequent rate amounts.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayData")]
    public class InstallmentPaymentData : Ep2Container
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
        /// Number of installments maximum.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentMaxNo")]
        public short? NumberOfInstallmentsMaximum { get; set; }


        /// <summary>
        /// Number of installments minimum.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentMinNo")]
        public short? NumberOfInstallmentsMinimum { get; set; }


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
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "NoInstallments")]
        public short? NumberOfInstallments { get; set; }
    }
}
