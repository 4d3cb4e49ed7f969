/*
 * A versioned data-dictionary container describes one terminal application configuration (XML
 * element "tacd") as annotated properties, and it carries no behaviour of its own beyond three
 * applicability checks. Each property combines length, range or pattern limits with an
 * Ep2ConditionCode that marks it mandatory, optional or tag-mandatory, plus the XML name it maps
 * to. Some condition codes name one of the nested When classes by type, which makes the
 * requirement depend on the instance's own data. Chip and magstripe are decided only by whether
 * the CVM list holds bytes, so every instance counts as exactly one of the two. Cashback depends
 * solely on CashbackOnlineFlag.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The upper bound has twelve digits, more than an int can hold, which is why this property
        /// is a nullable long.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern allows code points 0x00–0x7E and 0xA0–0xFF, so DEL and the 0x7F–0x9F control
        /// block are rejected; the '|' inside the class is a literal character that the first range
        /// already covers.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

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

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Required only for chip configurations, so it is required exactly when
        /// CardholderVerificationMethods is null or empty.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// Mandatory only when the magstripe check holds, and that check is itself true only when
        /// this array has at least one byte. An unset or empty list therefore never triggers its
        /// own requirement; it just makes the instance count as chip instead.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Unlike most neighbouring numeric fields this is not nullable, so an unset value reads as
        /// 0, which still lies inside the allowed range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        /// <summary>
        /// Tag-mandatory rather than mandatory; the wrapper element is ListExclAID and each byte
        /// array in the list maps to an AID element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Required only when WhenCashbackApplication applies, that is when CashbackOnlineFlag
        /// equals 1; with the flag at 0 or null the range list is not demanded.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// The list maps to a SetCurrC wrapper with one CurrData element per entry, and
        /// ValidateEp2Container marks the nested CurrencyData containers for validation in their
        /// own right.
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

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Optional but declared as a plain short, so an absent value still reads as 0 rather than
        /// null.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly five bytes, and the same rule applies
        /// to the denial and online action codes below.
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
        /// Allows at most one ASCII letter or digit; an empty string also passes both the length
        /// limit and the pattern.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Digits only, up to 32 of them; the string form keeps any leading zeros that a numeric
        /// type would drop.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// The comparison is true only for the value 1; null or 0 yields false, so an unset flag
        /// never counts as cashback.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData) => configData.CashbackOnlineFlag.HasValue && configData.CashbackOnlineFlag == 1;
        /// <summary>
        /// A null array and a zero-length array are treated alike, and both mean not magstripe. For
        /// example, a CVM list of three bytes gives true, while new byte[0] gives false.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData) => (configData.CardholderVerificationMethods != null) && (configData.CardholderVerificationMethods.Length > 0);
        /// <summary>
        /// Defined as the plain negation of the magstripe check, so chip and magstripe never both
        /// apply and never both fail for the same instance. A configuration with no CVM list is
        /// always treated as chip.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData) => !IsMagstripe(configData);

        /// <summary>
        /// Passed by type to Ep2ConditionCode on the chip-only fields so that their mandatory
        /// status is decided per instance.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type test makes the check return false for any other container type, and for
                // a null instance, instead of throwing on the cast.
                return (instance is TerminalApplicationConfigData)
                    && IsChip((TerminalApplicationConfigData)instance);
            }
        }

        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // As in the chip check, a non-matching container type yields false, so the
                // condition never applies outside this class.
                return (instance is TerminalApplicationConfigData)
                    && IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }

        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Applies only to instances of this class whose CashbackOnlineFlag is exactly 1.
                return (instance is TerminalApplicationConfigData)
                    && IsCashback((TerminalApplicationConfigData)instance);
            }
        }
    }
}
