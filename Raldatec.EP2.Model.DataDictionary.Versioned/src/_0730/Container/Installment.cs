/*
 * Models an installment container. It can nest one InstallmentPaymentData block and a list of
 * InstallmentPaymentDataPerNumberOfInstallments entries next to four scalar fields. The two nested
 * members carry ValidateEp2Container as well as their condition codes, while the scalar fields
 * carry only DataAnnotations limits. The class holds no logic.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Only InstallmentPaymentOption is Mandatory, and it holds at most one ASCII letter. The
    /// promotion code takes up to six ASCII letters or digits. The receipt text takes up to 512
    /// characters, none of them in U+007F to U+009F. InstallmentType, when set, runs from 0 to 99.
    /// </summary>
    [Ep2XmlItem(Name = "Installment")]
    public class Installment : Ep2Container
    {
        /// <summary>
        /// Installment; Installment Payment Data (Single)
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentPayData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public InstallmentPaymentData InstallmentPaymentData { get; set; }

        /// <summary>
        /// Installment; Installment Payment Data Per Number
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetInstallmentPayData", ListItemXmlName = "InstallmentPayDataNoInstallments")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public List<InstallmentPaymentDataPerNumberOfInstallments> InstallmentPaymentDataPerNumberOfInstallments
        {
            // The property has no initializer, so the list stays null until a caller assigns one.
            get;
            // The list attribute names the wrapper element SetInstallmentPayData and each entry
            // InstallmentPayDataNoInstallments, which is the same name the entry class declares in
            // its own Ep2XmlItem attribute.
            set;
        }

        /// <summary>
        /// Installment; Installment Payment Options
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentPayOptions")]
        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string InstallmentPaymentOption { get; set; }

        /// <summary>
        /// Installment; Installment Promotion Code
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentPromoCode")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string InstallmentPromotionCode { get; set; }

        /// <summary>
        /// Installment; Installment Receipt
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentRctText")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(512)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string InstallmentReceiptFreeText { get; set; }

        /// <summary>
        /// Installment; Installment Type Installment
        /// </summary>
        [Ep2XmlItem(Name = "InstallmentType")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? InstallmentType { get; set; }
    }
}
