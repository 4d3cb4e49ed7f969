using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Extension class for SPRoleAssignment class.
    /// </summary>
    public static class SPRoleAssignmentExtensions { 

        /// <summary>
        /// Retrives the specified role's list of permissions in a string.
        /// </summary>
        /// <param name="role">The role.</param>
        public static string GetPermissionsString(this SPRoleAssignment role) {
            // A null assignment gives an empty string, which lets callers pass a failed principal
            // lookup straight in.
            if(role == null) {
                return "" ; 
            } 

            string result = "" ; 
            foreach(SPRoleDefinition roleDefinition in role.RoleDefinitionBindings) {
                if(result.Length == 0) {
                    result = roleDefinition.Name ; 
                } else {  
                    result = string.Format("{0}, {1}", result, roleDefinition.Name) ; 
                }
            }

            return result ; 
        }
    }
}
