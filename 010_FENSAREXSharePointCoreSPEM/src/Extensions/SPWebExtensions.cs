using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// Helpers on SPWeb for role assignments and files.
    /// </summary>
    public static partial class SPWebExtensions
    {
        /// <summary>
        /// The role assignment the principal holds on the web; throws when it holds none.
        /// </summary>
        public static SPRoleAssignment GetRoleAssignmentForMember(this SPWeb web, SPPrincipal principal)
        {
            return web.RoleAssignments.GetAssignmentByPrincipal(principal);
        }

        /// <summary>
        /// Stores the bytes as a file in the folder (web-relative or server-relative URL),
        /// replacing a file of the same name.
        /// </summary>
        public static SPFile UploadFileToFolder(this SPWeb web, string folderUrl, string fileName, byte[] content)
        {
            SPFolder folder = web.GetFolder(folderUrl);
            bool allowUnsafeUpdates = web.AllowUnsafeUpdates;
            web.AllowUnsafeUpdates = true;
            try
            {
                return folder.Files.Add(fileName, content, true);
            }
            finally
            {
                web.AllowUnsafeUpdates = allowUnsafeUpdates;
            }
        }
    }
}
