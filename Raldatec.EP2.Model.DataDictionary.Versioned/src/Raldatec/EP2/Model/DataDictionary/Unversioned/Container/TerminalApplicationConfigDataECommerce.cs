/*
 * Holds the configuration of one e-commerce terminal application: a smaller set of the application
 * properties plus an e-commerce challenge flag and lifetime. It has no logic;
 * DefaultTrxCurrencyCode is the only value-type property that is not nullable, and every list,
 * array and dictionary stays null until assigned.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TerminalApplicationConfigDataECommerce
    {
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
        public long? ApplicationConfigurationVersion { get; set; }
        public byte[] Aid { get; set; }
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }
        public string BrandDomestic { get; set; }
        public string Brand { get; set; }
        public short DefaultTrxCurrencyCode { get; set; }
        /// <summary>
        /// Both challenge values are nullable shorts, so an unset value is distinct from 0.
        /// </summary>
        public short? ECommerceChallengeFlag { get; set; }
        public short? ECommerceChallengeLifeTime { get; set; }
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
        public short? InstallmentCapability { get; set; }
        public short? MerchantCategoryCode { get; set; }
        public short? PanVerificationMethod { get; set; }
        public List<CurrencyData> Currencies { get; set; }
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }
        public List<TransactionRange> TrxAmountRanges { get; set; }
        public string TransactionCategoryCode { get; set; }
    }
}
