using System.Collections.Generic;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Contactless amount limits for one currency; amounts are whole numbers in that currency.
    /// </summary>
    public class TerminalContactlessLimit
    {
        /// <summary>
        /// Identifies the ID of the contactless kernel supported by the terminal for this Application
        /// </summary>
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Indicates whether the Contactless Application Performs the transaction status check
        /// </summary>
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// Identifies which currency all amounts in this entry belong to.
        /// </summary>
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Dictionary of Ep2 extensions
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Translated from "contactless cash advance CVM limit" mandatory on ZKA cash advance
        /// </summary>
        public long? TerminalCashAdvanceCtlessCvmLimit { get; set; }

        /// <summary>
        /// Translated from "contactless cash advance floor limit" mandatory on ZKA cash advance
        /// </summary>
        public long? TerminalCashAdvanceCtlessFloorLimit { get; set; }

        /// <summary>
        /// Amount up to and including which the terminal allows the Cardholder to use Contactless without CVM if the transaction is within all terminal limits
        /// </summary>
        public long TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// Amount up to and including which the terminal will perform normal offline processing for the transaction (e.g. Contactless Floor Limit)
        /// </summary>
        public long TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        /// Amount + Cashback above which the terminal does not allow Contactless Transactions.
        /// </summary>
        public long TerminalContactlessTrxLimit { get; set; }
        /// <summary>
        /// Optional limits with and without on-device verification; null means not configured,
        /// distinct from zero.
        /// </summary>
        public long? ContactlessTrxLimitOnDevice { get; set; }
        public long? ContactlessTrxLimitNoOnDevice { get; set; }
        /// <summary>
        /// Optional flag; null means the element was absent.
        /// </summary>
        public short? ZeroAmountAllowedFlag { get; set; }
        /// <summary>
        /// Translation mandatory for cashback
        /// </summary>
        public long? TerminalCashbackCtlessCvmLimit { get; set; }

        /// <summary>
        /// Translation mandatory for cashback
        /// </summary>
        public long? TerminalCashbackCtlessFloorLimit { get; set; }
    }
}
