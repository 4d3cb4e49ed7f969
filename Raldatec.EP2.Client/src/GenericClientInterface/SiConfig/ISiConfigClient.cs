/*
 * Client for the configuration exchange: set the terminal id, then call RunConfiguration with a
 * service center id.
 */
using Raldatec.EP2.Client.GenericClientInterface.Hooks;
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface.SiConfig
{
    public interface ISiConfigClient : ICanAddHooks<ISiConfigClient>, ICanSetCommunicationContext<ISiConfigClient>
    {
        /// <summary>
        /// The mode defaults to ForcedDownload rather than DownloadCheck, and the typed response is
        /// returned.
        /// </summary>
        TypedResponse<RunConfigurationResponse> RunConfiguration(long serviceCenterId, ConfigDownloadMode configDownloadMode = ConfigDownloadMode.ForcedDownload);

        ISiConfigClient SetTerminalId(string terminalId);
    }
}
