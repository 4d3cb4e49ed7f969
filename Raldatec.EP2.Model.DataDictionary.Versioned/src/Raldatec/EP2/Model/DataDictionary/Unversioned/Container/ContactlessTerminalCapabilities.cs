namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;

    using Raldatec.EP2.Model.Extensions;

    /// <summary>
    /// Contactless Terminal Capabilities-Core Definition.
    /// </summary>
    public class ContactlessTerminalCapabilities
    {
        /// <summary>
        /// Gets or sets the list of Additional Terminal Capabilities of device.
        /// </summary>
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the data exchange flag.
        /// </summary>
        public int? DataExchangeFlag { get; set; }

        /// <summary>
        /// Gets or sets the ep 2 extensions.
        /// </summary>
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }

        /// <summary>
        /// Gets or sets the Kernel Capabilities of terminal.
        /// </summary>
        public byte[] KernelCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the Unique identifier of the Integrated Circuit Card (ICC) Acceptance Device kernel.
        /// </summary>
        public byte[] KernelId { get; set; }

        /// <summary>
        /// Gets or sets the kernel version.
        /// </summary>
        public string KernelVersion { get; set; }

        /// <summary>
        /// Gets or sets the pos implementation options.
        /// </summary>
        public byte? PosImplementationOptions { get; set; }

        /// <summary>
        /// Gets or sets the terminal capabilities.
        /// </summary>
        public byte[] TerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the trx mode.
        /// </summary>
        public int? TrxMode { get; set; }
    }
}
