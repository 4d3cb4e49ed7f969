using System.Runtime.InteropServices;

namespace FIBUExport.Common
{
    /// <summary>
    /// Windows functions the program calls.
    /// </summary>
    internal static class SafeNativeMethods
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int flags, int reserved);

        /// <summary>
        /// True when Windows reports a connection (modem, LAN or proxy) that is not offline.
        /// </summary>
        public static bool HasActiveConnection()
        {
            int flags;
            bool connected = InternetGetConnectedState(out flags, 0);
            return connected && (flags & (int)InternetConnectionState.INTERNET_CONNECTION_OFFLINE) == 0;
        }
    }
}
