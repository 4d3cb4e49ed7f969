/*
 * Catalogues the individual SharePoint base permissions. Each value is classified as list, site,
 * personal or internal-use, given a display name and description from the BasePermissions
 * resources, and parsed from its enum member name. The same 35 members appear in GetType,
 * GetNameOrDescription and the lazily built CompleteBasePermissionsList, so every listed
 * BasePermission can compute its Type, Name and Description without throwing. Any value outside
 * that set, including a combination of several flags, makes the lookups throw ArgumentException.
 * The string overloads all go through GetBasePermissionFromString before the enum lookup.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Permissions
{
    /// <summary>
    /// Static class that contains a list of all the base permissions. Note that these are not inherited and 
    /// does NOT include values defined for "standard" SPRights like 'Contribute' or 
    /// 'FullControl'.

    /// Use this class if you need to get values or names that match the SharePoint out-of-the-box 
    /// permissions.
    /// </summary>
    public static class BasePermissions
    {
        /// <summary>
        /// Stays null until the first read of CompleteBasePermissionsList. After that it holds the
        /// one list every caller receives, so a change one caller makes to it is seen by all.
        /// </summary>
        private static List<BasePermission> _completeBasePermissionsList;
        /// <summary>
        /// A dedicated private lock object, so no code outside this class can lock on it and hold
        /// up the lazy build.
        /// </summary>
        private static readonly object _completeBasePermissionsListLock = new object();
        public static List<BasePermission> CompleteBasePermissionsList
        {
            // The null check and the build run under a lock, so the list is built once and is
            // only handed out when complete.
            get
            {
                // The lock is taken on every read, not only the first, so reads made after the
                // build still pass through it briefly.
                lock (_completeBasePermissionsListLock)
                {
                    // Lazy load
                    if (_completeBasePermissionsList == null)
                    {
                        InitializeCompleteBasePermissionsList();
                    }
                    return _completeBasePermissionsList;
                }
            }
        }

        #region General Static Methods

        /// <summary>
        /// Classifies one base permission by matching it against fixed groups of enum members. The
        /// switch compares the whole value, so it needs exactly one member. Example:
        /// SPBasePermissions.ViewListItems returns List, while ViewListItems | AddListItems matches
        /// no case and reaches the default throw.
        /// </summary>
        public static BasePermissionType GetType(SPBasePermissions basePermission)
        {
            switch (basePermission)
            {
                // These twelve fall-through cases all return List. A member missing from every
                // group throws rather than getting a default type.
                case SPBasePermissions.ViewListItems:
                case SPBasePermissions.AddListItems:
                case SPBasePermissions.EditListItems:
                case SPBasePermissions.DeleteListItems:
                case SPBasePermissions.ApproveItems:
                case SPBasePermissions.OpenItems:
                case SPBasePermissions.ViewVersions:
                case SPBasePermissions.DeleteVersions:
                case SPBasePermissions.CancelCheckout:
                case SPBasePermissions.ManageLists:
                case SPBasePermissions.ViewFormPages:
                case SPBasePermissions.CreateAlerts:
                    return BasePermissionType.List;

                // Eighteen members map to Site. Together with the other groups this covers the
                // same 35 members that the list initializer and GetNameOrDescription handle. A
                // member added here must be added there too, or Name and Description will throw
                // for it.
                case SPBasePermissions.Open:
                case SPBasePermissions.ViewPages:
                case SPBasePermissions.AddAndCustomizePages:
                case SPBasePermissions.ApplyThemeAndBorder:
                case SPBasePermissions.ApplyStyleSheets:
                case SPBasePermissions.ViewUsageData:
                case SPBasePermissions.CreateSSCSite:
                case SPBasePermissions.ManageSubwebs:
                case SPBasePermissions.CreateGroups:
                case SPBasePermissions.ManagePermissions:
                case SPBasePermissions.BrowseDirectories:
                case SPBasePermissions.BrowseUserInfo:
                case SPBasePermissions.ManageWeb:
                case SPBasePermissions.UseClientIntegration:
                case SPBasePermissions.UseRemoteAPIs:
                case SPBasePermissions.ManageAlerts:
                case SPBasePermissions.EditMyUserInfo:
                case SPBasePermissions.EnumeratePermissions:
                    return BasePermissionType.Site;

                case SPBasePermissions.ManagePersonalViews:
                case SPBasePermissions.AddDelPrivateWebParts:
                case SPBasePermissions.UpdatePersonalWebParts:
                    return BasePermissionType.Personal;

                // The two masks are classified rather than rejected, so their entries in
                // CompleteBasePermissionsList still have a Type.
                case SPBasePermissions.EmptyMask:
                case SPBasePermissions.FullMask:
                    return BasePermissionType.InternalUseOnly;
                // Reached by any value not named above, such as a combined mask or a string like
                // "ViewListItems, OpenItems" that Enum.Parse turns into two flags.
                default:
                    throw new ArgumentException("The SPBasePermissions is unknown. Note: multiple base permissions cannot be processed.");
            }
        }

        /// <summary>
        /// Parses first, so a name that is not an enum member throws from Enum.Parse before
        /// classification. A valid string for a combined value parses, then throws here from the
        /// switch.
        /// </summary>
        public static BasePermissionType GetType(string basePermissionString)
        {
            return GetType(BasePermissions.GetBasePermissionFromString(basePermissionString));
        }

        /// <summary>
        /// Shares the lookup with GetName. The false flag selects the Description resource from the
        /// same switch case.
        /// </summary>
        public static string GetDescription(SPBasePermissions basePermission)
        {
            return GetNameOrDescription(basePermission, false);
        }

        /// <summary>
        /// Uses the Enum.Parse method. The basePermissionString must match an enum member name, ignoring casing.
        /// </summary>
        /// <returns>If no match is found, an exception is thrown.</returns>
        public static string GetDescription(string basePermissionString)
        {
            // Same parsing rules as GetBasePermissionFromString: case is ignored, so
            // "viewlistitems" and "ViewListItems" give the same description.
            var value = GetBasePermissionFromString(basePermissionString);
            return GetDescription(value);
        }

        /// <summary>
        /// Passes true, so GetNameOrDescription returns the Name resource. Unknown or combined
        /// values throw ArgumentException.
        /// </summary>
        public static string GetName(SPBasePermissions basePermission)
        {
            return GetNameOrDescription(basePermission, true);
        }

        /// <summary>
        /// Uses the Enum.Parse method. The basePermissionString must match an enum member name, ignoring casing.
        /// </summary>
        /// <returns>If no match is found, an exception is thrown.</returns>
        public static string GetName(string basePermissionString)
        {
            // Parse failures and unsupported values both raise ArgumentException or a subclass of
            // it, so one catch covers both.
            var value = GetBasePermissionFromString(basePermissionString);
            return GetName(value);
        }

        /// <summary>
        /// Maps each supported member to its pair of resource strings and picks one by getName, so
        /// a name and its description always come from the same case. Example:
        /// (SPBasePermissions.Open, true) returns Resources.BasePermissions.OpenName, and (Open,
        /// false) returns OpenDescription.
        /// </summary>
        private static string GetNameOrDescription(SPBasePermissions basePermission, bool getName)
        {
            // This initial value is never returned, because every case assigns a resource value
            // and the default throws.
            string value = string.Empty;

            // Matches the whole value, so like GetType it accepts exactly one member. The order of
            // the cases has no effect because each case ends in break.
            switch (basePermission)
            {
                case SPBasePermissions.AddAndCustomizePages:
                    value = getName ? Resources.BasePermissions.AddAndCustomizePagesName : Resources.BasePermissions.AddAndCustomizePagesDescription;
                    break;

                case SPBasePermissions.AddListItems:
                    value = getName ? Resources.BasePermissions.AddListItemsName : Resources.BasePermissions.AddListItemsDescription;
                    break;

                case SPBasePermissions.CancelCheckout:
                    value = getName ? Resources.BasePermissions.CancelCheckoutName : Resources.BasePermissions.CancelCheckoutDescription;
                    break;

                case SPBasePermissions.DeleteListItems:
                    value = getName ? Resources.BasePermissions.DeleteListItemsName : Resources.BasePermissions.DeleteListItemsDescription;
                    break;

                case SPBasePermissions.EditListItems:
                    value = getName ? Resources.BasePermissions.EditListItemsName : Resources.BasePermissions.EditListItemsDescription;
                    break;

                case SPBasePermissions.EmptyMask:
                    value = getName ? Resources.BasePermissions.EmptyMaskName : Resources.BasePermissions.EmptyMaskDescription;
                    break;

                case SPBasePermissions.EnumeratePermissions:
                    value = getName ? Resources.BasePermissions.EnumeratePermissionsName : Resources.BasePermissions.EnumeratePermissionsDescription;
                    break;

                case SPBasePermissions.FullMask:
                    value = getName ? Resources.BasePermissions.FullMaskName : Resources.BasePermissions.FullMaskDescription;
                    break;

                case SPBasePermissions.ManageAlerts:
                    value = getName ? Resources.BasePermissions.ManageAlertsName : Resources.BasePermissions.ManageAlertsDescription;
                    break;

                case SPBasePermissions.ManageLists:
                    value = getName ? Resources.BasePermissions.ManageListsName : Resources.BasePermissions.ManageListsDescription;
                    break;

                case SPBasePermissions.ManagePermissions:
                    value = getName ? Resources.BasePermissions.ManagePermissionsName : Resources.BasePermissions.ManagePermissionsDescription;
                    break;

                case SPBasePermissions.ManagePersonalViews:
                    value = getName ? Resources.BasePermissions.ManagePersonalViewsName : Resources.BasePermissions.ManagePersonalViewsDescription;
                    break;

                case SPBasePermissions.ManageSubwebs:
                    value = getName ? Resources.BasePermissions.ManageSubwebsName : Resources.BasePermissions.ManageSubwebsDescription;
                    break;

                case SPBasePermissions.ManageWeb:
                    value = getName ? Resources.BasePermissions.ManageWebName : Resources.BasePermissions.ManageWebDescription;
                    break;

                case SPBasePermissions.Open:
                    value = getName ? Resources.BasePermissions.OpenName : Resources.BasePermissions.OpenDescription;
                    break;

                case SPBasePermissions.OpenItems:
                    value = getName ? Resources.BasePermissions.OpenItemsName : Resources.BasePermissions.OpenItemsDescription;
                    break;

                case SPBasePermissions.UpdatePersonalWebParts:
                    value = getName ? Resources.BasePermissions.UpdatePersonalWebPartsName : Resources.BasePermissions.UpdatePersonalWebPartsDescription;
                    break;

                case SPBasePermissions.UseClientIntegration:
                    value = getName ? Resources.BasePermissions.UseClientIntegrationName : Resources.BasePermissions.UseClientIntegrationDescription;
                    break;

                case SPBasePermissions.UseRemoteAPIs:
                    value = getName ? Resources.BasePermissions.UseRemoteAPIsName : Resources.BasePermissions.UseRemoteAPIsDescription;
                    break;

                case SPBasePermissions.ViewFormPages:
                    value = getName ? Resources.BasePermissions.ViewFormPagesName : Resources.BasePermissions.ViewFormPagesDescription;
                    break;

                case SPBasePermissions.ViewListItems:
                    value = getName ? Resources.BasePermissions.ViewListItemsName : Resources.BasePermissions.ViewListItemsDescription;
                    break;

                case SPBasePermissions.ViewPages:
                    value = getName ? Resources.BasePermissions.ViewPagesName : Resources.BasePermissions.ViewPagesDescription;
                    break;

                case SPBasePermissions.AddDelPrivateWebParts:
                    value = getName ? Resources.BasePermissions.AddDelPrivateWebPartsName : Resources.BasePermissions.AddDelPrivateWebPartsDescription;
                    break;

                case SPBasePermissions.ApplyStyleSheets:
                    value = getName ? Resources.BasePermissions.ApplyStyleSheetsName : Resources.BasePermissions.ApplyStyleSheetsDescription;
                    break;

                case SPBasePermissions.ApplyThemeAndBorder:
                    value = getName ? Resources.BasePermissions.ApplyThemeAndBorderName : Resources.BasePermissions.ApplyThemeAndBorderDescription;
                    break;

                case SPBasePermissions.BrowseDirectories:
                    value = getName ? Resources.BasePermissions.BrowseDirectoriesName : Resources.BasePermissions.BrowseDirectoriesDescription;
                    break;

                case SPBasePermissions.BrowseUserInfo:
                    value = getName ? Resources.BasePermissions.BrowseUserInfoName : Resources.BasePermissions.BrowseUserInfoDescription;
                    break;

                case SPBasePermissions.CreateAlerts:
                    value = getName ? Resources.BasePermissions.CreateAlertsName : Resources.BasePermissions.CreateAlertsDescription;
                    break;

                case SPBasePermissions.CreateGroups:
                    value = getName ? Resources.BasePermissions.CreateGroupsName : Resources.BasePermissions.CreateGroupsDescription;
                    break;

                case SPBasePermissions.CreateSSCSite:
                    value = getName ? Resources.BasePermissions.CreateSSCSiteName : Resources.BasePermissions.CreateSSCSiteDescription;
                    break;

                case SPBasePermissions.EditMyUserInfo:
                    value = getName ? Resources.BasePermissions.EditMyUserInfoName : Resources.BasePermissions.EditMyUserInfoDescription;
                    break;

                case SPBasePermissions.ApproveItems:
                    value = getName ? Resources.BasePermissions.ApproveItemsName : Resources.BasePermissions.ApproveItemsDescription;
                    break;

                case SPBasePermissions.DeleteVersions:
                    value = getName ? Resources.BasePermissions.DeleteVersionsName : Resources.BasePermissions.DeleteVersionsDescription;
                    break;

                case SPBasePermissions.ViewUsageData:
                    value = getName ? Resources.BasePermissions.ViewUsageDataName : Resources.BasePermissions.ViewUsageDataDescription;
                    break;

                case SPBasePermissions.ViewVersions:
                    value = getName ? Resources.BasePermissions.ViewVersionsName : Resources.BasePermissions.ViewVersionsDescription;
                    break;

                // Same message as in GetType, so callers see one error text whichever lookup
                // rejected the value.
                default:
                    throw new ArgumentException("The SPBasePermissions is unknown. Note: multiple base permissions cannot be processed.");
            }

            return value;
        }

        /// <summary>
        /// Converts a member name to the enum, ignoring case. A null or unknown name throws. A
        /// comma-separated list of names yields their combined flags, which the single-value
        /// lookups above then reject.
        /// </summary>
        public static SPBasePermissions GetBasePermissionFromString(string basePermissionString)
        {
            // Enum.Parse also accepts digit strings, so a numeric string parses to whatever value
            // it encodes instead of failing here.
            return (SPBasePermissions)Enum.Parse(typeof(SPBasePermissions), basePermissionString, true); // this is not case sensitive.
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds one BasePermission per supported member, ordered alphabetically by enum name, so
        /// callers get a stable, sorted order. Each entry stores only its enum value. Type, Name
        /// and Description are computed on every read through the lookups above.
        /// </summary>
        private static void InitializeCompleteBasePermissionsList()
        {
            // The field is assigned before the entries are added. The caller holds the lock, so no
            // other thread sees the list while it is still partly filled.
            _completeBasePermissionsList = new List<BasePermission>();
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.AddAndCustomizePages));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.AddDelPrivateWebParts));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.AddListItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ApplyStyleSheets));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ApplyThemeAndBorder));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ApproveItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.BrowseDirectories));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.BrowseUserInfo));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.CancelCheckout));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.CreateAlerts));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.CreateGroups));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.CreateSSCSite));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.DeleteListItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.DeleteVersions));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.EditListItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.EditMyUserInfo));
            // EmptyMask here and FullMask below are listed too. GetType reports both as
            // InternalUseOnly, so a caller that shows only real permissions has to filter on Type.
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.EmptyMask));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.EnumeratePermissions));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.FullMask));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManageAlerts));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManageLists));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManagePermissions));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManagePersonalViews));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManageSubwebs));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ManageWeb));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.Open));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.OpenItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.UpdatePersonalWebParts));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.UseClientIntegration));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.UseRemoteAPIs));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ViewFormPages));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ViewListItems));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ViewPages));
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ViewUsageData));
            // Adding an entry here for a member missing from GetNameOrDescription would make
            // reading its Name throw when a caller goes through the list.
            _completeBasePermissionsList.Add(new BasePermission(SPBasePermissions.ViewVersions));
        }

        #endregion
    }
}
