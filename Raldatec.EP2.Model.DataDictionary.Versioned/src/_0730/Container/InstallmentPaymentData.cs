using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Single set of instalment terms. Rates and amounts are stored as unscaled integers with a
    /// separate exponent, for example InterestRate 1250 with InterestRateExponent 2 stands for
    /// 12.50. FeeAmount and TotalAmount go up to twelve digits, which is why they need long instead
    /// of int. The min and max counts are range-checked independently, so nothing here enforces
    /// that the minimum is at most the maximum.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayData")]
    public class InstallmentPaymentData : Ep2Container
    {
        /// <summary>
        /// Installment; Installment Annual Percentage Rate
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentAnnualPerc")]
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public int? AnnualPercentage { get; set; }

        /// <summary>
        /// Installment; Installment Annual Percentage Rate Exponent
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentAnnualPercE")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? AnnualPercentageExponent { get; set; }

        /// <summary>
        /// Installment; Installment Currency Code
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentCurrC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? CurrencyCode { get; set; }

        /// <summary>
        /// Installment; Installment Currency Exponent
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentCurrE")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? CurrencyExponent { get; set; }

        /// <summary>
        /// Installment; Installment Fee
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentFee")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? FeeAmount { get; set; }

        /// <summary>
        /// Installment; Installment Interest Rate
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentInterestRate")]
        [Range(0, 99999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public int? InterestRate { get; set; }

        /// <summary>
        /// Installment; Installment Interest Exponent
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentInterestE")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? InterestRateExponent { get; set; }

        /// <summary>
        /// Installment; Max Number of Installments
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentMaxNo")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? NumberOfInstallmentsMaximum { get; set; }

        /// <summary>
        /// Installment; Min Number of Installments
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentMinNo")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? NumberOfInstallmentsMinimum { get; set; }

        /// <summary>
        /// Installment; Installment Total Amount
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentTotalAmt")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? TotalAmount { get; set; }

        /// <summary>
        /// Installment; Number of Installments
        /// </summary>
        [Ep2XmlItem(Name = "NoInstallments")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? NumberOfInstallments { get; set; }
    }
}
