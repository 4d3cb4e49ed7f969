/*
 * Describes the configuration of an e-commerce terminal application as a container whose
 * properties map to short XML element names and are checked by data annotations. Each property has
 * a condition code that marks it mandatory or optional in any direction. Optional numbers are
 * nullable, so a missing value stays null, while the mandatory currency code is a plain short that
 * defaults to 0. Byte arrays and strings are limited by MaxLength, numbers by Range, and text by
 * regular expressions. Four mandatory lists hold nested containers, and each list is written under
 * a set element with one named element per item.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// Maps the class to the XML element tacd. The version number's Range uses long literals, so it
    /// binds to the double overload of RangeAttribute and accepts up to twelve digits,
    /// 999999999999. The Brand and BrandDom patterns accept only characters in 0x00–0x7E and
    /// 0xA0–0xFF, so a value containing a euro sign fails. TCC allows at most one ASCII letter or
    /// digit, and an empty string matches its pattern. The challenge flag is limited to one decimal
    /// digit, and the PAN verification method to 0 or 1.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// Acquirer Transaction Certificate Data Object List (ACQ CDOL)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// Application Configuration Version Number
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Range(0, 999999999999)]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Application Identifier
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Transaction Function Support Bitmap
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [MaxLength(6)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Brand
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [MaxLength(16)]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Brand
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [MaxLength(16)]
        public string Brand { get; set; }

        /// <summary>
        /// Default Transaction Currency Code (DFLT TRX CUR)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// E-Commerce Challenge Flag
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        [Range(0, 9)]
        public short? ECommerceChallengeFlag { get; set; }

        /// <summary>
        /// E-Commerce Challenge LifeTime
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        [Range(0, 9999)]
        public short? ECommerceChallengeLifeTime { get; set; }

        /// <summary>
        /// Merchant Category Code (MCC)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        [Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// Pan Verification Method
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        [Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// Set of CurrencyData
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Set of DefaultAuthorisationAmount
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// Set of TerminalFloorLimit
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        /// Set of TransactionRange
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Transaction Category Code
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [MaxLength(1)]
        public string TransactionCategoryCode { get; set; }
    }
}
