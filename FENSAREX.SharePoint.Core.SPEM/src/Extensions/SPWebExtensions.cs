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
        /// The role assignment the principal holds on the web, or null when it holds none, e.g. a
        /// member with access only through a group.
        /// </summary>
        public static SPRoleAssignment FindRoleAssignmentForMember(this SPWeb web, SPPrincipal principal)
        {
            foreach (SPRoleAssignment assignment in web.RoleAssignments)
            {
                if (assignment.Member != null && assignment.Member.ID == principal.ID)
                    return assignment;
            }
            return null;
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
