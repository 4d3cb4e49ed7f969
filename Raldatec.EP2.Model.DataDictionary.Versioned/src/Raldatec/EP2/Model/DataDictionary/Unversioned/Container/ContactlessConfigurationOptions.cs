namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Raldatec.EP2.Model.Extensions;

    /// <summary>
    /// Optional contactless configuration options for a specific aid.
    /// </summary>
    public class ContactlessConfigurationOptions
    {
        /// <summary>
        /// Contactless Chip CVM Capability-CVM Required (aid related).
        /// </summary>
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// Configuration data for cashback transactions.
        /// Can be set up for a certain contactless AID or for a certain card profile.
        /// </summary>
        public ContactlessCashbackData ContactlessCashbackData { get; set; }

        /// <summary>
        /// Contactless Chip CVM Capability-CVM Not Required (aid related).
        /// </summary>
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// This flag indicates whether the terminal supports exchanging confidential data.
        /// </summary>
        public short? ContactlessDataExchangeFlag { get; set; }

        /// <summary>
        /// This flag indicates whether data storage is active for contactless transactions for the Kernel.
        /// </summary>
        public short? ContactlessDataStorageFlag { get; set; }

        /// <summary>
        /// Contactless cvm capability - cvm required of the terminal.
        /// </summary>
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <summary>
        /// Contactless cvm capability - cvm not required of the terminal.
        /// </summary>
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Maximum time for a torn transaction.
        /// </summary>
        public short? ContactlessMaxTimeTornTrx { get; set; }

        /// <summary>
        /// Maximum number of torn transactions
        /// </summary>
        public short? ContactlessMaxNoTornTrx { get; set; }

        /// <summary>
        /// Transaction performed outside offline balance (transit).
        /// </summary>
        public short? ContactlessOffBalanceFlag { get; set; }

        /// <summary>
        /// Support of CDCVM (Consumer Device CVM) as specified in [EMV_CCP]. The terminal should respond to an on-device cardholder verification SOU tag D10E.
        /// </summary>
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        /// <summary>
        /// Configuration data for PAN retrieval contactless kernel.
        /// Can be set up for a certain contactless AID or for a certain card profile.
        /// </summary>
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        /// <summary>
        /// Security capabilities of the terminal for contactless payment. May be used in future.
        /// </summary>
        public byte[] ContactlessSecCap { get; set; }

        /// <summary>
        /// Terminal risk management data for contactless transactions.
        /// </summary>
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        /// <summary>
        /// This flag indicates whether the terminal supports torn recovery for contactless transactions
        /// </summary>
        public short? ContactlessTornFlag { get; set; }

        /// <summary>
        /// The supported contactless transaction interaction modes.
        /// </summary>
        public short? ContactlessTrxMode { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
    }
}
