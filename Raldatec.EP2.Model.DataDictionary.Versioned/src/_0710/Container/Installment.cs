using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// "Installment" [out] Installment inforatmation of the transaction
    /// </summary>
    /// <seealso cref="Ep2Container" />
    [Ep2XmlItem(Name = "Installment")]
    public class Installment : Ep2Container
    {
        /// <summary>
        /// The installment pay data container for instalment refusions.
        /// </summary>
        /// <value>
        /// The installment pay data.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentPayData")]
        public InstallmentPaymentData InstallmentPaymentData { get; set; }

        /// <summary>
        /// The installment pay datas per number of installments.
        /// </summary>
        /// <value>
        /// The installment pay datas per number of installments.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetInstallmentPayData", ListItemXmlName = "InstallmentPayDataNoInstallments")]
        public List<InstallmentPaymentDataPerNumberOfInstallments> InstallmentPaymentDataPerNumberOfInstallments { get; set; }

        /// <summary>
        /// The installment payment option.
        /// </summary>
        /// <value>
        /// The installment payment option.
        /// </value>
        [StringLength(1)]
        [RegularExpression(Constants.REGEXP_EPP_ALPHA)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentPayOptions")]
        public string InstallmentPaymentOption { get; set; }

        /// <summary>
        /// The Installment promotion code on Card Acceptor level
        /// </summary>
        /// <value>
        /// The installment promotion code.
        /// </value>
        [StringLength(6)]
        [RegularExpression(Constants.REGEXP_EPP_ALPHANUMERIC)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentPromoCode")]
        public string InstallmentPromotionCode { get; set; }

        /// <summary>
        /// Instalment receipt-specific free text which can be used and configured for the acceptance device.
        /// </summary>
        /// <value>
        /// The installment receipt free text.
        /// </value>
        [StringLength(512)]
        [RegularExpression(Constants.REGEXP_EPP_LATINAN)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentRctText")]
        public string InstallmentReceiptFreeText { get; set; }

        /// <summary>
        /// Types of instalments offered by the issuer. 
        /// 00- revolving payment 
        /// 01- installment payment approved with issuer 
        /// 02- installment payment approved with acquirer 
        /// 03- instalment payment defined by card scheme
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "InstallmentType")]
        public short? InstallmentType { get; set; }
    }
}
