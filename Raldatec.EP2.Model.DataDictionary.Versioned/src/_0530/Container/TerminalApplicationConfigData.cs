/*
 * Describes one terminal application's configuration as an EP2 container serialized under the XML
 * name "tacd". Each property carries its EP2 XML name, a condition code and DataAnnotations limits
 * on length, numeric range or allowed characters. The lists of currencies, floor limits,
 * authorisation amounts, random-selection thresholds, transaction ranges and cashback ranges are
 * nested containers marked for their own validation. A few condition codes are not fixed but name
 * one of the nested IWhen classes, which classify the instance from its own values. A
 * configuration counts as cashback when CashbackOnlineFlag is 1, as magstripe when it has a
 * non-empty CVM list, and as chip otherwise.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    ///     containts configuration paramters concerning a terminal application
    /// </summary>
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        ///  AcqTCDOL 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(128)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        ///  AppConfVersion 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 999999999999)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        ///  AID 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        ///  AppLabel 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        ///  AppPANPrtL 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        /// <summary>
        ///  AppPANPrtR 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        ///  AppPrefName 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        ///  AppSelInd 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        ///  TrxFctBits 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        ///  AppVersNum 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "AppVersNum")]
        public byte[] ApplicationVersionNumber { get; set; }

        /// <summary>
        ///  BrandDom 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        ///  Brand 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        ///  CVMList 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(252)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        ///  CBOnlineFlag 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        /// <summary>
        ///  CntryRestFlag 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        ///  DefDDOL 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        /// <summary>
        ///  DefTDOL 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        ///  DefTrxCurrC 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        ///  Fallback 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "Fallback")]
        public short? Fallback { get; set; }

        /// <summary>
        ///  ListExclAID 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        ///  MaxTargPrct 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        ///  MctCC 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        ///  PANKeyInd 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "PANKeyInd")]
        public short? PanKeyIndicator { get; set; }

        /// <summary>
        ///  PANTrunc 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        ///  PANVerMeth 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0,1)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        ///  ProdRstrctg 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0,1)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        ///  CashbackAmountRange 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        ///  SupportedTrxCurrency 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        ///  DefaultAuthorisationAmount 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        ///  TerminalFloorLimit 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        ///  ThresholdRandomSelection 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        /// <summary>
        ///  TransactionRange 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        ///  TargRandom 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        ///  TechChangeInd 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "TechChangeInd")]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        ///  TACDef 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        ///  TACDen 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        ///  TACOnl 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        ///  TCC 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        ///  VoicePhone 
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Classifies the configuration as a cashback application from the online cashback flag
        /// alone; WhenCashbackApplication returns this result for the condition code on
        /// CashbackAmountRanges.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            // The comparison on the nullable short is false when the flag is unset, so null gives
            // false, 0 gives false, and only 1 gives true; Range(0, 1) on the property leaves no
            // other valid value.
            return (configData.CashbackOnlineFlag == 1);
        }

        /// <summary>
        /// Treats a configuration as magstripe exactly when it carries a cardholder verification
        /// method list; the result drives WhenMagstripeApplication directly and WhenChipApplication
        /// through its negation in IsChip.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            // The null test runs first so an unset list yields false instead of failing on Length.
            // An empty array also counts as absent: null or a zero-length array gives false, while
            // an 8-byte list gives true.
            return (configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0);
        }

        /// <summary>
        /// Chip is defined only as the complement of magstripe, so for any instance exactly one of
        /// WhenChipApplication and WhenMagstripeApplication returns true. Changing IsMagstripe
        /// therefore moves properties between the chip-only and magstripe-only condition codes at
        /// the same time.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            // With the CVM list null or empty this returns true, so ApplicationVersionNumber and
            // both default data object lists fall under their chip condition code.
            return !IsMagstripe(configData);
        }


        #region Condition Codes

        /// <summary>
        /// Named by typeof in the Ep2ConditionCode attributes of ApplicationVersionNumber,
        /// DefaultDynamicDataAuthenticationDataObjectList and DefaultTrxCertificateDataObjectList.
        /// This ties their Mandatory code to whether the instance counts as a chip application.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// The parameter is the base container type, so the concrete type is checked before any
            /// configuration value is read.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The is test is false both for null and for any other Ep2Container subclass, so
                // those inputs return false without reaching the helper. It also guarantees that
                // the as cast below never produces null.
                if (!(instance is TerminalApplicationConfigData))
                    return false;

                // As a nested class it can call the enclosing class's private static helpers. The
                // result is true when the CVM list is null or empty, for example on a
                // configuration that never set CardholderVerificationMethods.
                return IsChip(instance as TerminalApplicationConfigData);
            }
        }

        /// <summary>
        /// Named by typeof in the condition codes of CardholderVerificationMethods and
        /// ProductRestrictionFlag, linking their Mandatory code to the magstripe classification.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Follows the same type check and cast as the chip condition; only the helper it calls
            /// differs.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // A null instance or a different container type makes DoesApply report false, as
                // in the other two conditions.
                if (!(instance is TerminalApplicationConfigData))
                    return false;

                // True only when the CVM list holds at least one byte. For any given instance it
                // is always the opposite of what WhenChipApplication returns.
                return IsMagstripe(instance as TerminalApplicationConfigData);
            }
        }

        /// <summary>
        /// Named by typeof only on CashbackAmountRanges, linking that list's Mandatory code to the
        /// online cashback flag rather than to the chip or magstripe classification. A
        /// configuration can be cashback together with either chip or magstripe.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Receives the container being checked; the cast and the helper call follow the same
            /// pattern as the other two conditions.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // Returns false for null or a foreign container type, so the cast on the next line
                // always sees a TerminalApplicationConfigData.
                if (!(instance is TerminalApplicationConfigData))
                    return false;

                // True only for CashbackOnlineFlag equal to 1; an unset flag or a value of 0 both
                // give false, leaving CashbackAmountRanges outside its cashback condition code.
                return IsCashback(instance as TerminalApplicationConfigData);
            }
        }

        #endregion
    }
}

#pragma warning restore 1591
