namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains installment payment data for the requested number of installments.
    /// </summary>
    public class InstallmentPaymentDataPerNumberOfInstallments
    {
        /// <summary>
        /// Nominal annual rate expressed in percentage.
        /// </summary>
        public int? AnnualPercentage { get; set; }

        /// <summary>
        /// Negative base exponent for a shifted value. Compution: Real value = (value * 10^valueExponent).
        /// </summary>
        public short? AnnualPercentageExponent { get; set; }

        /// <summary>
        /// The administrative charge for the transaction amount to be paid in installments.
        /// </summary>
        public Amount Fee { get; set; }

        /// <summary>
        /// The amount of the first installment.
        /// </summary>
        public Amount FirstRate { get; set; }

        /// <summary>
        /// Nominal interest rate expressed in percentage.
        /// </summary>
        public int? InterestRate { get; set; }

        /// <summary>
        /// Negative base exponent for a shifted value. Compution: Real value = (value * 10^valueExponent).
        /// </summary>
        public short? InterestRateExponent { get; set; }

        /// <summary>
        /// Requested number of installments for which the payment data is provided.
        /// </summary>
        public short NumberOfInstallments { get; set; }

        /// <summary>
        /// The amount of the subsequent installments.
        /// </summary>
        public Amount SubsequentRates { get; set; }

        /// <summary>
        /// The total amount of the fee and the transaction amount to be paid in installments.
        /// </summary>
        public Amount TotalAmount { get; set; }
    }
}
