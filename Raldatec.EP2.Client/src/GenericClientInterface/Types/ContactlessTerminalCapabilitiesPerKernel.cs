/*
 * Holds one contactless kernel's identifier, version, capability bytes and mode flags, so that
 * capability settings can be kept separately for each kernel.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    public class ContactlessTerminalCapabilitiesPerKernel
    {
        public byte[] ContactlessAdditionalTerminalCapabilities { get; set; }
        public short ContactlessDataExchangeFlag { get; set; }
        public int ContactlessKernelIdentifier { get; set; }
        public string ContactlessKernelVersion { get; set; }
        public byte[] ContactlessTerminalCapabilities { get; set; }
        public short ContactlessTransactionMode { get; set; }
    }
}
