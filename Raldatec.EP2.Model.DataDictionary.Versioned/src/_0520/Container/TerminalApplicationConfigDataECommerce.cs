/*
 * Describes the e-commerce terminal application configuration as a container whose properties each
 * map to a named XML item and carry a condition code plus standard data-annotation limits.
 * Optional scalars are nullable, so absence can be told apart from zero. Each of the four
 * mandatory list properties holds child containers flagged with ValidateEp2Container.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// The container itself is exchanged under the item name "tacd"; each property below uses its
    /// own shorter item name rather than its C# name.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The range bounds are doubles, so the long is compared as a number. The upper bound of
        /// twelve nines allows at most 12 decimal digits, and null passes the range check.
        /// </summary>
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0d, 999999999999d)]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2XmlItem(Name = "TrxFctBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so "é" (U+00E9)
        /// matches but U+0080 does not. MaxLength counts characters, not bytes.
        /// </summary>
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        public string BrandDomestic { get; set; }

        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        public string Brand { get; set; }

        /// <summary>
        /// Unlike the optional numeric items, this is not nullable, so an unset value reads as 0,
        /// which still lies inside 0 to 999.
        /// </summary>
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "EComChallengeFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9)]
        public short? ECommerceChallengeFlag { get; set; }

        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short? ECommerceChallengeLifeTime { get; set; }

        [Ep2XmlItem(Name = "MctCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        [Ep2XmlItem(Name = "PANVerMeth")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// Each entry is written as a "CurrData" child inside a "SetCurrC" element; the other three
        /// list properties follow the same set and entry naming.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// The pattern allows any number of ASCII letters or digits, and MaxLength(1) caps it. This
        /// leaves either an empty string or a single character such as "R".
        /// </summary>
        [Ep2XmlItem(Name = "TCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(1)]
        public string TransactionCategoryCode { get; set; }
    }
}
