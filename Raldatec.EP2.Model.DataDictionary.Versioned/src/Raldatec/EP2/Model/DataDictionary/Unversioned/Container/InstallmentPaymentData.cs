namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contains full installment payment data for a transaction. Used in OAAF messages.
    /// </summary>
    public class InstallmentPaymentData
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
        /// Nominal interest rate expressed in percentage.
        /// </summary>
        public int? InterestRate { get; set; }

        /// <summary>
        /// Negative base exponent for a shifted value. Compution: Real value = (value * 10^valueExponent).
        /// </summary>
        public short? InterestRateExponent { get; set; }

        /// <summary>
        /// The number of installments agreed within the current transaction.
        /// </summary>
        public short? NumberOfInstallments { get; set; }

        /// <summary>
        /// The number of maximum Installments supported by the merchant.
        /// </summary>
        public short? NumberOfInstallmentsMaximum { get; set; }

        /// <summary>
        /// The number of minimum Installments supported by the merchant.
        /// </summary>
        public short? NumberOfInstallmentsMinimum { get; set; }

        /// <summary>
        /// The total amount of the fee and the transaction amount to be paid in installments.
        /// </summary>
        public Amount TotalAmount { get; set; }
    }
}
