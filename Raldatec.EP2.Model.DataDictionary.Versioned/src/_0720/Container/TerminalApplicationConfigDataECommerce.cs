/*
 * Holds one e-commerce terminal application configuration record as plain properties whose
 * attributes carry all the behaviour: each member gets an XML name, a mandatory or optional
 * condition code and DataAnnotations limits. Optional scalars are nullable, so an absent value can
 * be told apart from zero. The four lists hold nested containers that carry the
 * ValidateEp2Container marker. Nothing is computed here, and reading, writing and checking are
 * left to code that inspects these attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array limits the element count, here to 16 bytes. A null array
        /// passes that check, so presence rests on the Mandatory condition code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern admits only characters 0x00 to 0x7E and 0xA0 to 0xFF, which is one byte each
        /// in ISO-8859-1. The star lets an empty string match.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The property is a non-nullable short, so an unset value reads as 0, which lies inside
        /// the range and passes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [MaxLength(6)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// RangeAttribute treats null as valid, so leaving this unset passes. When a value is set,
        /// only 0 or 1 is accepted.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        [Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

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
        /// Length 1 plus the pattern allows only an empty string or a single ASCII letter or digit:
        /// "R" passes, while "R1" fails on length.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string TransactionCategoryCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        [Range(0, 9)]
        public short? ECommerceChallengeFlag { get; set; }

        /// <summary>
        /// The upper bound of 9999 fits within short's maximum of 32767.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        [Range(0, 9999)]
        public short? ECommerceChallengeLifeTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        [Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InstallmentCap")]
        [Range(0, 1)]
        public short? InstallmentCapability { get; set; }

        /// <summary>
        /// The bound 999999999999 exceeds int's maximum of 2147483647, so the property is a long.
        /// The literal reaches RangeAttribute through its double overload.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Range(0, 999999999999)]
        public long? ApplicationConfigurationVersion { get; set; }
    }
}
