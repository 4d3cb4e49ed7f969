/*
 * Holds the configuration of one terminal application as settable properties with no logic of its
 * own. Nullable properties can be left unset, while DefaultTrxCurrencyCode and
 * TechnologyChangeIndicator always carry a value, which is 0 unless assigned. Lists, byte arrays
 * and the extension dictionary start as null, so readers must handle a missing collection as well
 * as an empty one.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TerminalApplicationConfigData
    {
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
        public long? ApplicationConfigurationVersion { get; set; }
        /// <summary>
        /// Aid and the other byte-array properties hold raw bytes; nothing here checks their length
        /// or content.
        /// </summary>
        public byte[] Aid { get; set; }
        public string ApplicationLabel { get; set; }
        public short? ApplicationPanPrintingFormatLeft { get; set; }
        public short? ApplicationPanPrintingFormatRight { get; set; }
        public string ApplicationPreferredName { get; set; }
        public short? ApplicationSelectionIndicator { get; set; }
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }
        public byte[] ApplicationVersionNumber { get; set; }
        public short? AsrpDataSupportedFlag { get; set; }
        public string BrandDomestic { get; set; }
        public string Brand { get; set; }
        public byte[] CardholderVerificationMethods { get; set; }
        public short? CashAdvanceOnlineFlag { get; set; }
        public short? CashbackOnlineFlag { get; set; }
        public short? CountryRestrictionFlag { get; set; }
        public byte[] CountryRestrictionBitmap { get; set; }
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }
        public short DefaultTrxCurrencyCode { get; set; }
        /// <summary>
        /// Extensions are keyed by string, and the dictionary stays null until assigned.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
        public short? Fallback { get; set; }
        public short? ForcedSignaturePrintingLineFlag { get; set; }
        public short? InstallmentCapability { get; set; }
        /// <summary>
        /// Excluded AIDs are held as strings, unlike Aid itself, which is a byte array.
        /// </summary>
        public List<string> ListExcludedAids { get; set; }
        public MagneticStripeLanguage MagneticStripeLanguage { get; set; }
        public short? MaxTargetPercentageForRandomSelection { get; set; }
        public short? MerchantCategoryCode { get; set; }
        public short? PartialApprovalCapability { get; set; }
        public short? PanKeyIndicator { get; set; }
        public short? PanTruncationFlag { get; set; }
        public short? PanVerificationMethod { get; set; }
        public short? PrepaidPrintingFlag { get; set; }
        public short? ProductRestrictionFlag { get; set; }
        /// <summary>
        /// Each per-currency list below holds entries keyed by a short currency code; nothing here
        /// prevents two entries with the same code.
        /// </summary>
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }
        public List<CurrencyData> Currencies { get; set; }
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }
        public List<SupportedAsrpData> SupportedAsrpData { get; set; }
        /// <summary>
        /// Floor limits are raw bytes per currency, while TrxAmountRanges holds its bounds as long
        /// amounts.
        /// </summary>
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }
        public List<TransactionRange> TrxAmountRanges { get; set; }
        public short? TargetPercentageForRandomSelection { get; set; }
        public short TechnologyChangeIndicator { get; set; }
        public byte[] TerminalActionCodeDefault { get; set; }
        public byte[] TerminalActionCodeDenial { get; set; }
        public byte[] TerminalActionCodeOnline { get; set; }
        public string TransactionCategoryCode { get; set; }
        public string VoiceRequestPhoneNumber { get; set; }
    }
}
