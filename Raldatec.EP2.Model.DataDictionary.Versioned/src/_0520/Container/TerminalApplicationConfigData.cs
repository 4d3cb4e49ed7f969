/*
 * Describes one terminal application configuration record as an EP2 container: each property is
 * tied to an XML item name and limited by data-annotation rules and condition codes. Most
 * condition codes are fixed as mandatory or optional. Some fields depend on whether the record
 * counts as magstripe or chip, which is decided by whether the CVM list holds any bytes. The two
 * nested When classes pass that decision to the condition-code attributes. List properties hold
 * nested containers that carry their own validation marker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// The container is written as the XML element "tacd", and each property below becomes a child
    /// item named in its Ep2XmlItem attribute.
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array limits the array length, so this list may hold at most 128
        /// bytes.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }


        /// <summary>
        /// The upper bound is twelve nines, so the version can have at most twelve decimal digits.
        /// It is nullable, so an absent value is null rather than 0.
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }


        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }


        /// <summary>
        /// The pattern admits only characters from U+0000 to U+007E and from U+00A0 to U+00FF. For
        /// example, "é" (U+00E9) passes, while U+0080–U+009F and anything above U+00FF fail.
        /// Because of the "*", an empty string also matches.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }


        /// <summary>
        /// The left and right printing formats are separate two-digit values, each from 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// The range 0 to 1 makes this a two-state indicator, with null meaning not set.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory , Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// This bitmap may be at most 2 bytes long.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Mandatory only when WhenChipApplication applies, which means the CVM list is null or
        /// empty.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }


        /// <summary>
        /// This field is mandatory only when it is itself non-empty, because
        /// WhenMagstripeApplication tests this same property. If it is missing or has zero bytes,
        /// the record counts as chip and the chip-only fields become mandatory instead.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }


        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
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
        /// Unlike most fields here, this property is not nullable. An unset value reads as 0, which
        /// lies inside the allowed range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }


        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }


        /// <summary>
        /// TagMandatory applies to the list element itself. Each byte array is written as an "AID"
        /// child of "ListExclAID", and no length limit is placed on each entry.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }


        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }


        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }


        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }


        /// <summary>
        /// Each per-currency list is written as a named set element whose items use the
        /// ListItemXmlName. ValidateEp2Container marks the items as containers with their own
        /// validation rules.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }


        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }


        /// <summary>
        /// Not nullable like DefaultTrxCurrencyCode, so an unset value is 0, and the allowed range
        /// is 0 to 2.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }


        /// <summary>
        /// MinLength and MaxLength together require exactly five bytes. The same holds for the
        /// denial and online action codes below.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }


        /// <summary>
        /// At most one character, and it must be an ASCII letter or digit. An empty string also
        /// passes the pattern.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }


        /// <summary>
        /// Only the digits 0–9 are allowed, up to 32 of them, so separators such as "+" or spaces
        /// are rejected.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }



        /// <summary>
        /// The chip/magstripe split rests only on the CVM list. For example, a 3-byte list gives
        /// true, while null or a zero-length array gives false.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            return configData.CardholderVerificationMethods != null
                && configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Chip is defined as the exact complement of magstripe, so every record is exactly one of
        /// the two.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData) =>
            !IsMagstripe(configData);


        /// <summary>
        /// Used as the condition type in Ep2ConditionCode attributes, so that a field is mandatory
        /// only for chip records.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // For any container of another type the condition does not apply, and the cast
                // below is reached only after this type check.
                if (!(instance is TerminalApplicationConfigData))
                    return false;
                return IsChip((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// The magstripe counterpart: it applies only to a TerminalApplicationConfigData whose CVM
        /// list holds at least one byte.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalApplicationConfigData))
                    return false;
                return IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }
    }
}
