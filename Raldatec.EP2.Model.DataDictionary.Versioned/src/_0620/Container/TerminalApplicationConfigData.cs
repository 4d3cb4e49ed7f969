/*
 * Holds one terminal application's configuration as a container that serializes under the XML
 * element "tacd". Each property is mapped to a short XML name, limited by DataAnnotations lengths,
 * ranges or patterns, and marked mandatory or optional. A few properties are mandatory only under
 * a condition, which one of the nested IWhen classes decides from the instance's own values. The
 * instance counts as magstripe when its CVM list has at least one byte, as chip otherwise, and as
 * cashback when CashbackOnlineFlag is 1. Setting or clearing CardholderVerificationMethods
 * therefore switches which group of chip-only or magstripe-only fields is required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// The XML name "tacd" set here is the element name for the whole container; the property-level
    /// Ep2XmlItem names become its children.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// For byte arrays, MaxLength counts bytes, so this object list may hold at most 128 bytes.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The upper bound has twelve decimal digits, which exceeds the int range, so the property
        /// is a long.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// The AID may hold up to 16 bytes; no minimum length is enforced here.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern allows only characters from U+0000 to U+007E and from U+00A0 to U+00FF, so
        /// DEL and the U+0080 to U+009F range fail. Per the standard DataAnnotations behaviour, a
        /// null or empty string passes both this pattern and MaxLength.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// The value is a nullable short, so absence can still be represented even though the field
        /// is marked mandatory; any set value must be 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// Range(0, 1) makes this a two-state flag stored as a short.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// The bitmap is capped at 6 bytes.
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Mandatory only when WhenChipApplication applies, which happens when
        /// CardholderVerificationMethods is null or empty.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Besides carrying up to 252 bytes, this list decides the chip or magstripe split: any
        /// non-empty array makes IsMagstripe true and IsChip false.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// A value of exactly 1 makes WhenCashbackApplication apply, which makes
        /// CashbackAmountRanges mandatory; a null or 0 does not.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        /// <summary>
        /// Unlike the 0-to-1 flags, this one accepts three values, 0 to 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// Required only for chip configurations. For example, with a null CVM list this must be
        /// supplied; with a 3-byte CVM list it need not be.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// This property is not nullable, so an unset instance holds 0, which is inside Range(0,
        /// 999); the value can therefore never be absent.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        /// <summary>
        /// Serialized as a ListExclAID wrapper holding one AID element per entry. The list and its
        /// byte arrays carry no length limit here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// The value may run from 0 to 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// The range allows up to four decimal digits.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        /// <summary>
        /// The value may run from 0 to 3.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// Mandatory only for magstripe configurations, meaning a non-empty CVM list.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// The cashback ranges are written as a SetCBAmtRng wrapper with one CBRng element per
        /// item. They are mandatory only while CashbackOnlineFlag is 1.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// Unlike the cashback ranges, this currency list is mandatory regardless of application
        /// type.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Shares the 0-to-999 range of MaxTargetPercentageForRandomSelection; no check that this
        /// value stays at or below that one is made here.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Although marked optional, this property is non-nullable, so an unset instance carries 0,
        /// which is a valid value in Range(0, 2).
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// Pairing MinLength and MaxLength of 5 requires exactly 5 bytes; under standard
        /// DataAnnotations rules, a null array passes both attributes.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// At most one ASCII letter or digit; an empty string also satisfies both the pattern and
        /// the length.
        /// </summary>
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Only the digits 0 to 9 are allowed, up to 32 of them, so separators such as '+' or
        /// spaces fail the pattern.
        /// </summary>
        [RegularExpression("^[0-9]*$")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Any value other than 1 returns false, including null and 0.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            return configData.CashbackOnlineFlag.HasValue &&
                   configData.CashbackOnlineFlag.Value == 1;
        }

        /// <summary>
        /// Both a null array and an empty array return false; a single byte is enough for true.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {         
            return configData.CardholderVerificationMethods != null &&
                   configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Chip is defined as the exact complement of magstripe, so every instance is exactly one
        /// of the two. For example, a null CVM list gives chip and a 4-byte list gives magstripe.
        /// </summary>
        private static bool IsChip (TerminalApplicationConfigData configData)
        {
            return !IsMagstripe(configData);
        }

        /// <summary>
        /// Referenced by the chip-only condition attributes above; DoesApply receives the container
        /// being checked.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Other container types return false here instead of failing the cast below, so
                // the condition does not apply to them.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                return TerminalApplicationConfigData.IsChip((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Referenced by the magstripe-only condition attributes and delegates to IsMagstripe after
        /// the same type check.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                return TerminalApplicationConfigData.IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Referenced by the condition on CashbackAmountRanges and delegates to IsCashback after
        /// the same type check.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }
                return TerminalApplicationConfigData.IsCashback((TerminalApplicationConfigData)instance);
            }
        }

    }
}
