/*
 * Connection state flags; each value is a single distinct bit, so several can share one mask.
 */
namespace FIBUExport.Common
{
    public enum InternetConnectionState
    {
        INTERNET_CONNECTION_MODEM = 1,
        INTERNET_CONNECTION_LAN = 2,
        INTERNET_CONNECTION_PROXY = 4,
        INTERNET_RAS_INSTALLED = 0x10,
        INTERNET_CONNECTION_OFFLINE = 0x20,
        INTERNET_CONNECTION_CONFIGURED = 0x40
    }
}
