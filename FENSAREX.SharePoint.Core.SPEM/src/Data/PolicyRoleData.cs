/*
 * Holds a serializable snapshot of one SharePoint policy role (SPPolicyRole): its name,
 * description, id, type, site admin and auditor flags, and its grant and deny permission masks,
 * each kept both as text and as a number. An instance is built either from a live SPPolicyRole or
 * from a PolicyRole XML element, and GetXmlNode writes the same attribute names back out, adding a
 * computed ImageUrl. Two private SPBasePermissions fields, set only by those two constructors,
 * drive every HasX Grant/Deny flag and the icon choice. A role made with the empty constructor and
 * then filled through setters therefore reports no rights there. String properties never return
 * null.
 */
using System;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Extensions;


namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Marked for runtime serialization, which copies fields rather than public properties, so the
    /// two private permission masks travel with the object even though no public setter reaches
    /// them.
    /// </summary>
    [Serializable]
    public class PolicyRoleData
    {




        /// <summary>
        /// Typed deny mask read by every HasXDeny property and by ImageUrl; it starts at zero (no
        /// flags). Only the SPPolicyRole and XmlElement constructors assign it, and setting
        /// DenyRightsMask or DenyRights afterwards does not change it.
        /// </summary>
        private SPBasePermissions _denyPermissions;
        /// <summary>
        /// Typed grant mask read by every HasXGrant property and by ImageUrl; zero by default and,
        /// like the deny mask, assigned only by the two parameterised constructors.
        /// </summary>
        private SPBasePermissions _grantPermissions;





        /// <summary>
        /// Text form of the deny mask; when copied from an SPPolicyRole it is the flags enum's
        /// ToString output, and the XML constructor parses the typed deny mask back out of this
        /// text.
        /// </summary>
        private string propDenyRights = "";
        /// <summary>
        /// Numeric copy of the deny mask, kept and serialized on its own; nothing keeps it in step
        /// with the text form or the typed field after construction.
        /// </summary>
        private ulong propDenyRightsMask;
        private string propDescription = "";
        private string propGrantRights = "";
        private ulong propGrantRightsMask;
        private bool propIsSiteAdmin;
        private bool propIsSiteAuditor;
        private bool propIsSelected;
        private string propName = "";
        /// <summary>
        /// Guid.Empty until a constructor copies the role id in.
        /// </summary>
        private Guid propPolicyRoleGuid = Guid.Empty;
        /// <summary>
        /// -1 marks a role whose type has not been set; the SPPolicyRole constructor replaces it
        /// with the enum's integer value.
        /// </summary>
        private int propPolicyRoleType = -1;
        private string propPolicyRoleTypeName = "";




        /// <summary>
        /// Null-safe on both sides: the setter stores "" for null and the getter also falls back to
        /// "", so callers and GetXmlNode always get a string. Changing it does not re-parse the
        /// typed deny mask.
        /// </summary>
        public string DenyRights
        {
            get
            {
                if (this.propDenyRights != null)
                {
                    return this.propDenyRights;
                }
                return "";
            }
            set
            {
                if (value != null)
                {
                    this.propDenyRights = value;
                    return;
                }
                this.propDenyRights = "";
            }
        }





        /// <summary>
        /// Plain numeric value; setting it changes only what GetXmlNode writes, not the HasXDeny
        /// results or ImageUrl, which read the private typed mask.
        /// </summary>
        public ulong DenyRightsMask
        {
            get
            {
                return this.propDenyRightsMask;
            }
            set
            {
                this.propDenyRightsMask = value;
            }
        }

        /// <summary>
        /// Copied from SPPolicyRole.Description or the XML attribute; null is stored and returned
        /// as "".
        /// </summary>
        public string Description
        {
            get
            {
                if (this.propDescription != null)
                {
                    return this.propDescription;
                }
                return "";
            }
            set
            {
                if (value != null)
                {
                    this.propDescription = value;
                    return;
                }
                this.propDescription = "";
            }
        }





        /// <summary>
        /// Text form of the grant mask. The XML constructor builds the typed grant mask from this
        /// attribute, not from GrantRightsMask, so the text GetXmlNode writes from here must be in
        /// a form GetAttributeBasePermissionsValue can read back.
        /// </summary>
        public string GrantRights
        {
            get
            {
                if (this.propGrantRights != null)
                {
                    return this.propGrantRights;
                }
                return "";
            }
            set
            {
                if (value != null)
                {
                    this.propGrantRights = value;
                    return;
                }
                this.propGrantRights = "";
            }
        }








        /// <summary>
        /// Numeric grant mask, independent of the typed field once constructed; setting it affects
        /// only the serialized XML value.
        /// </summary>
        public ulong GrantRightsMask
        {
            get
            {
                return this.propGrantRightsMask;
            }
            set
            {
                this.propGrantRightsMask = value;
            }
        }

        /// <summary>
        /// Each HasXGrant property reports whether the grant mask includes one SPBasePermissions
        /// flag: true when the whole mask equals long.MaxValue, otherwise true when AND-ing the
        /// mask with the flag leaves the flag intact. Example: with a grant mask of ViewListItems
        /// and AddListItems, this property and HasListPermissionsGrantViewItems are true while
        /// HasListPermissionsGrantEditItems is false.
        /// </summary>
        public bool HasListPermissionsGrantAddItems
        {
            get
            {
                // The unsigned mask is cast to long; long.MaxValue means every bit except the top
                // one is set, so the answer is true without testing the flag. A mask with the top
                // bit set turns negative under the default unchecked conversion, misses this
                // branch and falls through to the bitwise test.
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                // The comparison is true only if every bit of the flag is present in the mask; a
                // zero mask, as after the empty constructor, yields false.
                return (this._grantPermissions & SPBasePermissions.AddListItems) == SPBasePermissions.AddListItems;
            }
        }

        public bool HasListPermissionsGrantApproveItems
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ApproveItems) == SPBasePermissions.ApproveItems;
            }
        }

        public bool HasListPermissionsGrantCreateAlerts
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.CreateAlerts) == SPBasePermissions.CreateAlerts;
            }
        }

        public bool HasListPermissionsGrantDeleteItems
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.DeleteListItems) == SPBasePermissions.DeleteListItems;
            }
        }

        public bool HasListPermissionsGrantDeleteVersions
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.DeleteVersions) == SPBasePermissions.DeleteVersions;
            }
        }

        public bool HasListPermissionsGrantEditItems
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.EditListItems) == SPBasePermissions.EditListItems;
            }
        }

        public bool HasListPermissionsGrantManageLists
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManageLists) == SPBasePermissions.ManageLists;
            }
        }

        public bool HasListPermissionsGrantOpenItems
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.OpenItems) == SPBasePermissions.OpenItems;
            }
        }

        /// <summary>
        /// Tests the CancelCheckout flag; the property name and the flag name differ.
        /// </summary>
        public bool HasListPermissionsGrantOverrideCheckOut
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.CancelCheckout) == SPBasePermissions.CancelCheckout;
            }
        }

        /// <summary>
        /// Tests the ViewFormPages flag.
        /// </summary>
        public bool HasListPermissionsGrantViewApplicationPages
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ViewFormPages) == SPBasePermissions.ViewFormPages;
            }
        }

        /// <summary>
        /// Tests ViewListItems; the AddListItems example traced above also sets this one.
        /// </summary>
        public bool HasListPermissionsGrantViewItems
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ViewListItems) == SPBasePermissions.ViewListItems;
            }
        }

        public bool HasListPermissionsGrantViewVersions
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ViewVersions) == SPBasePermissions.ViewVersions;
            }
        }

        /// <summary>
        /// Tests the AddDelPrivateWebParts flag.
        /// </summary>
        public bool HasPersonalPermissionsGrantAddRemovePersonalWebParts
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.AddDelPrivateWebParts) == SPBasePermissions.AddDelPrivateWebParts;
            }
        }

        public bool HasPersonalPermissionsGrantManagePersonalViews
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManagePersonalViews) == SPBasePermissions.ManagePersonalViews;
            }
        }

        /// <summary>
        /// Tests UpdatePersonalWebParts with the same shortcut and bitwise rule as the other grant
        /// checks.
        /// </summary>
        public bool HasPersonalPermissionsGrantUpdatePersonalWebParts
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.UpdatePersonalWebParts) ==
                       SPBasePermissions.UpdatePersonalWebParts;
            }
        }

        /// <summary>
        /// Tests the AddAndCustomizePages flag.
        /// </summary>
        public bool HasSitePermissionsGrantAddEditPages
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.AddAndCustomizePages) == SPBasePermissions.AddAndCustomizePages;
            }
        }

        public bool HasSitePermissionsGrantApplyStyleSheets
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ApplyStyleSheets) == SPBasePermissions.ApplyStyleSheets;
            }
        }

        /// <summary>
        /// Tests the ApplyThemeAndBorder flag.
        /// </summary>
        public bool HasSitePermissionsGrantApplyThemes
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ApplyThemeAndBorder) == SPBasePermissions.ApplyThemeAndBorder;
            }
        }

        public bool HasSitePermissionsGrantBrowseDirectories
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.BrowseDirectories) == SPBasePermissions.BrowseDirectories;
            }
        }

        public bool HasSitePermissionsGrantBrowseUserInfo
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.BrowseUserInfo) == SPBasePermissions.BrowseUserInfo;
            }
        }

        public bool HasSitePermissionsGrantCreateGroups
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.CreateGroups) == SPBasePermissions.CreateGroups;
            }
        }

        /// <summary>
        /// Tests the ManageSubwebs flag.
        /// </summary>
        public bool HasSitePermissionsGrantCreateSubSites
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManageSubwebs) == SPBasePermissions.ManageSubwebs;
            }
        }

        /// <summary>
        /// Tests the EditMyUserInfo flag.
        /// </summary>
        public bool HasSitePermissionsGrantEditPersonalUserInfo
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.EditMyUserInfo) == SPBasePermissions.EditMyUserInfo;
            }
        }

        public bool HasSitePermissionsGrantEnumeratePermissions
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.EnumeratePermissions) == SPBasePermissions.EnumeratePermissions;
            }
        }

        public bool HasSitePermissionsGrantManageAlerts
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManageAlerts) == SPBasePermissions.ManageAlerts;
            }
        }

        public bool HasSitePermissionsGrantManagePermissions
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManagePermissions) == SPBasePermissions.ManagePermissions;
            }
        }

        /// <summary>
        /// Tests the ManageWeb flag.
        /// </summary>
        public bool HasSitePermissionsGrantManageWebSite
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ManageWeb) == SPBasePermissions.ManageWeb;
            }
        }

        /// <summary>
        /// Tests the Open flag; a grant mask holding only Open makes this true and every other
        /// grant check false.
        /// </summary>
        public bool HasSitePermissionsGrantOpen
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.Open) == SPBasePermissions.Open;
            }
        }

        public bool HasSitePermissionsGrantUseClientIntegrationFeatures
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.UseClientIntegration) == SPBasePermissions.UseClientIntegration;
            }
        }

        /// <summary>
        /// Tests the UseRemoteAPIs flag.
        /// </summary>
        public bool HasSitePermissionsGrantUseRemoteInterfaces
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.UseRemoteAPIs) == SPBasePermissions.UseRemoteAPIs;
            }
        }

        /// <summary>
        /// Tests the CreateSSCSite flag.
        /// </summary>
        public bool HasSitePermissionsGrantUseSelfServiceSiteCreation
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.CreateSSCSite) == SPBasePermissions.CreateSSCSite;
            }
        }

        public bool HasSitePermissionsGrantViewPages
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ViewPages) == SPBasePermissions.ViewPages;
            }
        }

        public bool HasSitePermissionsGrantViewUsageData
        {
            get
            {
                if ((long)this._grantPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._grantPermissions & SPBasePermissions.ViewUsageData) == SPBasePermissions.ViewUsageData;
            }
        }



        /// <summary>
        /// Deny counterparts of the grant checks above, with the same long.MaxValue shortcut and
        /// bitwise test but reading the typed deny mask. Because grant and deny are read from
        /// separate fields, a grant property and its deny property can both be true for the same
        /// right.
        /// </summary>
        public bool HasListPermissionsDenyAddItems
        {
            get
            {
                // A deny mask equal to long.MaxValue makes every HasXDeny property true at once.
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                // Example: a deny mask of AddListItems alone makes this true and
                // HasListPermissionsDenyEditItems false.
                return (this._denyPermissions & SPBasePermissions.AddListItems) == SPBasePermissions.AddListItems;
            }
        }

        public bool HasListPermissionsDenyApproveItems
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ApproveItems) == SPBasePermissions.ApproveItems;
            }
        }

        public bool HasListPermissionsDenyCreateAlerts
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.CreateAlerts) == SPBasePermissions.CreateAlerts;
            }
        }

        public bool HasListPermissionsDenyDeleteItems
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.DeleteListItems) == SPBasePermissions.DeleteListItems;
            }
        }

        public bool HasListPermissionsDenyDeleteVersions
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.DeleteVersions) == SPBasePermissions.DeleteVersions;
            }
        }

        public bool HasListPermissionsDenyEditItems
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.EditListItems) == SPBasePermissions.EditListItems;
            }
        }

        public bool HasListPermissionsDenyManageLists
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManageLists) == SPBasePermissions.ManageLists;
            }
        }

        public bool HasListPermissionsDenyOpenItems
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.OpenItems) == SPBasePermissions.OpenItems;
            }
        }

        /// <summary>
        /// Tests the CancelCheckout flag.
        /// </summary>
        public bool HasListPermissionsDenyOverrideCheckOut
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.CancelCheckout) == SPBasePermissions.CancelCheckout;
            }
        }

        /// <summary>
        /// Tests the ViewFormPages flag.
        /// </summary>
        public bool HasListPermissionsDenyViewApplicationPages
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ViewFormPages) == SPBasePermissions.ViewFormPages;
            }
        }

        public bool HasListPermissionsDenyViewItems
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ViewListItems) == SPBasePermissions.ViewListItems;
            }
        }

        public bool HasListPermissionsDenyViewVersions
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ViewVersions) == SPBasePermissions.ViewVersions;
            }
        }

        /// <summary>
        /// Tests the AddDelPrivateWebParts flag.
        /// </summary>
        public bool HasPersonalPermissionsDenyAddRemovePersonalWebParts
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.AddDelPrivateWebParts) == SPBasePermissions.AddDelPrivateWebParts;
            }
        }

        public bool HasPersonalPermissionsDenyManagePersonalViews
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManagePersonalViews) == SPBasePermissions.ManagePersonalViews;
            }
        }

        public bool HasPersonalPermissionsDenyUpdatePersonalWebParts
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.UpdatePersonalWebParts) ==
                       SPBasePermissions.UpdatePersonalWebParts;
            }
        }

        /// <summary>
        /// Tests the AddAndCustomizePages flag.
        /// </summary>
        public bool HasSitePermissionsDenyAddEditPages
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.AddAndCustomizePages) == SPBasePermissions.AddAndCustomizePages;
            }
        }

        public bool HasSitePermissionsDenyApplyStyleSheets
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ApplyStyleSheets) == SPBasePermissions.ApplyStyleSheets;
            }
        }

        /// <summary>
        /// Tests the ApplyThemeAndBorder flag.
        /// </summary>
        public bool HasSitePermissionsDenyApplyThemes
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ApplyThemeAndBorder) == SPBasePermissions.ApplyThemeAndBorder;
            }
        }

        public bool HasSitePermissionsDenyBrowseDirectories
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.BrowseDirectories) == SPBasePermissions.BrowseDirectories;
            }
        }

        public bool HasSitePermissionsDenyBrowseUserInfo
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.BrowseUserInfo) == SPBasePermissions.BrowseUserInfo;
            }
        }

        public bool HasSitePermissionsDenyCreateGroups
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.CreateGroups) == SPBasePermissions.CreateGroups;
            }
        }

        /// <summary>
        /// Tests the ManageSubwebs flag.
        /// </summary>
        public bool HasSitePermissionsDenyCreateSubSites
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManageSubwebs) == SPBasePermissions.ManageSubwebs;
            }
        }

        /// <summary>
        /// Tests the EditMyUserInfo flag.
        /// </summary>
        public bool HasSitePermissionsDenyEditPersonalUserInfo
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.EditMyUserInfo) == SPBasePermissions.EditMyUserInfo;
            }
        }

        public bool HasSitePermissionsDenyEnumeratePermissions
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.EnumeratePermissions) == SPBasePermissions.EnumeratePermissions;
            }
        }

        public bool HasSitePermissionsDenyManageAlerts
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManageAlerts) == SPBasePermissions.ManageAlerts;
            }
        }

        public bool HasSitePermissionsDenyManagePermissions
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManagePermissions) == SPBasePermissions.ManagePermissions;
            }
        }

        /// <summary>
        /// Tests the ManageWeb flag.
        /// </summary>
        public bool HasSitePermissionsDenyManageWebSite
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ManageWeb) == SPBasePermissions.ManageWeb;
            }
        }

        public bool HasSitePermissionsDenyOpen
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.Open) == SPBasePermissions.Open;
            }
        }

        public bool HasSitePermissionsDenyUseClientIntegrationFeatures
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.UseClientIntegration) == SPBasePermissions.UseClientIntegration;
            }
        }

        /// <summary>
        /// Tests the UseRemoteAPIs flag.
        /// </summary>
        public bool HasSitePermissionsDenyUseRemoteInterfaces
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.UseRemoteAPIs) == SPBasePermissions.UseRemoteAPIs;
            }
        }

        /// <summary>
        /// Tests the CreateSSCSite flag.
        /// </summary>
        public bool HasSitePermissionsDenyUseSelfServiceSiteCreation
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.CreateSSCSite) == SPBasePermissions.CreateSSCSite;
            }
        }

        public bool HasSitePermissionsDenyViewPages
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ViewPages) == SPBasePermissions.ViewPages;
            }
        }

        public bool HasSitePermissionsDenyViewUsageData
        {
            get
            {
                if ((long)this._denyPermissions == long.MaxValue)
                {
                    return true;
                }
                return (this._denyPermissions & SPBasePermissions.ViewUsageData) == SPBasePermissions.ViewUsageData;
            }
        }

        /// <summary>
        /// Chooses an icon path from the two typed masks in a fixed order: both non-empty gives the
        /// mixed icon, grant only gives the access icon, deny only gives the deny icon, and neither
        /// gives the plain policy icon. Example: a grant mask of Open with a zero deny mask fails
        /// the first test, passes the second and returns policyaccess.png. GetXmlNode writes this
        /// value, but the XML constructor does not read it back; it is recomputed from the parsed
        /// masks.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // The mixed case has to be tested first; if the grant-only test came first, a role
                // with both masks set would get the access icon.
                if ((this._grantPermissions != SPBasePermissions.EmptyMask) && (this._denyPermissions != SPBasePermissions.EmptyMask))
                {
                    return "/_layouts/spem/assets/images/policymixed.png";
                }
                if (this._grantPermissions != SPBasePermissions.EmptyMask)
                {
                    return "/_layouts/spem/assets/images/policyaccess.png";
                }
                if (this._denyPermissions != SPBasePermissions.EmptyMask)
                {
                    return "/_layouts/spem/assets/images/policydeny.png";
                }
                // Also the result for any instance from the empty constructor, whose typed masks
                // stay zero.
                return "/_layouts/spem/assets/images/policy.png";
            }
        }

        /// <summary>
        /// Copied from SPPolicyRole.IsSiteAdmin, or read from the XML attribute with false passed
        /// as the second argument.
        /// </summary>
        public bool IsSiteAdmin
        {
            get
            {
                return this.propIsSiteAdmin;
            }
            set
            {
                this.propIsSiteAdmin = value;
            }
        }

        /// <summary>
        /// Copied from SPPolicyRole.IsSiteAuditor, or read from the XML attribute in the same way
        /// as IsSiteAdmin.
        /// </summary>
        public bool IsSiteAuditor
        {
            get
            {
                return this.propIsSiteAuditor;
            }
            set
            {
                this.propIsSiteAuditor = value;
            }
        }

        /// <summary>
        /// Designates whether this policy role is "selected" for the purpose of an action
        /// in the Web UI.
        /// </summary>
        public bool IsSelected
        {
            // Neither constructor sets it and GetXmlNode does not write it, so it starts false on
            // every new or XML-reloaded instance; only runtime serialization of the object carries
            // it.
            get
            {
                return this.propIsSelected;
            }
            set
            {
                this.propIsSelected = value;
            }
        }

        /// <summary>
        /// Null-safe like the other string properties; it is also what ToString returns.
        /// </summary>
        public string Name
        {
            get
            {
                if (this.propName != null)
                {
                    return this.propName;
                }
                return "";
            }
            set
            {
                if (value != null)
                {
                    this.propName = value;
                    return;
                }
                this.propName = "";
            }
        }

        /// <summary>
        /// Holds SPPolicyRole.Id when built from a live role.
        /// </summary>
        public Guid PolicyRoleGuid
        {
            get
            {
                return this.propPolicyRoleGuid;
            }
            set
            {
                this.propPolicyRoleGuid = value;
            }
        }

        /// <summary>
        /// Integer value of the SPPolicyRole type enum, or -1 until a constructor sets it; it is
        /// not checked against PolicyRoleTypeName.
        /// </summary>
        public int PolicyRoleType
        {
            get
            {
                return this.propPolicyRoleType;
            }
            set
            {
                this.propPolicyRoleType = value;
            }
        }

        /// <summary>
        /// The string representation (FullRead, FullControl, etc) of the PolicyRoleType.
        /// </summary>
        public string PolicyRoleTypeName
        {
            // Filled from the enum's ToString in the SPPolicyRole constructor; it is set
            // separately from PolicyRoleType, so the two can disagree if only one is changed.
            get
            {
                if (this.propPolicyRoleTypeName != null)
                {
                    return this.propPolicyRoleTypeName;
                }
                return "";
            }
            set
            {
                if (value != null)
                {
                    this.propPolicyRoleTypeName = value;
                    return;
                }
                this.propPolicyRoleTypeName = "";
            }
        }
        /// <summary>
        /// Leaves every field at its initializer: empty strings, zero masks, Guid.Empty and type
        /// -1. Because the typed masks cannot be set from outside afterwards, every HasX property
        /// is false and ImageUrl is the plain icon.
        /// </summary>
        public PolicyRoleData()
        {
        }

        /// <summary>
        /// Copies a live SPPolicyRole; protected internal limits callers to this assembly and
        /// derived classes. Each mask is stored three ways: the typed field for the HasX checks and
        /// ImageUrl, its ToString text, and the raw ulong. A null policyRole throws
        /// NullReferenceException on the first member access.
        /// </summary>
        protected internal PolicyRoleData(SPPolicyRole policyRole)
        {
            this._denyPermissions = policyRole.DenyRightsMask;
            this._grantPermissions = policyRole.GrantRightsMask;
            // For a flags enum, ToString gives comma-separated flag names such as "ViewListItems,
            // OpenItems", or a single name when the value matches one. GetXmlNode later writes
            // this text, and the XML constructor parses it.
            this.DenyRights = policyRole.DenyRightsMask.ToString();
            // The cast keeps the enum's underlying unsigned value unchanged.
            this.DenyRightsMask = (ulong)policyRole.DenyRightsMask;
            this.Description = policyRole.Description;
            this.GrantRights = policyRole.GrantRightsMask.ToString();
            this.GrantRightsMask = (ulong)policyRole.GrantRightsMask;
            this.IsSiteAdmin = policyRole.IsSiteAdmin;
            this.IsSiteAuditor = policyRole.IsSiteAuditor;
            this.Name = policyRole.Name;
            this.PolicyRoleGuid = policyRole.Id;
            // The type is stored both as its integer value and by name.
            this.PolicyRoleType = (int)policyRole.Type;
            this.PolicyRoleTypeName = policyRole.Type.ToString();
        }

        /// <summary>
        /// Rebuilds an instance from a PolicyRole element such as GetXmlNode produces, reading each
        /// attribute through the extension helpers. The typed masks come from the DenyRights and
        /// GrantRights text attributes, while DenyRightsMask and GrantRightsMask come from their
        /// own numeric attributes, so the two forms are read separately and not cross-checked.
        /// </summary>
        public PolicyRoleData(XmlElement xmlNode)
        {
            // Parsing the text attribute into the typed field is what lets the HasXDeny checks and
            // ImageUrl work after a round trip through XML; the numeric DenyRightsMask attribute
            // plays no part in them.
            this._denyPermissions = xmlNode.GetAttributeBasePermissionsValue("DenyRights");
            this._grantPermissions = xmlNode.GetAttributeBasePermissionsValue("GrantRights");
            // The same attribute parsed on the line above is also kept verbatim as text.
            this.DenyRights = xmlNode.GetAttributeStringValue("DenyRights");
            this.DenyRightsMask = xmlNode.GetAttributeULongValue("DenyRightsMask");
            this.Description = xmlNode.GetAttributeStringValue("Description");
            this.GrantRights = xmlNode.GetAttributeStringValue("GrantRights");
            this.GrantRightsMask = xmlNode.GetAttributeULongValue("GrantRightsMask");
            this.IsSiteAdmin = xmlNode.GetAttributeBoolValue("IsSiteAdmin", false);
            this.IsSiteAuditor = xmlNode.GetAttributeBoolValue("IsSiteAuditor", false);
            this.Name = xmlNode.GetAttributeStringValue("Name");
            this.PolicyRoleGuid = xmlNode.GetAttributeGuidValue("PolicyRoleGuid");
            // No fallback is passed, so the -1 initial value is overwritten with whatever the
            // helper returns.
            this.PolicyRoleType = xmlNode.GetAttributeIntValue("PolicyRoleType");
            this.PolicyRoleTypeName = xmlNode.GetAttributeStringValue("PolicyRoleTypeName");
        }

        /// <summary>
        /// Builds a PolicyRole element but does not attach it; the caller must append the returned
        /// element into xmlDoc. It writes twelve attributes in a fixed order under the names the
        /// XML constructor reads, including ImageUrl, which that constructor ignores; IsSelected is
        /// not written.
        /// </summary>
        public XmlElement GetXmlNode(XmlDocument xmlDoc)
        {
            // CreateElement makes the element owned by xmlDoc, so it can be inserted only into
            // that document unless it is imported into another.
            var xmlPolicyRoleNode = xmlDoc.CreateElement("PolicyRole");
            xmlPolicyRoleNode.AppendAttribute("DenyRights", this.DenyRights);
            // AppendAttribute is called here with string, ulong, bool, Guid and int values; how
            // each is formatted is left to those extension overloads, and the XML constructor's
            // readers have to accept the same formats.
            xmlPolicyRoleNode.AppendAttribute("DenyRightsMask", this.DenyRightsMask);
            xmlPolicyRoleNode.AppendAttribute("Description", this.Description);
            xmlPolicyRoleNode.AppendAttribute("GrantRights", this.GrantRights);
            xmlPolicyRoleNode.AppendAttribute("GrantRightsMask", this.GrantRightsMask);
            // A computed value, derived from the typed masks at the moment of writing rather than
            // from a stored field.
            xmlPolicyRoleNode.AppendAttribute("ImageUrl", this.ImageUrl);
            xmlPolicyRoleNode.AppendAttribute("IsSiteAdmin", this.IsSiteAdmin);
            xmlPolicyRoleNode.AppendAttribute("IsSiteAuditor", this.IsSiteAuditor);
            xmlPolicyRoleNode.AppendAttribute("Name", this.Name);
            xmlPolicyRoleNode.AppendAttribute("PolicyRoleGuid", this.PolicyRoleGuid);
            xmlPolicyRoleNode.AppendAttribute("PolicyRoleType", this.PolicyRoleType);
            xmlPolicyRoleNode.AppendAttribute("PolicyRoleTypeName", this.PolicyRoleTypeName);
            return xmlPolicyRoleNode;
        }

        /// <summary>
        /// Returns Name, which is "" rather than null when unset, so list controls and string
        /// concatenation show the role's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
