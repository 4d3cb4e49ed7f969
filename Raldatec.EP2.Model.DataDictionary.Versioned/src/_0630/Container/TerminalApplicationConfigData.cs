/*
 * Holds one terminal application's configuration as an Ep2Container whose limits live only in
 * data-annotation attributes (lengths, numeric ranges, character patterns) next to XML names and
 * condition codes, since the auto-property setters perform no checks. Most properties carry an
 * unconditional Mandatory or Optional condition code. A few name a nested IWhen class instead,
 * whose DoesApply inspects the instance. Those classes share three private static predicates: an
 * application is magstripe when it carries a non-empty CVM list, chip otherwise, and cashback when
 * the cashback online flag equals 1. Nested containers and container lists are marked with
 * ValidateEp2Container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// Serialised under the element name tacd; callers fill the object through public setters, and
    /// every constraint below is declared, not enforced in code.
    /// </summary>
    [Ep2XmlItem(Name="tacd")]
    public class TerminalApplicationConfigData : Ep2Container
    {
        [MaxLength(128)]
        [Ep2XmlItem(Name="AcqTCDOL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
        
        /// <summary>
        /// The literal 999999999999 does not fit in an int, so this binds to the double overload of
        /// RangeAttribute; twelve decimal digits also explain why the property is Int64 rather than
        /// Int16 like its neighbours.
        /// </summary>
        [Range(0,999999999999)]
        [Ep2XmlItem(Name="AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int64? ApplicationConfigurationVersion { get; set; }
        
        [MaxLength(16)]
        [Ep2XmlItem(Name="AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] Aid { get; set; }
        
        /// <summary>
        /// The class admits U+0000 to U+007E and U+00A0 to U+00FF, so U+007F to U+009F and anything
        /// above U+00FF fail; the | inside the brackets is a literal character, not an alternation,
        /// and already lies in the first range. Because of *, an empty label matches.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name="AppLabel")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public String ApplicationLabel { get; set; }
        
        /// <summary>
        /// Int16? lets an unset value stay null instead of silently becoming 0, which would pass
        /// the 0 to 99 range; the right-hand value below works the same way.
        /// </summary>
        [Range(0,99)]
        [Ep2XmlItem(Name="AppPANPrtL")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? ApplicationPanPrintingFormatLeft { get; set; }
        
        [Range(0,99)]
        [Ep2XmlItem(Name="AppPANPrtR")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? ApplicationPanPrintingFormatRight { get; set; }
        
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name="AppPrefName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public String ApplicationPreferredName { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="AppSelInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? ApplicationSelectionIndicator { get; set; }
        
        [MaxLength(6)]
        [Ep2XmlItem(Name="TrxFctBits")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] ApplicationTrxFunctionsBitmap { get; set; }
        
        /// <summary>
        /// Its condition code names WhenChipApplication, so this field is tied to IsChip, which
        /// holds whenever the CVM list is null or empty; the same applies to the default DDOL and
        /// TDOL below.
        /// </summary>
        [MaxLength(2)]
        [Ep2XmlItem(Name="AppVersNum")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Byte[] ApplicationVersionNumber { get; set; }
        
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name="BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public String BrandDomestic { get; set; }
        
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name="Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public String Brand { get; set; }
        
        /// <summary>
        /// This array also drives IsMagstripe: any non-null array of at least one byte makes the
        /// whole instance count as magstripe and not chip. That switches which conditional fields
        /// the condition-code attributes name, for example ProductRestrictionFlag instead of
        /// ApplicationVersionNumber.
        /// </summary>
        [MaxLength(252)]
        [Ep2XmlItem(Name="CVMList")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Byte[] CardholderVerificationMethods { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="CBOnlineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? CashbackOnlineFlag { get; set; }
        
        /// <summary>
        /// Unlike the 0/1 flags around it, this one allows three values, 0, 1 and 2.
        /// </summary>
        [Range(0,2)]
        [Ep2XmlItem(Name="CntryRestFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? CountryRestrictionFlag { get; set; }
        
        [MaxLength(256)]
        [Ep2XmlItem(Name="DefDDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }
        
        [MaxLength(256)]
        [Ep2XmlItem(Name="DefTDOL")]
        [Ep2ConditionCode(typeof(WhenChipApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Byte[] DefaultTrxCertificateDataObjectList { get; set; }
        
        /// <summary>
        /// Being non-nullable, this property always holds a value, 0 when never set, and 0 lies
        /// inside the 0 to 999 range.
        /// </summary>
        [Range(0,999)]
        [Ep2XmlItem(Name="DefTrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16 DefaultTrxCurrencyCode { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="Fallback")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? Fallback { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="ForcedSigPrintingLineFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? ForcedSignaturePrintingLineFlag { get; set; }
        
        /// <summary>
        /// Each byte array is written as an AID entry inside ListExclAID; there is no per-entry
        /// length attribute here, unlike the single Aid property with its 16-byte maximum.
        /// </summary>
        [Ep2XmlByteArrayListItem(Name="ListExclAID", ListItemXmlName="AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<Byte[]> ListExcludedAids { get; set; }
        
        /// <summary>
        /// A single nested container rather than a list; ValidateEp2Container marks it for
        /// validation as a container in its own right.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }
        
        [Range(0,999)]
        [Ep2XmlItem(Name="MaxTargPrct")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? MaxTargetPercentageForRandomSelection { get; set; }
        
        [Range(0,9999)]
        [Ep2XmlItem(Name="MctCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? MerchantCategoryCode { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="PartialApprovalCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? PartialApprovalCapability { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="PANKeyInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? PanKeyIndicator { get; set; }
        
        [Range(0,3)]
        [Ep2XmlItem(Name="PANTrunc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? PanTruncationFlag { get; set; }
        
        [Range(0,1)]
        [Ep2XmlItem(Name="PANVerMeth")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? PanVerificationMethod { get; set; }
        
        [Range(0,3)]
        [Ep2XmlItem(Name="PrepaidPrinting")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16? PrepaidPrintingFlag { get; set; }
        
        /// <summary>
        /// Tied to WhenMagstripeApplication, so it pairs with a non-empty CVM list.
        /// </summary>
        [Range(0,1)]
        [Ep2XmlItem(Name="ProdRstrctg")]
        [Ep2ConditionCode(typeof(WhenMagstripeApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Int16? ProductRestrictionFlag { get; set; }
        
        /// <summary>
        /// Tied to WhenCashbackApplication, which holds only when CashbackOnlineFlag equals 1; with
        /// the flag null or 0 this list is not named as mandatory. Name and ListItemXmlName give
        /// the list's tag and each entry's tag.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetCBAmtRng", ListItemXmlName="CBRng")]
        [Ep2ConditionCode(typeof(WhenCashbackApplication), Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }
        
        /// <summary>
        /// The remaining currency-keyed lists share this pattern: an outer element, one child
        /// element per entry, and ValidateEp2Container on the entries.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetCurrC", ListItemXmlName="CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<CurrencyData> Currencies { get; set; }
        
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetDfAuthAmt", ListItemXmlName="DefAuthAmtCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }
        
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetTrmFL", ListItemXmlName="TrmFLCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }
        
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetThRandom", ListItemXmlName="ThCurr")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }
        
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name="SetTrxAmtRng", ListItemXmlName="TrxRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<TransactionRange> TrxAmountRanges { get; set; }
        
        [Range(0,999)]
        [Ep2XmlItem(Name="TargRandom")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Int16? TargetPercentageForRandomSelection { get; set; }
        
        /// <summary>
        /// Marked Optional yet non-nullable, so it always carries a value; when never set it is 0,
        /// which the 0 to 2 range accepts.
        /// </summary>
        [Range(0,2)]
        [Ep2XmlItem(Name="TechChangeInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public Int16 TechnologyChangeIndicator { get; set; }
        
        /// <summary>
        /// MinLength and MaxLength of 5 together pin a non-null array to exactly five bytes; the
        /// denial and online codes below use the same pair.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name="TACDef")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] TerminalActionCodeDefault { get; set; }
        
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name="TACDen")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] TerminalActionCodeDenial { get; set; }
        
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name="TACOnl")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public Byte[] TerminalActionCodeOnline { get; set; }
        
        /// <summary>
        /// MaxLength(1) with the alphanumeric pattern allows either an empty string or a single
        /// letter or digit, such as "R".
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name="TCC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public String TransactionCategoryCode { get; set; }
        
        /// <summary>
        /// Digits only, up to 32 of them, so separators such as spaces, + or - fail the pattern.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2XmlItem(Name="VoicePhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public String VoiceRequestPhoneNumber { get; set; }
        
        /// <summary>
        /// Null or any value other than 1 gives false; for example 0 gives false and 1 gives true.
        /// </summary>
        private static Boolean IsCashback(TerminalApplicationConfigData configData)
        {
            return configData.CashbackOnlineFlag.HasValue && configData.CashbackOnlineFlag == 1;
        }
        
        /// <summary>
        /// Both null and a zero-length array give false, so only an array with at least one byte
        /// counts as magstripe.
        /// </summary>
        private static Boolean IsMagstripe(TerminalApplicationConfigData configData)
        {
            return configData.CardholderVerificationMethods != null && configData.CardholderVerificationMethods.Length > 0;
        }
        
        /// <summary>
        /// Defined as the plain negation of IsMagstripe, so every instance is exactly one of chip
        /// or magstripe, and an empty CVM array counts as chip.
        /// </summary>
        private static Boolean IsChip(TerminalApplicationConfigData configData)
        {
            return !IsMagstripe(configData);
        }
        
        /// <summary>
        /// The is check before the cast makes DoesApply return false, rather than throw, for null
        /// or for any other Ep2Container subtype.
        /// </summary>
        public class WhenChipApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsChip((TerminalApplicationConfigData) instance);
            }
        }
        
        /// <summary>
        /// Same guard as WhenChipApplication, delegating to IsMagstripe, so for any given instance
        /// exactly one of these two classes applies.
        /// </summary>
        public class WhenMagstripeApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsMagstripe((TerminalApplicationConfigData) instance);
            }
        }
        
        /// <summary>
        /// Independent of the chip and magstripe split; a chip or magstripe application can both
        /// count as cashback when CashbackOnlineFlag equals 1.
        /// </summary>
        public class WhenCashbackApplication : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalApplicationConfigData && IsCashback((TerminalApplicationConfigData) instance);
            }
        }
    }
}
