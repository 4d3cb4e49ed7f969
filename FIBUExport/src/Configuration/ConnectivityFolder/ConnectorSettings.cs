/*
 * Shared password protector for connectors on the common password; it adds nothing to its base.
 */
using FIBUExport.Connectivity;

namespace FIBUExport.Configuration.ConnectivityFolder
{
    public class ConnectorSettings : PasswordProtector
    {
        public ConnectorSettings()
        {
        }
    }
}
