/*
 * Defines the terminal application configuration container, written under the XML name "tacd", as
 * a set of annotated properties. Ep2XmlItem and the list attributes give element names,
 * Ep2ConditionCode marks each member mandatory or optional, and DataAnnotations attributes bound
 * lengths, numeric ranges and character sets. Some members are mandatory only under a condition.
 * Their attributes name nested IWhen classes whose DoesApply checks the container type and then
 * calls a private static predicate. Those predicates read only this object's current property
 * values: a non-empty CVM list makes it magstripe, anything else makes it chip, and a cashback
 * online flag of 1 makes it cashback.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// Condition for members that are mandatory only on chip configurations. Any other
        /// Ep2Container type yields false, so the condition never applies outside this class.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type test comes before the cast on the next line, so a foreign container
                // returns false instead of throwing InvalidCastException.
                if (!(instance is TerminalApplicationConfigData)) return false;
                return IsChip((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Condition for members that are mandatory only when the CVM list holds at least one byte;
        /// it is false for other container types.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalApplicationConfigData)) return false;
                return IsMagstripe((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Condition for members that are mandatory only when CashbackOnlineFlag is 1; it is false
        /// for other container types.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalApplicationConfigData)) return false;
                return IsCashback((TerminalApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// On a byte array, MaxLength counts bytes, so up to 128 bytes are accepted. A null array
        /// passes the length check, which leaves presence to the Mandatory condition code.
        /// </summary>
        [Ep2XmlItem(Name = "AcqTCDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(128)]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The upper bound does not fit in an int, so this binds to the double-valued Range
        /// constructor. A version of 1000000000000 fails and 999999999999 passes.
        /// </summary>
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 999999999999)]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Inside the brackets, the | signs are literal characters and not alternation. The class
        /// is the union of the listed code-point ranges, so U+007F through U+009F are rejected; for
        /// example, a label containing U+0085 fails. An empty string passes the expression.
        /// </summary>
        [Ep2XmlItem(Name = "AppLabel")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// A null value passes Range, so only the Mandatory condition code requires a value. A set
        /// value must lie from 0 to 99.
        /// </summary>
        [Ep2XmlItem(Name = "AppPANPrtL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Ep2XmlItem(Name = "AppPANPrtR")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99)]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// Uses the same character set as AppLabel, so the same characters are accepted and
        /// rejected.
        /// </summary>
        [Ep2XmlItem(Name = "AppPrefName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        public string ApplicationPreferredName { get; set; }

        [Ep2XmlItem(Name = "AppSelInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? ApplicationSelectionIndicator { get; set; }

        [Ep2XmlItem(Name = "TrxFctBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(6)]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [Ep2XmlItem(Name = "AppVersNum")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(2)]
        public byte[] ApplicationVersionNumber { get; set; }

        [Ep2XmlItem(Name = "ASRPDSupportFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9)]
        public short? AsrpDataSupportedFlag { get; set; }

        /// <summary>
        /// This set is narrower than the label fields: only U+0000 to U+007E and U+00A0 to U+00FF
        /// are allowed. 'é' (U+00E9) passes here, while 'ł' (U+0142) fails here although AppLabel
        /// accepts it.
        /// </summary>
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        [Ep2XmlItem(Name = "CashAdvanceOnlineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? CashAdvanceOnlineFlag { get; set; }

        /// <summary>
        /// IsMagstripe is true only when this list has at least one byte, so this condition applies
        /// only when the list is already non-empty. A null or empty list instead classifies the
        /// configuration as chip, which makes AppVersNum, DefDDOL and DefTDOL mandatory.
        /// </summary>
        [Ep2XmlItem(Name = "CVMList")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(252)]
        public byte[] CardholderVerificationMethods { get; set; }

        [Ep2XmlItem(Name = "CBOnlineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? CashbackOnlineFlag { get; set; }

        [Ep2XmlItem(Name = "CntryRestBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public byte[] CountryRestrictionBitmap { get; set; }

        /// <summary>
        /// Required when the CVM list is null or empty, through WhenChipApplication.
        /// </summary>
        [Ep2XmlItem(Name = "DefDDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(256)]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2XmlItem(Name = "DefTDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(256)]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Unlike most numeric members, this one is not nullable. An unset value reads as 0, which
        /// lies inside Range(0, 999).
        /// </summary>
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "Fallback")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? Fallback { get; set; }

        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        [Ep2XmlItem(Name = "InstallmentCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? InstallmentCapability { get; set; }

        /// <summary>
        /// Each array in the list becomes one AID element inside ListExclAID. No per-entry length
        /// bound is declared here.
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// This is the only single nested container among the members, and unlike the list
        /// containers it carries no Ep2Xml attribute.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }

        [Ep2XmlItem(Name = "MaxTargPrct")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Ep2XmlItem(Name = "MctCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short? MerchantCategoryCode { get; set; }

        [Ep2XmlItem(Name = "PartialApprovalCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PartialApprovalCapability { get; set; }

        [Ep2XmlItem(Name = "PANKeyInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PanKeyIndicator { get; set; }

        [Ep2XmlItem(Name = "PANTrunc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 3)]
        public short? PanTruncationFlag { get; set; }

        [Ep2XmlItem(Name = "PANVerMeth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        public short? PanVerificationMethod { get; set; }

        [Ep2XmlItem(Name = "PrepaidPrinting")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 3)]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// Required only when the CVM list is non-empty, the same trigger that makes CVMList itself
        /// apply.
        /// </summary>
        [Ep2XmlItem(Name = "ProdRstrctg")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// With CBOnlineFlag set to 1, SetCBAmtRng is mandatory. With 0 or null, this condition
        /// does not apply and the list may be absent.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenCashbackApplication),Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetSupportedASRPD", ListItemXmlName = "SupportedASRPD")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        [Ep2XmlItem(Name = "TargRandom")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 999)]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Although it is optional, this member is not nullable, so it always holds a value. When
        /// unset it reads as 0, which satisfies Range(0, 2).
        /// </summary>
        [Ep2XmlItem(Name = "TechChangeInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        public short TechnologyChangeIndicator { get; set; }

        /// <summary>
        /// MinLength and MaxLength together require exactly 5 bytes, so a 4-byte or 6-byte array
        /// fails. Both checks accept null, so presence depends on the Mandatory condition code.
        /// TACDen and TACOnl below follow the same rule.
        /// </summary>
        [Ep2XmlItem(Name = "TACDef")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2XmlItem(Name = "TACDen")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2XmlItem(Name = "TACOnl")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MinLength(5)]
        [MaxLength(5)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Allows at most one ASCII letter or digit. An empty string passes both the length check
        /// and the expression.
        /// </summary>
        [Ep2XmlItem(Name = "TCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Allows digits only, up to 32 characters; a "+" or a space fails the expression.
        /// </summary>
        [Ep2XmlItem(Name = "VoicePhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Converts the short? to int? and compares it with 1. A null flag gives false, 0 gives
        /// false, and 1 gives true.
        /// </summary>
        private static bool IsCashback(TerminalApplicationConfigData configData)
        {
            return configData.CashbackOnlineFlag.HasValue && (int?)configData.CashbackOnlineFlag == 1;
        }

        /// <summary>
        /// Magstripe is defined only by the presence of CVM data: a null array or a zero-length
        /// array both give false.
        /// </summary>
        private static bool IsMagstripe(TerminalApplicationConfigData configData)
        {
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;
        }

        /// <summary>
        /// Chip is the exact complement of magstripe, so every instance falls into exactly one of
        /// the two classes, and a configuration without CVM data counts as chip.
        /// </summary>
        private static bool IsChip(TerminalApplicationConfigData configData)
        {
            return !IsMagstripe(configData);
        }
    }
}
