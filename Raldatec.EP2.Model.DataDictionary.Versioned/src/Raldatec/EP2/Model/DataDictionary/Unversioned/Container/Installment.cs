namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using System.Linq;
    using Raldatec.EP2.Model.Extensions;

    /// <summary>
    /// Installment Data
    /// </summary>
    public class Installment
    {
        /// <summary>
        /// Installment payment data.
        /// </summary>
        public InstallmentPaymentData InstallmentPaymentData { get; set; }

        /// <summary>
        /// The installment option selected by the customer.
        /// 
        /// Possible values:
        /// 
        /// - I: With interest  
        /// - N: Without interest  
        /// - O: Other payment option  
        /// - U: Unknown  
        /// </summary>
        public string InstallmentPaymentOption { get; set; }

        /// <summary>
        /// The promotion code for an installment payment.
        /// </summary>
        public string InstallmentPromotionCode { get; set; }

        /// <summary>
        /// Installment Receipt Free Text
        /// </summary>
        public string InstallmentReceiptFreeText { get; set; }

        /// <summary>
        /// Installment type. Possible vaules: 
        /// 
        /// - 0: Domestic brand installment
        /// - 1: Installment agreed between merchant and buyer
        /// - 2: Issuer installment
        /// - 9: Other installment
        /// </summary>
        public short? InstallmentType { get; set; }

        /// <summary>
        /// Installment payment data for the requested number of installments.
        /// </summary>
        public List<InstallmentPaymentDataPerNumberOfInstallments> InstallmentPaymentDataPerNumberOfInstallments { get; set; }

        /// <summary>
        /// The numbers of installments of the payment data above, in their order.
        /// </summary>
        [AutoMapper.IgnoreMap]
        public List<short> NumberOfInstallments => InstallmentPaymentDataPerNumberOfInstallments?.Select(i => i.NumberOfInstallments).ToList();
    }
}
