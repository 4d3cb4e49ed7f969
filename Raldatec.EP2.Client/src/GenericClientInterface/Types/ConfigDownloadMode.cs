/*
 * Explicit values fix the codes: 0 checks, 1 forces a download.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    public enum ConfigDownloadMode
    {
        DownloadCheck = 0,

        ForcedDownload = 1,
    }
}
