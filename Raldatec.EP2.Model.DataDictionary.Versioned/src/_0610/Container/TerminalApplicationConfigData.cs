/*
 * Describes one terminal application configuration as a container whose properties carry
 * data-annotation limits (lengths, numeric ranges, character patterns) alongside Ep2ConditionCode
 * and Ep2Xml attributes that give each property a presence rule and an XML name. Most properties
 * are unconditionally Mandatory or Optional, but five depend on a condition class that receives
 * the container and decides from its current values. Those condition classes call the private
 * predicates at the bottom. An instance counts as magstripe when its CVM list holds at least one
 * byte, as chip otherwise, and as cashback when CashbackOnlineFlag equals 1.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Gives the container the XML element name tacd; each property below likewise takes its XML
    /// name from its own attribute rather than from the C# property name.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        // -----------------------------------------------------
        // CONDITION CODE SPECIFICATION
        // -----------------------------------------------------

        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for any other container type, so the cast is reached only after the
            /// type test has passed; for this type the answer comes from IsChip, which is true
            /// whenever the CVM list is null or empty.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsChip((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Used as the condition for CardholderVerificationMethods and ProductRestrictionFlag; true
        /// only when the CVM list holds at least one byte.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Conditions only the cashback amount ranges; true only when CashbackOnlineFlag is exactly
        /// 1, so a null or 0 flag does not trigger it.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsCashback((TerminalApplicationConfigData)instance);
            }
        }

        // -----------------------------------------------------
        // FIELDS
        // -----------------------------------------------------

        [MaxLength(128)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get;  set; }

        /// <summary>
        /// The upper bound is the largest 12-digit number, which fits easily within a long; null
        /// leaves this optional version absent.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get;  set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get;  set; }

        /// <summary>
        /// The pattern admits characters U+0000 to U+007E and U+00A0 to U+00FF, so "é" (U+00E9)
        /// passes while "€" (U+20AC) fails; the star lets an empty string match.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get;  set; }

        /// <summary>
        /// Left and right printing values are each limited to 0 through 99 on their own; nothing
        /// here relates the two.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get;  set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get;  set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get;  set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get;  set; }

        [MaxLength(6)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get;  set; }

        /// <summary>
        /// Mandatory only under WhenChipApplication, that is, when the CVM list is null or empty;
        /// at most 2 bytes.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get;  set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get;  set; }

        /// <summary>
        /// Same character rule as ApplicationLabel, but Mandatory, unlike BrandDomestic above.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get;  set; }

        /// <summary>
        /// This array itself decides the magstripe case through IsMagstripe, so whenever its
        /// Mandatory condition applies it already holds data; up to 252 bytes.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get;  set; }

        /// <summary>
        /// Setting this to 1 switches on the WhenCashbackApplication condition for
        /// CashbackAmountRanges.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get;  set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get;  set; }

        /// <summary>
        /// DDOL and TDOL share the chip condition with ApplicationVersionNumber, each capped at 256
        /// bytes.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get;  set; }

        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get;  set; }

        /// <summary>
        /// Declared as a plain short rather than a nullable one, so an unset value reads as 0,
        /// which still lies within Range(0, 999).
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get;  set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get;  set; }

        /// <summary>
        /// Each excluded AID is a separate byte array written as its own AID item inside
        /// ListExclAID; no length limit is declared per entry.
        /// </summary>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get;  set; }

        /// <summary>
        /// Both this maximum and the target percentage below accept 0 through 999; no attribute
        /// here requires the target to stay at or below the maximum.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get;  set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get;  set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get;  set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get;  set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get;  set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get;  set; }

        /// <summary>
        /// Shares the magstripe condition with CardholderVerificationMethods.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get;  set; }

        /// <summary>
        /// The only list whose presence rule depends on a condition: Mandatory when
        /// CashbackOnlineFlag is 1; each entry is written as a CBRng item inside SetCBAmtRng.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get;  set; }

        /// <summary>
        /// The lists from here through TrxAmountRanges are unconditionally Mandatory, and each
        /// wraps its entries in its own list element.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get;  set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get;  set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get;  set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get;  set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get;  set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get;  set; }

        /// <summary>
        /// Non-nullable like DefaultTrxCurrencyCode, so it holds 0 when never set even though it is
        /// Optional.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get;  set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly five bytes; the denial and online
        /// action codes follow the same rule.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get;  set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get;  set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get;  set; }

        /// <summary>
        /// At most one character, limited to ASCII letters and digits; the star in the pattern lets
        /// an empty string through the regular expression.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get;  set; }
        
        /// <summary>
        /// Digits only, up to 32 of them; separators such as spaces or plus signs fail the pattern.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get;  set; }

        // -----------------------------------------------------
        // METHODS
        // -----------------------------------------------------

        /// <summary>
        /// An application is cashback, when CashbackOnlineFlag is = 1
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            // Null, 0 and any value other than 1 all give false; only 1 gives true.
            return configData.CashbackOnlineFlag != null && configData.CashbackOnlineFlag == 1;
        }

        /// <summary>
        /// An application is magstripe when configData.CardholderVerificationMethods contains data
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            // An empty array counts the same as null, so only a list with at least one byte makes
            // the application magstripe.
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length != 0;
        }

        /// <summary>
        /// An application is chip when it is not magstripe
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            // Defined purely as the negation, so every instance is either chip or magstripe, never
            // both and never neither.
            return !IsMagstripe(configData);
        }
    }
}
