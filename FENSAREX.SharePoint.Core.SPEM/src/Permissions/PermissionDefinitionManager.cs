/*
 * Declares the kinds of base permission and the kinds of member that can hold permissions.
 * PermMemberTypes is marked Serializable so .NET serialization can carry its values.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    #region BasePermissionType - Strictly used internally
    public enum BasePermissionType
    {
        List, 
        Site,
        Personal,
        InternalUseOnly,
        ListSPBase
    }
    #endregion

    #region PermMemberTypes - This is used throughout the application
    /// <summary>
    /// The kinds of members that can hold permissions.
    /// </summary>
    [global::System.Serializable]
    public enum PermMemberTypes
    {
        /// <summary>
        /// Unknown is 0, so an unset PermMemberTypes field reads as Unknown.
        /// </summary>
        Unknown,
        SPGroup,
        AccountUser,
        AccountGroup
    } 
    #endregion
}
