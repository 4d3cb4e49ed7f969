/*
 * Describes one e-commerce terminal application configuration as an Ep2Container that maps to the
 * XML element "tacd", with each property bound to its own child element name by Ep2XmlItem.
 * Condition-code attributes mark each field as mandatory or optional. Data-annotation attributes
 * bound lengths, numeric ranges and character sets. The four list properties hold nested
 * containers written under a wrapper element with a per-item element name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// The element name "tacd" is what identifies this container in XML, not the class name.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array limits the element count, so this list may carry at most 128
        /// bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The Range upper bound is 999,999,999,999, so a valid version has at most twelve decimal
        /// digits. Null leaves the optional value absent rather than zero.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Range(0, 9.99999999999E+11)]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [MaxLength(6)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// The pattern admits only characters from U+0000 to U+007E and from U+00A0 to U+00FF. This
        /// excludes the U+007F to U+009F block, so a name containing such a control character fails
        /// validation.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        /// <summary>
        /// Unlike the optional numeric fields this one is a plain short, so an instance never given
        /// a value holds 0, which still lies inside the 0 to 999 range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        [Range(0, 9)]
        public short? ECommerceChallengeFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        [Range(0, 9999)]
        public short? ECommerceChallengeLifeTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        [Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// Only the values 0 and 1 pass the range check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        [Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// Each entry is serialized as a "CurrData" element inside one "SetCurrC" wrapper.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [ValidateEp2Container]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        [ValidateEp2Container]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MaxLength(1) together with the pattern allows a single ASCII letter or digit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string TransactionCategoryCode { get; set; }
    }
}
