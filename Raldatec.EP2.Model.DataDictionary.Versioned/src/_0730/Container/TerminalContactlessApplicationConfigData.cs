/*
 * Holds the configuration for one contactless payment application on a terminal as
 * attribute-annotated properties. Each property carries standard DataAnnotations limits (length,
 * numeric range or character pattern), an Ep2ConditionCode saying whether it is mandatory or
 * optional, and, for scalar values, an Ep2XmlItem name under the "tcacd" container. Nested
 * containers and lists of containers are marked with ValidateEp2Container. Three nested IWhen
 * classes make some condition codes depend on other properties of the same instance: one checks
 * whether the magstripe application version number is set, and others check IsKernel2 on
 * ContactlessKernelId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The Range bound allows up to twelve decimal digits. As with every Range, MaxLength and
        /// RegularExpression check in this class, DataAnnotations treats a null value as valid, so
        /// only the condition code can require a value to be present.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// The pattern is anchored at both ends and accepts only characters inside the listed
        /// Unicode blocks. For example, "Visa Débit" passes because é falls in the 00A0-024F block.
        /// An empty string also matches, because the class ends in *.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// The left and right printing-format values are each limited to 0..99.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ASRPDSupportFlag")]
        public short? AsrpDataSupportedFlag { get; set; }

        /// <summary>
        /// This pattern is narrower than the ones on the label and preferred name: only ASCII up to
        /// 007E and the 00A0-00FF Latin-1 range are accepted.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// This list becomes mandatory only when WhenMagstripeAndNotKernel2 returns true for this
        /// instance. That means the magstripe version number is set and the kernel id does not pass
        /// IsKernel2. In every other case no condition code is declared for it here.
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessAccountVerCVMFlag")]
        public short? ContactlessAccountVerificationCVMFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessBalInqCVMFlag")]
        public short? ContactlessBalanceInquiryCVMFlag { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCombOptions")]
        public byte[] ContactlessCombinationOptions { get; set; }

        /// <summary>
        /// This nested container is required only when WhenKernel2 applies. It has no Ep2XmlItem
        /// name of its own.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ContactlessConfigurationOptionsPure ContactlessConfigurationOptionsPure { get; set; }

        /// <summary>
        /// This is a single nullable byte with no Range or MaxLength limit, so any value from 0 to
        /// 255 is accepted.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessIssUpdateParam")]
        public byte? ContactlessIssUpdateParameter { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// WhenMagstripe checks only whether this same property is non-null. The mandatory
        /// condition therefore applies exactly when a value, even an empty array, is already
        /// present.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFallback")]
        public short? ContactlessFallbackIndicator { get; set; }

        /// <summary>
        /// Shares the WhenMagstripe condition with the magstripe version number above, so it
        /// becomes mandatory as soon as that version number is set.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTORem")]
        public short? ContactlessTimeoutRemoval { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CntryRestBits")]
        public byte[] CountryRestrictionBitmap { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// This property is the only non-nullable scalar in the class. An unset instance holds 0,
        /// which still passes the 0..999 Range, so Range cannot tell a missing value from a real
        /// code of 0.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DfrdAuthCap")]
        public short? DeferredAuthorisationCapability { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "InstallmentCap")]
        public short? InstallmentCapability { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// This property uses TagMandatory limited to Direction.Out, unlike the Direction.Any
        /// conditions on the magstripe and kernel-dependent members.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Each list is written as a wrapper element named by Name, holding one ListItemXmlName
        /// element per entry. The entries themselves are marked for container validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// Currencies, TerminalContactlessLimits and TrxAmountRanges are the mandatory lists. The
        /// cashback, ASRP and threshold lists are optional.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetSupportedASRPD", ListItemXmlName = "SupportedASRPD")]
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Because MinLength and MaxLength are both 5, a non-null array must be exactly five bytes
        /// long. The same rule applies to the Denial and Online action codes below.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// This field is at most one character and must be an ASCII letter or digit. The empty
        /// string also passes.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Only the digits 0-9 are allowed, so a "+" prefix or separators such as spaces or dashes
        /// fail the pattern. The maximum length is 32.
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// A configuration counts as magstripe solely because its contactless magstripe application
        /// version number is non-null. An empty array still counts. No other property is consulted.
        /// </summary>
        private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }

        /// <summary>
        /// Makes a condition code apply only to magstripe configurations of this class.
        /// </summary>
        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type never satisfies the condition, so the attribute behaves
                // as if no condition applied to it.
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                return
                    IsMagStripe((TerminalContactlessApplicationConfigData) instance);
            }
        }

        /// <summary>
        /// Makes the CVM list mandatory for magstripe configurations whose kernel id is not kernel
        /// 2.
        /// </summary>
        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The && short-circuits, so IsKernel2 is called on ContactlessKernelId only after
                // the magstripe check has returned true. For example, with no magstripe version
                // number the result is false without the kernel id being read.
                return
                    IsMagStripe((TerminalContactlessApplicationConfigData) instance) &&
                    !((TerminalContactlessApplicationConfigData) instance).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Makes ContactlessConfigurationOptions mandatory when the kernel id satisfies IsKernel2.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // Unlike WhenMagstripeAndNotKernel2, this check calls IsKernel2 on every instance
                // of this class, whether or not ContactlessKernelId has been set.
                return
                    ((TerminalContactlessApplicationConfigData) instance).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
