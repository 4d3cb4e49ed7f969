using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Terms for one specific number of instalments, used as a list entry under
    /// SetInstallmentPayData. NumberOfInstallments is the only Mandatory field and is a
    /// non-nullable short, so it defaults to 0 and is always present. FirstRateAmount and
    /// SubsequentRatesAmount split the total, for example 3 instalments as 40 then 30 and 30.
    /// Amounts go up to twelve digits, and no sum check between them is made here.
    /// </summary>
    [Ep2XmlItem(Name = "InstallmentPayDataNoInstallments")]
    public class InstallmentPaymentDataPerNumberOfInstallments : Ep2Container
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
        /// Installment; 1st Installment Amount
        /// </summary>
        [Ep2XmlItem(Name = "Installment1stAmt")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? FirstRateAmount { get; set; }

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
        /// Installment; Subsequent Installment Amount
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentSubseqAmt")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? SubsequentRatesAmount { get; set; }
        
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
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short NumberOfInstallments { get; set; }
    }
}
