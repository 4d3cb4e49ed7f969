/*
 * Declares one public constant holding the message text for a process timeout.
 */
namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    public class ObjectPermissionDataCommon
    {
        public const string TIMEOUTMESSAGE = "Process is timeout.";
    }
}
