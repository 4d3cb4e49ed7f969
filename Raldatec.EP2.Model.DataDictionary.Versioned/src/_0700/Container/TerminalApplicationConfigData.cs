/*
 * Describes one terminal application configuration record as a set of annotated properties, with
 * the class mapped to the element name tacd. Each property carries a presence rule (mandatory or
 * optional, any direction) plus DataAnnotations ranges, lengths and patterns. Some presence rules
 * are conditional. The nested WhenCashbackApplication, WhenChipApplication and
 * WhenMagstripeApplication types are passed by type to the condition attributes. Given the
 * container instance, they decide through the private static predicates whether the rule applies.
 * The chip and magstripe cases exclude each other because both depend only on whether
 * CardholderVerificationMethods holds any bytes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// Mandatory only while WhenCashbackApplication reports true, which happens only when
        /// CashbackOnlineFlag equals 1. It is written as a SetCBAmtRng wrapper with one CBRng
        /// element per range.
        /// </summary>
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenCashbackApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        [ValidateEp2Container]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// Nullable, so an absent flag can be told apart from 0. When set, Range accepts only 0 or
        /// 1.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            // The constant pattern `is 1` is true only when the nullable holds a value equal to 1.
            // Null and 0 both yield false, so the cashback ranges stay optional in those cases.
            return configData.CashbackOnlineFlag is 1;
        }

        /// <summary>
        /// DoesApply receives the container being checked. The type pattern fails for null or any
        /// other container type, so those give false.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData configData
                    && IsCashback(configData);
            }
        }

        /// <summary>
        /// The bounds are doubles. 999999999999 is the largest twelve-digit number and is exactly
        /// representable, so any version from 0 up to twelve decimal digits passes.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// Required only for chip applications, that is when CardholderVerificationMethods is null
        /// or empty. At most two bytes.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenChipApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        /// <summary>
        /// The left and right print-format values are each limited to two decimal digits, 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// Up to 16 bytes. The same element name AID is reused for each entry of ListExcludedAids.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] Aid { get; set; }

        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [Ep2XmlItem(Name = "VoicePhone")]
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Not nullable, so an instance that is never assigned holds 0, which lies inside 0 to 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// Also not nullable: although marked optional, the property always holds a value, 0 when
        /// never assigned.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        [Ep2XmlItem(Name = "TACDef")]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2XmlItem(Name = "TACDen")]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2XmlItem(Name = "TACOnl")]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Chip-only, like ApplicationVersionNumber and DefTDOL, and up to 256 bytes.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenChipApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenChipApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Unlike the two default object lists above, this one is mandatory for every record and is
        /// capped at 128 bytes.
        /// </summary>
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// The target and maximum target percentages share the range 0 to 999. No rule here relates
        /// one to the other.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// Each list from here on is mandatory and wraps its items in a named set element, for
        /// example SetCurrC containing CurrData entries.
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
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        [ValidateEp2Container]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Its content decides the application kind. Any non-empty array makes the record
        /// magstripe, while null or an empty array makes it chip. Up to 252 bytes.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenMagstripeApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// Three allowed values, 0 to 2.
        /// </summary>
        [Ep2XmlItem(Name = "CntryRestFlag")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// MaxLength 1 with the alphanumeric pattern allows either an empty string or a single
        /// ASCII letter or digit, such as "R".
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Mandatory only for magstripe records, so a record without CVM bytes may omit it.
        /// </summary>
        [Ep2XmlItem(Name = "ProdRstrctg")]
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(TerminalApplicationConfigData.WhenMagstripeApplication),
            Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Written as ListExclAID with one AID element per array. No length limit is set on the
        /// individual entries here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// Optional nested container, and no element name is given on this property.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }

        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            // Example: a 3-byte CVM list gives true, while null or new byte[0] gives false. The
            // null check comes first, so Length is never read on null.
            return configData.CardholderVerificationMethods != null
                   && configData.CardholderVerificationMethods.Length > 0;
        }

        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            // The exact complement of IsMagstripe, so every record counts as chip or magstripe and
            // never both.
            return !IsMagstripe(configData);
        }

        /// <summary>
        /// Nested types can call the private static predicates of the enclosing class. An instance
        /// of another type yields false.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData configData && IsMagstripe(configData);
            }
        }

        /// <summary>
        /// Applies when IsChip is true, which makes ApplicationVersionNumber, DefDDOL and DefTDOL
        /// mandatory.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData configData && IsChip(configData);
            }
        }
    }
}
