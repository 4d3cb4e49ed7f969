/*
 * Describes one terminal application configuration record as an EP2 container serialized under the
 * "tacd" element, with each property carrying a DataAnnotations limit (length, range or character
 * pattern), its XML element name, and a condition code marking it mandatory or optional. Some
 * mandatory rules are conditional: the nested When classes are passed by type to Ep2ConditionCode,
 * and their DoesApply methods test the instance through the private helpers IsChip, IsMagstripe
 * and IsCashback. A record counts as magstripe when its CVMList holds at least one byte and as
 * chip otherwise, so for any one record exactly one of the chip and magstripe conditions returns
 * true. Cashback ranges become mandatory only when the cashback online flag equals 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        #region Properties

        [MaxLength(128)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The upper bound 999999999999 has twelve digits, which is larger than an int can hold, so
        /// the property is a long; being nullable, an absent version stays null.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Accepts only characters inside the listed code-point ranges. Because of the trailing *,
        /// an empty string matches, and the RegularExpression attribute treats null as valid, so
        /// MaxLength and the pattern alone do not force a value.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2XmlItem(Name = "AppLabel")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Left and right printing formats each take values from 0 to 99 and are both mandatory for
        /// every record.
        /// </summary>
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2XmlItem(Name = "AppPrefName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// Flags declared with Range(0, 1) in this class accept only 0 or 1; null is left to the
        /// condition code to reject when mandatory.
        /// </summary>
        [Range(0, 1)]
        [Ep2XmlItem(Name = "AppSelInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(6)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Mandatory only while WhenChipApplication applies, that is while
        /// CardholderVerificationMethods is null or empty; a record with a CVMList need not carry
        /// it.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "AppVersNum")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationVersionNumber { get; set; }

        [Range(0, 9)]
        [Ep2XmlItem(Name = "ASRPDSupportFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? AsrpDataSupportedFlag { get; set; }

        /// <summary>
        /// Uses a narrower pattern than the label fields: ASCII up to 0x7E plus the range 0xA0 to
        /// 0xFF, so a Greek or Cyrillic character valid in AppLabel fails here.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string Brand { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "CashAdvanceOnlineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? CashAdvanceOnlineFlag { get; set; }

        /// <summary>
        /// This field decides the record type: a non-empty array makes IsMagstripe true, which
        /// makes it mandatory and also makes ProdRstrctg mandatory, while switching off the
        /// chip-only requirements on AppVersNum, DefDDOL and DefTDOL.
        /// </summary>
        [MaxLength(252)]
        [Ep2XmlItem(Name = "CVMList")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] CardholderVerificationMethods { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? CashbackOnlineFlag { get; set; }

        /// <summary>
        /// At most two bytes of country restriction bits.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CntryRestBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] CountryRestrictionBitmap { get; set; }

        /// <summary>
        /// Like DefTDOL below, required only for chip records.
        /// </summary>
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefDDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefTDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Unlike most numeric fields this one is not nullable, so an unset value reads as 0, which
        /// still falls inside the 0 to 999 range.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "Fallback")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? Fallback { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "InstallmentCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? InstallmentCapability { get; set; }

        /// <summary>
        /// Each byte array is written as an "AID" child of the "ListExclAID" element; no per-item
        /// length limit is declared here.
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// A nested container with no Ep2XmlItem attribute of its own; the ValidateEp2Container
        /// attribute marks it for container validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }

        /// <summary>
        /// Percentages here are limited to 0..999, not 0..100, by the Range attribute.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Range(0, 9999)]
        [Ep2XmlItem(Name = "MctCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? PartialApprovalCapability { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? PanKeyIndicator { get; set; }

        /// <summary>
        /// Accepts four values, 0 to 3, unlike the two-valued flags around it.
        /// </summary>
        [Range(0, 3)]
        [Ep2XmlItem(Name = "PANTrunc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 1)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? PanVerificationMethod { get; set; }

        [Range(0, 3)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// Mandatory only for magstripe records, i.e. when CVMList is non-empty.
        /// </summary>
        [Range(0, 1)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Required only when WhenCashbackApplication applies, meaning CBOnlineFlag equals 1; with
        /// the flag null or 0 the list may be absent. Items are written as "CBRng" children of
        /// "SetCBAmtRng".
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// The remaining container lists follow the same pattern: a wrapper element name, a child
        /// element name per item, and the ValidateEp2Container marker.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetSupportedASRPD", ListItemXmlName = "SupportedASRPD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Same 0..999 range as the maximum target percentage.
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TargRandom")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Optional yet non-nullable, so an unset indicator reads as 0, a value inside its 0 to 2
        /// range.
        /// </summary>
        [Range(0, 2)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly five bytes; the same holds for
        /// TACDen and TACOnl.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// At most one letter or digit; the empty string also passes the pattern.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "TCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Digits only, up to 32 characters, so separators such as spaces or plus signs are
        /// rejected.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2XmlItem(Name = "VoicePhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string VoiceRequestPhoneNumber { get; set; }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns true only for a flag value of 1; null and 0 both give false, so a record without
        /// the flag never requires cashback ranges.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            return configData.CashbackOnlineFlag != null && configData.CashbackOnlineFlag == 1;
        }

        /// <summary>
        /// Null and zero-length arrays both count as "not magstripe"; for example an empty CVMList
        /// byte array leaves the record classified as chip.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Defined purely as the negation of IsMagstripe, so every record is either chip or
        /// magstripe and never both.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            return !IsMagstripe(configData);
        }
        #endregion
        
        #region Embedded classes
        /// <summary>
        /// Referenced by type from the chip-only fields' condition codes.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any container that is not a TerminalApplicationConfigData gets false, so the
                // chip condition never makes a field mandatory on another container type.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }

                return IsChip((TerminalApplicationConfigData) instance);
            }
        }

        /// <summary>
        /// Referenced by type from the CVMList and ProdRstrctg condition codes.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The same type check as above: other container types get false.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }

                return IsMagstripe((TerminalApplicationConfigData) instance);
            }
        }

        /// <summary>
        /// Referenced by type from the CashbackAmountRanges condition code.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Returns false for other container types before the cast, so the cast below
                // cannot fail.
                if (!(instance is TerminalApplicationConfigData))
                {
                    return false;
                }

                return IsCashback((TerminalApplicationConfigData)instance);
            }
        }
        #endregion
    }
}
