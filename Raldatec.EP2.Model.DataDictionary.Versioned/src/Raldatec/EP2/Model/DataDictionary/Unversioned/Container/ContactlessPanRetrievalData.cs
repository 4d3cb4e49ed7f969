namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;
    using Raldatec.EP2.Model.Extensions;

    /// <summary>
    /// The configuration data for PAN retrieval contactless kernel.
    /// </summary>
    public class ContactlessPanRetrievalData
    {
        /// <summary>
        /// Contactless Chip CVM Capability-CVM Required (aid related).
        /// </summary>
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// Contactless Chip CVM Capability-CVM Not Required (aid related).
        /// </summary>
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Contactless cvm capability - cvm required of the terminal.
        /// </summary>
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <summary>
        /// Contactless cvm capability - cvm not required of the terminal.
        /// </summary>
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// EP2 extensions for custom use cases that not yet standardized.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// The list of contactless transaction limits, where each element defines the contactless transaction limit for a given
        /// currency code (ISO 4217).
        /// </summary>
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// Terminal action codes.
        /// </summary>
        public byte[] TerminalActionCodeOnline { get; set; }
    }
}
