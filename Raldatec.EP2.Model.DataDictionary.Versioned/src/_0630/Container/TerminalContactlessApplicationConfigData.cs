/*
 * Models one contactless application configuration record as a set of annotated properties. Most
 * properties carry an XML name through Ep2XmlItem or Ep2XmlEp2ContainerListItem, a presence rule
 * through Ep2ConditionCode, and DataAnnotations bounds such as MaxLength, Range or
 * RegularExpression. Three nested IWhen types let some presence rules depend on the record's own
 * contents. They share the private IsMagStripe test, which treats the record as magstripe-capable
 * when ContactlessMagStripeApplicationVersionNumber is set. The kernel test comes from
 * ContactlessKernelId.IsKernel2(). The only state involved is the properties of the instance
 * handed to DoesApply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// The Terminal Contactless Application Configuration Data Record type sets the Application Parameters that 
    /// configure the payment interface identified by AID.
    /// </summary>
    [Ep2XmlItemAttribute(
        Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array counts bytes, and DataAnnotations MaxLength accepts null, so
        /// whether a value must be present is left to the condition code.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(128)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// Range is given as doubles here, so the accepted span is 0 to 999,999,999,999, which is
        /// any value of up to 12 decimal digits; a null value passes Range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0L,
            9.99999999999E+11)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The character class allows U+0000 to U+007E and U+00A0 to U+00FF. For example, "Café"
        /// passes, while any character from U+007F to U+009F, or above U+00FF, fails. MaxLength
        /// here counts UTF-16 characters, not bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0,
            99)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0,
            99)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(6)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// The condition type WhenMagstripeAndNotKernel2 is evaluated against this record, so
        /// whether the list is required depends on both the magstripe version number and the kernel
        /// id.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(252)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessCombOptions")]
        public byte[] ContactlessCombinationOptions { get; set; }

        /// <summary>
        /// No XML name is given on this property, unlike the scalar fields around it. Its condition
        /// is WhenKernel2, so it follows ContactlessKernelId.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ContactlessConfigurationOptionsPure ContactlessConfigurationOptionsPure { get; set; }

        /// <summary>
        /// There is no Range attribute here, so any byte value from 0 to 255 is accepted.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessIssUpdateParam")]
        public byte? ContactlessIssUpdateParameter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(3)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// WhenMagstripe reads this same property through IsMagStripe. Its condition therefore
        /// holds only when this value is already non-null, and an empty array still counts as set.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        /// <summary>
        /// This property is tied to the same WhenMagstripe condition, so setting the magstripe
        /// version number also brings this indicator under the Mandatory code.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            9999)]
        [Ep2XmlItem(Name = "CtlessTORem")]
        public short? ContactlessTimeoutRemoval { get; set; }

        /// <summary>
        /// Unlike the 0–1 flags, this one allows three values, 0, 1 and 2.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0,
            2)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(256)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// This property is a non-nullable short, so a new instance already holds 0. That value
        /// lies inside 0–999 and passes Range without being assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0,
            999)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            999)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            9999)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            3)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            3)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// This is the only property that uses TagMandatory, and it is limited to Direction.Out,
        /// unlike the plain Mandatory or Optional codes elsewhere.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory,
            Direction.Out)]
        [Range(0,
            1)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// The list and each of its entries get separate XML names through Name and
        /// ListItemXmlName. ValidateEp2Container marks the entries, which are themselves
        /// Ep2Container types.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetCBAmtRng",
            ListItemXmlName = "CBRng")]
        [ValidateEp2Container]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetCurrC",
            ListItemXmlName = "CurrData")]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0,
            999)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetTrmCtlessLim",
            ListItemXmlName = "TrmCtlessLimCurr")]
        [ValidateEp2Container]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetThRandom",
            ListItemXmlName = "ThCurr")]
        [ValidateEp2Container]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(
            Name = "SetTrxAmtRng",
            ListItemXmlName = "TrxRng")]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together require exactly five bytes whenever a value is
        /// present, and null still passes both.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// The string may hold at most one ASCII letter or digit. The pattern uses *, so an empty
        /// string also matches.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Only the digits 0–9 are allowed, up to 32 characters. An empty string passes both the
        /// pattern and the length check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(32)]
        [RegularExpression(@"^[0-9]*$")]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// Magstripe capability is inferred only from whether the magstripe version number is
        /// non-null; no other property is consulted.
        /// </summary>
        private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }

        /// <summary>
        /// This condition type is named in the Ep2ConditionCode attributes on the two magstripe
        /// properties. DoesApply receives the record being checked.
        /// </summary>
        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // The type pattern fails for null and for any other container type, so in those
                // cases the condition reports false rather than throwing.
                if (!(instance is TerminalContactlessApplicationConfigData configData))
                    return false;

                return IsMagStripe(configData);
            }
        }

        /// <summary>
        /// This condition type is used only for CardholderVerificationMethods.
        /// </summary>
        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData configData))
                    return false;

                // The && short-circuits, so IsKernel2 is called only for records that already pass
                // IsMagStripe. For example, a record with the magstripe version set and a kernel
                // id that IsKernel2 rejects yields true.
                return IsMagStripe(configData) && !configData.ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Unlike the two magstripe conditions, this one does not consult IsMagStripe; it depends
        /// on the kernel id alone.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData configData))
                    return false;

                // The result depends entirely on the IsKernel2 extension applied to
                // ContactlessKernelId, which is Mandatory with a maximum of three bytes.
                return configData.ContactlessKernelId.IsKernel2();
            }
        }
    }
}
