using System;
using Microsoft.SharePoint ; 
using Microsoft.SharePoint.Utilities ; 

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Replacements method for SPRoleDefinition class.
    /// </summary>
    public static class SPRoleDefinitionExtensions { 
        /// <summary>
        /// Synchronizes the role definitions.
        /// </summary>
        /// <param name="roleDefinitionTarget">The role definition target.</param>
        /// <param name="roleDefinitionSource">The role definition source.</param>
        public static void SynchronizeRoleDefinitions(this SPRoleDefinition roleDefinitionTarget, SPRoleDefinition roleDefinitionSource) { 
            // Only the name, description and base permissions are copied; other properties of the
            // target are left unchanged.
            roleDefinitionTarget.Name = roleDefinitionSource.Name ; 
            roleDefinitionTarget.Description = roleDefinitionSource.Description ; 
            roleDefinitionTarget.BasePermissions = roleDefinitionSource.BasePermissions ; 
            // Unsafe updates must be allowed on the parent web before Update, or saving during a
            // GET request is refused.
            roleDefinitionTarget.ParentWeb.AllowUnsafeUpdates = true ; 
            roleDefinitionTarget.Update() ; 
        }

        /// <summary>
        /// Gets the edit settings URL.
        /// </summary>
        /// <param name="roleDefinition">The role definition.</param>
        public static string GetEditSettingsUrl(this SPRoleDefinition roleDefinition) {
            if (roleDefinition == null) throw new ArgumentNullException("roleDefintion", "The current SPRoleDefinition must not be null.");

            // The role name is URL-encoded because role names can contain spaces and other
            // reserved characters.
            return string.Format("{0}/_layouts/editrole.aspx?role={1}", roleDefinition.ParentWeb.Url, SPEncode.UrlEncode(roleDefinition.Name));
        }
    }
}
