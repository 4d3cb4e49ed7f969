/*
 * Defines one contactless application's terminal configuration as a container that maps to the XML
 * element "tcacd", with each property tied to a child element name. Attributes on each property
 * supply its validation rules: length and range limits, character patterns, and whether it is
 * mandatory or optional and in which direction. Three nested IWhen classes make some properties
 * conditional by inspecting the instance being validated. Those conditions depend on just two
 * values: whether the magstripe application version number is set (IsMagStripe) and whether
 * ContactlessKernelId reports IsKernel2.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    /// <summary>
    /// The class-level XML name; each property's own Ep2XmlItem or list attribute names its child
    /// element under it.
    /// </summary>
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        #region Properties

        /// <summary>
        /// Mandatory in any direction and capped at 128 bytes, with no minimum length.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The range allows up to twelve decimal digits, so the property needs long rather than
        /// int. It is nullable so an absent optional value can be told apart from zero.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E, a literal '|', and U+00A0 to U+00FF, which
        /// rules out DEL and U+0080 to U+009F. Because of '*', an empty string also matches.
        /// MaxLength 16 counts characters, not encoded bytes.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// The property is nullable even though it is mandatory, so presence is enforced by the
        /// condition code rather than by the type. Left and right formats each take 0 to 99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }
        
        /// <summary>
        /// Only 0 or 1 is accepted, so the short carries a flag.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// Mandatory bitmap of at most 6 bytes; shorter arrays pass MaxLength.
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// The Mandatory rule applies only when WhenMagstripeAndNotKernel2 returns true for this
        /// instance. For example, it applies when the magstripe version number is set and the
        /// kernel is not kernel 2.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        /// <summary>
        /// This nested container has no Ep2XmlItem name. ValidateEp2Container validates its
        /// contents, and the WhenKernel2 condition makes it mandatory only for kernel 2.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        /// <summary>
        /// Unlike most fields here, this one is not nullable, so an unset value reads as 0 rather
        /// than null. The IWhen classes read it directly and do not need to handle null.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public short ContactlessKernelId { get; set; }

        /// <summary>
        /// Setting this field to any non-null array is what IsMagStripe treats as magstripe. That
        /// one assignment therefore makes this field, the indicator below, and possibly the CVM
        /// list mandatory.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        /// <summary>
        /// Mandatory under the same WhenMagstripe condition as the version number, and limited to 0
        /// or 1.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        /// <summary>
        /// Three allowed values, 0 to 2, unlike the 0/1 flags elsewhere.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// Optional data object lists of up to 256 bytes each, as is the TDOL below.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// Non-nullable, so it defaults to 0. The range 0 to 999 allows three-digit codes.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// The range allows up to four digits, 0 to 9999, which still fits in a short.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// TagMandatory applies only in the Out direction, unlike the Any direction used by the
        /// other fields.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.TagMandatory, Enums.Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Serialised as a wrapper element "SetCBAmtRng" with one "CBRng" child per item.
        /// ValidateEp2Container extends validation into each CashbackAmountRange.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName ="CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// Mandatory list, so validation applies to the list itself as well as to each CurrencyData
        /// item inside "SetCurrC".
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// Per-currency contactless limits, each written as "TrmCtlessLimCurr" inside
        /// "SetTrmCtlessLim".
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MinLength and MaxLength are both 5, so the array must be exactly 5 bytes. Each of the
        /// three terminal action codes follows the same rule.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Optional qualifiers of up to 4 bytes; the cashback variant sits alongside the general
        /// one below.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// At most one ASCII letter or digit. The '*' in the pattern lets an empty string pass,
        /// while the Mandatory condition governs presence.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Each byte array becomes its own "AID" element under "ListExclAID". No length attribute
        /// limits the individual entries.
        /// </summary>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListExclAID", ListItemXmlName = "AID")]
        public List<byte[]> ListExcludedAids { get; set; }

        /// <summary>
        /// Maximum and target percentages share the range 0 to 999.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Items are written as "ThCurr" elements within "SetThRandom". This list carries no
        /// ValidateEp2Container attribute.
        /// </summary>
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        #endregion
        
        /// <summary>
        /// Makes a rule apply to magstripe configurations, meaning those whose magstripe version
        /// number is non-null.
        /// </summary>
        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type test runs first, so any other container type returns false instead of
                // throwing on the cast.
                return instance is TerminalContactlessApplicationConfigData &&
                    IsMagStripe((TerminalContactlessApplicationConfigData)instance);
            }
        }

        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // All three checks must pass. For example, with the version number set and a
                // kernel ID that IsKernel2 rejects, the result is true; if IsKernel2 accepts the
                // ID, the result is false.
                return instance is TerminalContactlessApplicationConfigData &&
                    IsMagStripe((TerminalContactlessApplicationConfigData)instance) &&
                    !((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
        }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Depends only on the kernel ID and ignores the magstripe fields.
                return instance is TerminalContactlessApplicationConfigData &&
                    ((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Tests only for null, so an empty array still counts as magstripe.
        /// </summary>
        private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }
    }
}
