/*
 * Holds the configuration of one contactless terminal application as settable properties with no
 * logic. It follows the contact application data but adds contactless kernel, qualifier and CVM
 * settings, two configuration option objects, and per-currency TerminalContactlessLimits in place
 * of floor limits. DefaultTrxCurrencyCode and ProductRestrictionFlag are the only non-nullable
 * numbers and default to 0, while collections, arrays and the extension dictionary start as null.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TerminalContactlessApplicationConfigData
    {
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
        public long? ApplicationConfigurationVersion { get; set; }
        public byte[] Aid { get; set; }
        public string ApplicationLabel { get; set; }
        public short? ApplicationPanPrintingFormatLeft { get; set; }
        public short? ApplicationPanPrintingFormatRight { get; set; }
        public string ApplicationPreferredName { get; set; }
        public short? ApplicationSelectionIndicator { get; set; }
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }
        public short? AsrpDataSupportedFlag { get; set; }
        public string BrandDomestic { get; set; }
        public string Brand { get; set; }
        public byte[] CardholderVerificationMethods { get; set; }
        public short? CashbackOnlineFlag { get; set; }
        public short? ContactlessAccountVerificationCVMFlag { get; set; }
        public short? ContactlessBalanceInquiryCVMFlag { get; set; }
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }
        /// <summary>
        /// The general and Pure option sets are separate objects, and either can be null.
        /// </summary>
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }
        public ContactlessConfigurationOptionsPure ContactlessConfigurationOptionsPure { get; set; }
        public byte[] ContactlessCombinationOptions { get; set; }
        public short? ContactlessFallbackIndicator { get; set; }
        /// <summary>
        /// Unlike the short flags around it, the issuer update parameter is a single nullable byte.
        /// </summary>
        public byte? ContactlessIssUpdateParameter { get; set; }
        /// <summary>
        /// The kernel ID and both application version numbers are raw byte arrays, with no length
        /// check here.
        /// </summary>
        public byte[] ContactlessKernelId { get; set; }
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }
        public short? ContactlessMagStripeIndicator { get; set; }
        public short? ContactlessTimeoutRemoval { get; set; }
        public short? CountryRestrictionFlag { get; set; }
        public byte[] CountryRestrictionBitmap { get; set; }
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }
        public short DefaultTrxCurrencyCode { get; set; }
        public short? DeferredAuthorisationCapability { get; set; }
        /// <summary>
        /// Extensions are keyed by string and stay null until assigned.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
        public short? ForcedSignaturePrintingLineFlag { get; set; }
        public short? InstallmentCapability { get; set; }
        public short? MaxTargetPercentageForRandomSelection { get; set; }
        public short? MerchantCategoryCode { get; set; }
        public short? PanTruncationFlag { get; set; }
        public short? PartialApprovalCapability { get; set; }
        public short? PrepaidPrintingFlag { get; set; }
        /// <summary>
        /// ProductRestrictionFlag is non-nullable here, unlike in the contact application data, so
        /// an unset value reads as 0.
        /// </summary>
        public short ProductRestrictionFlag { get; set; }
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }
        public List<CurrencyData> Currencies { get; set; }
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }
        public short? TargetPercentageForRandomSelection { get; set; }
        /// <summary>
        /// Each TerminalContactlessLimit groups the contactless CVM, floor and transaction limits
        /// for one currency code.
        /// </summary>
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }
        public List<TransactionRange> TrxAmountRanges { get; set; }
        public byte[] TerminalActionCodeDefault { get; set; }
        public byte[] TerminalActionCodeDenial { get; set; }
        public byte[] TerminalActionCodeOnline { get; set; }
        /// <summary>
        /// Cashback has its own qualifier bytes, separate from the general
        /// TerminalContactlessTrxQualifiers.
        /// </summary>
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }
        public byte[] TerminalContactlessTrxQualifiers { get; set; }
        public string TransactionCategoryCode { get; set; }
        public string VoiceRequestPhoneNumber { get; set; }
    }
}
