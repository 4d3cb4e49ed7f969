/*
 * Pairs a source and a target RoleDefinitionData and derives comparison results from them: a color
 * for each individual right, status image paths and tooltip text for each group of rights and each
 * property, and boolean match flags. All of this hangs on the HasSource and HasTarget flags. The
 * SourceRoleDefinition and TargetRoleDefinition setters keep these flags in step with the assigned
 * values, and every comparison getter tests both flags before touching either side. Nothing is
 * cached: each getter recomputes from the two RoleDefinitionData objects on every read. Both sides
 * should therefore be assigned, or the flags set, before any result is read. When only one side is
 * present, colors and images fall back to their no-match values, and every IsValid member returns
 * false.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.WebControls;

using FENSAREX.SharePoint.Core.SPEM.Resources;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    ///		This class is a container that contains two RoleDefinitionData objects. One source and one target.
    ///		It has many different properties that aid in comparing both RoleDefinition objects.
    /// </summary>
    [Serializable]
    public class RoleDefinitionCompareData
    {
        /// <summary>
        /// Both constructors set a fresh Guid.NewGuid() here, so two instances built from the same
        /// pair still get different values; the public setter can overwrite it.
        /// </summary>
        public Guid UniqueGuid { get; set; }

        /// <summary>
        /// Backing flag for HasSource, written by the SourceRoleDefinition setter as "assigned
        /// value is non-null". The comparison getters read this flag rather than null-checking
        /// propSourceRoleDefinition, so the flag and the field have to agree.
        /// </summary>
        private bool propHasSource;
        /// <summary>
        /// Backing flag for HasTarget, kept in step with propTargetRoleDefinition by the
        /// TargetRoleDefinition setter in the same way as propHasSource.
        /// </summary>
        private bool propHasTarget;
        /// <summary>
        /// Within this class it is assigned only through the SourceRoleDefinition setter, which
        /// also updates propHasSource.
        /// </summary>
        private RoleDefinitionData propSourceRoleDefinition;
        /// <summary>
        /// Counterpart of propSourceRoleDefinition, assigned only through the TargetRoleDefinition
        /// setter, which also updates propHasTarget.
        /// </summary>
        private RoleDefinitionData propTargetRoleDefinition;

        /// <summary>
        /// Three-way color for one right: CompareColorMatchOk when both sides exist and agree,
        /// CompareColorMatchDifferent when both exist and disagree, and CompareColorMatchNone when
        /// either side is missing. For example, source AddItems true and target false gives
        /// Different, while a source-only pair gives None whatever the flag holds.
        /// </summary>
        public Color ColorRightsListPermissionsAddItems
        {
            get
            {
                // The else branch covers source-only, target-only and neither. Returning early
                // here keeps the property reads below from dereferencing a null side.
                if (HasSource && HasTarget)
                {
                    // Equality decides the result, not presence of the right: two definitions that
                    // both lack AddItems match and get CompareColorMatchOk.
                    if (SourceRoleDefinition.HasListPermissionsAddItems == TargetRoleDefinition.HasListPermissionsAddItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern as ColorRightsListPermissionsAddItems, applied to the ApproveItems flag.
        /// </summary>
        public Color ColorRightsListPermissionsApproveItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsApproveItems == TargetRoleDefinition.HasListPermissionsApproveItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the CreateAlerts flag.
        /// </summary>
        public Color ColorRightsListPermissionsCreateAlerts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsCreateAlerts == TargetRoleDefinition.HasListPermissionsCreateAlerts)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to DeleteItems. This is one of the twelve list flags that
        /// ImageUrlListPermissions also checks together.
        /// </summary>
        public Color ColorRightsListPermissionsDeleteItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsDeleteItems == TargetRoleDefinition.HasListPermissionsDeleteItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the DeleteVersions flag.
        /// </summary>
        public Color ColorRightsListPermissionsDeleteVersions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsDeleteVersions == TargetRoleDefinition.HasListPermissionsDeleteVersions)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsListPermissionsEditItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsEditItems == TargetRoleDefinition.HasListPermissionsEditItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to ManageLists. Any change to the list flags compared here should
        /// be mirrored in the ImageUrlListPermissions condition, so the group image and the
        /// per-right colors keep agreeing.
        /// </summary>
        public Color ColorRightsListPermissionsManageLists
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsManageLists == TargetRoleDefinition.HasListPermissionsManageLists)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsListPermissionsOpenItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsOpenItems == TargetRoleDefinition.HasListPermissionsOpenItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the OverrideCheckOut flag.
        /// </summary>
        public Color ColorRightsListPermissionsOverrideCheckOut
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsOverrideCheckOut == TargetRoleDefinition.HasListPermissionsOverrideCheckOut)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsListPermissionsViewApplicationPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsViewApplicationPages == TargetRoleDefinition.HasListPermissionsViewApplicationPages)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsListPermissionsViewItems
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsViewItems == TargetRoleDefinition.HasListPermissionsViewItems)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Last of the twelve list-permission colors. Each of these twelve has a matching equality
        /// term in ImageUrlListPermissions.
        /// </summary>
        public Color ColorRightsListPermissionsViewVersions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasListPermissionsViewVersions == TargetRoleDefinition.HasListPermissionsViewVersions)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }


        /// <summary>
        /// First of three personal-permission colors, built the same way as the list colors. The
        /// same three flags make up the ImageUrlPersonalPermissions condition.
        /// </summary>
        public Color ColorRightsPersonalPermissionsAddRemovePersonalWebParts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts == TargetRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the ManagePersonalViews flag.
        /// </summary>
        public Color ColorRightsPersonalPermissionsManagePersonalViews
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasPersonalPermissionsManagePersonalViews == TargetRoleDefinition.HasPersonalPermissionsManagePersonalViews)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to UpdatePersonalWebParts. This is the last of the three flags
        /// ImageUrlPersonalPermissions checks.
        /// </summary>
        public Color ColorRightsPersonalPermissionsUpdatePersonalWebParts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts == TargetRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }


        /// <summary>
        /// First of eighteen site-permission colors, each following the three-way Ok/Different/None
        /// pattern. ImageUrlSitePermissions checks the same eighteen flags together.
        /// </summary>
        public Color ColorRightsSitePermissionsAddEditPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsAddEditPages == TargetRoleDefinition.HasSitePermissionsAddEditPages)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsApplyStyleSheets
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsApplyStyleSheets == TargetRoleDefinition.HasSitePermissionsApplyStyleSheets)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsApplyThemes
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsApplyThemes == TargetRoleDefinition.HasSitePermissionsApplyThemes)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsBrowseDirectories
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsBrowseDirectories == TargetRoleDefinition.HasSitePermissionsBrowseDirectories)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsBrowseUserInfo
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsBrowseUserInfo == TargetRoleDefinition.HasSitePermissionsBrowseUserInfo)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the CreateGroups flag.
        /// </summary>
        public Color ColorRightsSitePermissionsCreateGroups
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsCreateGroups == TargetRoleDefinition.HasSitePermissionsCreateGroups)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsCreateSubSites
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsCreateSubSites == TargetRoleDefinition.HasSitePermissionsCreateSubSites)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsEditPersonalUserInfo
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsEditPersonalUserInfo == TargetRoleDefinition.HasSitePermissionsEditPersonalUserInfo)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsEnumeratePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsEnumeratePermissions == TargetRoleDefinition.HasSitePermissionsEnumeratePermissions)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsManageAlerts
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsManageAlerts == TargetRoleDefinition.HasSitePermissionsManageAlerts)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the ManagePermissions flag.
        /// </summary>
        public Color ColorRightsSitePermissionsManagePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsManagePermissions == TargetRoleDefinition.HasSitePermissionsManagePermissions)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsManageWebSite
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsManageWebSite == TargetRoleDefinition.HasSitePermissionsManageWebSite)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Same pattern, applied to the Open flag.
        /// </summary>
        public Color ColorRightsSitePermissionsOpen
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsOpen == TargetRoleDefinition.HasSitePermissionsOpen)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsUseClientIntegrationFeatures
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures == TargetRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsUseRemoteInterfaces
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsUseRemoteInterfaces == TargetRoleDefinition.HasSitePermissionsUseRemoteInterfaces)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsUseSelfServiceSiteCreation
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation == TargetRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        public Color ColorRightsSitePermissionsViewPages
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsViewPages == TargetRoleDefinition.HasSitePermissionsViewPages)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }
        /// <summary>
        /// Last of the eighteen site-permission colors. Each has a matching equality term in
        /// ImageUrlSitePermissions.
        /// </summary>
        public Color ColorRightsSitePermissionsViewUsageData
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsViewUsageData == TargetRoleDefinition.HasSitePermissionsViewUsageData)
                        return Common.CompareColorMatchOk;

                    return Common.CompareColorMatchDifferent;
                }
                else
                    return Common.CompareColorMatchNone;
            }
        }


        /// <summary>
        /// The setter is public, so this flag can be set apart from SourceRoleDefinition. It should
        /// only be true while SourceRoleDefinition is non-null, because the getters dereference the
        /// source whenever this flag and HasTarget are both true.
        /// </summary>
        public bool HasSource
        {
            get { return propHasSource; }
            set { propHasSource = value; }
        }
        /// <summary>
        /// Public setter like HasSource. A true value requires a non-null TargetRoleDefinition for
        /// the same reason.
        /// </summary>
        public bool HasTarget
        {
            get { return propHasTarget; }
            set { propHasTarget = value; }
        }

        /// <summary>
        /// Picks one summary image. The order is unmatched pair, then permission difference, then
        /// property difference, then OK. For example, a pair whose BasePermissions and Name both
        /// differ shows comparematchpermissions, because the permission check runs first.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // This test must come first. With a side missing, every IsValid member returns
                // false, so IsPermissionsDifferent would be true and the pair would otherwise show
                // the permissions image instead of comparematchnone.
                if (HasSource && HasTarget)
                {
                    // IsPermissionsDifferent looks only at BasePermissions and
                    // BasePermissionsMask. The per-right flags behind the Color properties do not
                    // affect this choice.
                    if (IsPermissionsDifferent)
                        return "/_layouts/spem/assets/images/comparematchpermissions.png";
                    else if (IsPropertiesDifferent)
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchok.png";                    
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Mirrors ImageUrl branch for branch, so the tooltip describes the image that ImageUrl
        /// picks. Changing the order or conditions in one requires the same change in the other.
        /// </summary>
        public string ImageToolTip
        {
            get
            {
                // Same presence gate as ImageUrl. The message comes from static members of
                // SecurityCompareData, not from this class.
                if (HasSource && HasTarget)
                {
                    if (IsPermissionsDifferent)
                        return SecurityCompareData.PermissionsAreDifferentMessage;
                    else if (IsPropertiesDifferent)
                        return SecurityCompareData.PropertiesAreDifferentMessage;
                    else
                        return SecurityCompareData.NoDifferencesMessage;
                }
                else
                    return SecurityCompareData.NoMatchFoundMessage;
            }
        }

        /// <summary>
        /// One image for the whole list-permission group. It shows comparematchok only when all
        /// twelve list flags are equal on both sides. A single mismatch, such as ViewVersions true
        /// against false, gives comparematchpermissions.
        /// </summary>
        public string ImageUrlListPermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The && chain stops at the first unequal pair, so at most twelve property
                    // reads happen per side. The terms are the same twelve flags compared by the
                    // ColorRightsListPermissions members.
                    if (SourceRoleDefinition.HasListPermissionsAddItems == TargetRoleDefinition.HasListPermissionsAddItems &&
                        SourceRoleDefinition.HasListPermissionsApproveItems == TargetRoleDefinition.HasListPermissionsApproveItems &&
                        SourceRoleDefinition.HasListPermissionsCreateAlerts == TargetRoleDefinition.HasListPermissionsCreateAlerts &&
                        SourceRoleDefinition.HasListPermissionsDeleteItems == TargetRoleDefinition.HasListPermissionsDeleteItems &&
                        SourceRoleDefinition.HasListPermissionsDeleteVersions == TargetRoleDefinition.HasListPermissionsDeleteVersions &&
                        SourceRoleDefinition.HasListPermissionsEditItems == TargetRoleDefinition.HasListPermissionsEditItems &&
                        SourceRoleDefinition.HasListPermissionsManageLists == TargetRoleDefinition.HasListPermissionsManageLists &&
                        SourceRoleDefinition.HasListPermissionsOpenItems == TargetRoleDefinition.HasListPermissionsOpenItems &&
                        SourceRoleDefinition.HasListPermissionsOverrideCheckOut == TargetRoleDefinition.HasListPermissionsOverrideCheckOut &&
                        SourceRoleDefinition.HasListPermissionsViewApplicationPages == TargetRoleDefinition.HasListPermissionsViewApplicationPages &&
                        SourceRoleDefinition.HasListPermissionsViewItems == TargetRoleDefinition.HasListPermissionsViewItems &&
                        SourceRoleDefinition.HasListPermissionsViewVersions == TargetRoleDefinition.HasListPermissionsViewVersions)
                        return "/_layouts/spem/assets/images/comparematchok.png";

                    return "/_layouts/spem/assets/images/comparematchpermissions.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Group image for the three personal flags, using the same OK/permissions/none scheme as
        /// ImageUrlListPermissions.
        /// </summary>
        public string ImageUrlPersonalPermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts == TargetRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts &&
                        SourceRoleDefinition.HasPersonalPermissionsManagePersonalViews == TargetRoleDefinition.HasPersonalPermissionsManagePersonalViews &&
                        SourceRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts == TargetRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts)
                        return "/_layouts/spem/assets/images/comparematchok.png";

                    return "/_layouts/spem/assets/images/comparematchpermissions.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Group image for the eighteen site flags. It is OK only when every one matches,
        /// comparematchpermissions on any mismatch, and comparematchnone for an unmatched pair.
        /// </summary>
        public string ImageUrlSitePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.HasSitePermissionsAddEditPages == TargetRoleDefinition.HasSitePermissionsAddEditPages &&
                        SourceRoleDefinition.HasSitePermissionsApplyStyleSheets == TargetRoleDefinition.HasSitePermissionsApplyStyleSheets &&
                        SourceRoleDefinition.HasSitePermissionsApplyThemes == TargetRoleDefinition.HasSitePermissionsApplyThemes &&
                        SourceRoleDefinition.HasSitePermissionsBrowseDirectories == TargetRoleDefinition.HasSitePermissionsBrowseDirectories &&
                        SourceRoleDefinition.HasSitePermissionsBrowseUserInfo == TargetRoleDefinition.HasSitePermissionsBrowseUserInfo &&
                        SourceRoleDefinition.HasSitePermissionsCreateGroups == TargetRoleDefinition.HasSitePermissionsCreateGroups &&
                        SourceRoleDefinition.HasSitePermissionsCreateSubSites == TargetRoleDefinition.HasSitePermissionsCreateSubSites &&
                        SourceRoleDefinition.HasSitePermissionsEditPersonalUserInfo == TargetRoleDefinition.HasSitePermissionsEditPersonalUserInfo &&
                        SourceRoleDefinition.HasSitePermissionsEnumeratePermissions == TargetRoleDefinition.HasSitePermissionsEnumeratePermissions &&
                        SourceRoleDefinition.HasSitePermissionsManageAlerts == TargetRoleDefinition.HasSitePermissionsManageAlerts &&
                        SourceRoleDefinition.HasSitePermissionsManagePermissions == TargetRoleDefinition.HasSitePermissionsManagePermissions &&
                        SourceRoleDefinition.HasSitePermissionsManageWebSite == TargetRoleDefinition.HasSitePermissionsManageWebSite &&
                        SourceRoleDefinition.HasSitePermissionsOpen == TargetRoleDefinition.HasSitePermissionsOpen &&
                        SourceRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures == TargetRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures &&
                        SourceRoleDefinition.HasSitePermissionsUseRemoteInterfaces == TargetRoleDefinition.HasSitePermissionsUseRemoteInterfaces &&
                        SourceRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation == TargetRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation &&
                        SourceRoleDefinition.HasSitePermissionsViewPages == TargetRoleDefinition.HasSitePermissionsViewPages &&
                        SourceRoleDefinition.HasSitePermissionsViewUsageData == TargetRoleDefinition.HasSitePermissionsViewUsageData)
                        return "/_layouts/spem/assets/images/comparematchok.png";

                    return "/_layouts/spem/assets/images/comparematchpermissions.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }

        /// <summary>
        /// OK when both the BasePermissions text and the BasePermissionsMask match, which is the
        /// same condition under which IsPermissionsDifferent is false.
        /// </summary>
        public string ImageUrlBasePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    // The IsValid members repeat the presence check, so inside this branch they
                    // reduce to the two value comparisons.
                    if (IsValidBasePermissions && IsValidBasePermissionsMask)
                        return "/_layouts/spem/assets/images/comparematchok.png";

                    return "/_layouts/spem/assets/images/comparematchpermissions.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Unlike the permission images, a mismatch here shows comparematchproperties, because
        /// Description counts toward IsPropertiesDifferent.
        /// </summary>
        public string ImageUrlDescription
        {
            get
            {
                // The comparison ignores case, so descriptions differing only in letter case still
                // show comparematchok.
                if (HasSource && HasTarget)
                {
                    if (IsValidDescription)
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Property image for Hidden. It uses comparematchproperties on a mismatch, like the other
        /// property images.
        /// </summary>
        public string ImageUrlHidden
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (IsValidHidden)
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Property image for Name. The name match is case-insensitive through IsValidName.
        /// </summary>
        public string ImageUrlName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (IsValidName)
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Property image for Order. It is OK only when both Order values are equal.
        /// </summary>
        public string ImageUrlOrder
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (IsValidOrder)
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }
        /// <summary>
        /// Property image for RoleDefinitionType. RoleDefinitionTypeName has no image here, though
        /// it counts toward IsPropertiesDifferent and IsDifferent.
        /// </summary>
        public string ImageUrlRoleDefinitionType
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (IsValidRoleDefinitionType)
                        return "/_layouts/spem/assets/images/comparematchok.png";
                    else
                        return "/_layouts/spem/assets/images/comparematchproperties.png";
                }
                else
                    return "/_layouts/spem/assets/images/comparematchnone.png";
            }
        }

        /// <summary>
        /// True unless all eight IsValid checks pass, which gives the same result as
        /// IsPermissionsDifferent || IsPropertiesDifferent. Since each IsValid is false when a side
        /// is missing, a source-only or target-only pair is always reported as different.
        /// </summary>
        public bool IsDifferent
        {
            get
            {
                // If any are NOT valid, it's different
                if (IsValidBasePermissions && IsValidBasePermissionsMask && IsValidDescription &&
                    IsValidHidden && IsValidName && IsValidOrder && IsValidRoleDefinitionType &&
                    IsValidRoleDefinitionTypeName)
                    return false;

                return true;

            }
        }
        /// <summary>
        /// Covers the six non-permission checks: Description, Hidden, Name, Order,
        /// RoleDefinitionType and RoleDefinitionTypeName. Like IsDifferent, it is true for any pair
        /// with a missing side.
        /// </summary>
        public bool IsPropertiesDifferent
        {
            get
            {
                // If any are NOT valid, it's different
                if (IsValidDescription && IsValidHidden && IsValidName && 
                    IsValidOrder && IsValidRoleDefinitionType &&
                    IsValidRoleDefinitionTypeName)
                    return false;

                return true;

            }
        }
        /// <summary>
        /// Only the two base-permission values are consulted. The per-right flags used by the Color
        /// and group image members are not part of this result.
        /// </summary>
        public bool IsPermissionsDifferent
        {
            get
            {
                // If any are NOT valid, it's different
                if (IsValidBasePermissions && IsValidBasePermissionsMask)
                    return false;

                return true;

            }
        }
        /// <summary>
        /// Compares the BasePermissions strings with current-culture, case-insensitive rules.
        /// Equals is called on the source value, so the source BasePermissions must be non-null
        /// when both sides exist. A null target value just yields false.
        /// </summary>
        public bool IsValidBasePermissions
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.BasePermissions.Equals(TargetRoleDefinition.BasePermissions, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Plain equality on the mask values; no case rules apply, unlike the string comparison in
        /// IsValidBasePermissions.
        /// </summary>
        public bool IsValidBasePermissionsMask
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.BasePermissionsMask == TargetRoleDefinition.BasePermissionsMask)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Case-insensitive, current-culture comparison, so "Can view" and "can View" match. The
        /// source Description must be non-null when both sides exist, because Equals is called on
        /// it.
        /// </summary>
        public bool IsValidDescription
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.Description.Equals(TargetRoleDefinition.Description, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Equality of the Hidden values. Both sides hidden, or both visible, count as valid.
        /// </summary>
        public bool IsValidHidden
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.Hidden == TargetRoleDefinition.Hidden)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Same string rules as IsValidDescription. The source Name must be non-null, and
        /// "Contribute" matches "contribute".
        /// </summary>
        public bool IsValidName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.Name.Equals(TargetRoleDefinition.Name, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Exact equality: an Order of 100 on both sides is valid, while 100 against 101 is not.
        /// </summary>
        public bool IsValidOrder
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.Order == TargetRoleDefinition.Order)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Equality of the RoleDefinitionType values. Comparing types only, without names, is
        /// handled by this member alone.
        /// </summary>
        public bool IsValidRoleDefinitionType
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.RoleDefinitionType == TargetRoleDefinition.RoleDefinitionType)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }
        /// <summary>
        /// Same case-insensitive string comparison as IsValidName. It counts toward
        /// IsPropertiesDifferent and IsDifferent but has no image of its own.
        /// </summary>
        public bool IsValidRoleDefinitionTypeName
        {
            get
            {
                if (HasSource && HasTarget)
                {
                    if (SourceRoleDefinition.RoleDefinitionTypeName.Equals(TargetRoleDefinition.RoleDefinitionTypeName, StringComparison.CurrentCultureIgnoreCase))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Assigning a definition sets HasSource to true, and assigning null clears it. Assigning
        /// through this property rather than the field keeps the flag consistent.
        /// </summary>
        public RoleDefinitionData SourceRoleDefinition
        {
            get { return propSourceRoleDefinition; }
            set 
            {
                // The field is stored before the flag is derived from it, so the flag always
                // reflects the value just assigned.
                propSourceRoleDefinition = value;
                if (propSourceRoleDefinition != null)
                    HasSource = true;
                else
                    HasSource = false;
            }
        }
        /// <summary>
        /// Target counterpart of SourceRoleDefinition: assigning sets HasTarget to whether the
        /// value is non-null.
        /// </summary>
        public RoleDefinitionData TargetRoleDefinition
        {
            get { return propTargetRoleDefinition; }
            set 
            {
                propTargetRoleDefinition = value;
                if (propTargetRoleDefinition != null)
                    HasTarget = true;
                else
                    HasTarget = false;
            }
        }

        /// <summary>
        /// Leaves both sides unassigned and both flags false, so every getter takes its unmatched
        /// branch until a side is set. ToString returns the no-source-or-target text in this state.
        /// </summary>
        public RoleDefinitionCompareData()
        {
            UniqueGuid = Guid.NewGuid();
        }
        /// <summary>
        /// Either argument may be null. For example, (source, null) gives a source-only pair with
        /// HasSource true and HasTarget false.
        /// </summary>
        protected internal RoleDefinitionCompareData(RoleDefinitionData source, RoleDefinitionData target)
        {
            UniqueGuid = Guid.NewGuid();

            // Assigns through the properties rather than the fields, so HasSource and HasTarget
            // are derived from the arguments.
            SourceRoleDefinition = source;
            TargetRoleDefinition = target;
        }

        /// <summary>
        /// Four cases follow the two flags. A pair with source "Read" and target "Reader" gives
        /// "Source: Read -&gt; Target: Reader", and a source-only pair gives "Source Only: Read".
        /// </summary>
        public override string ToString()
        {
            // The two-sided case is tested first, so the later HasSource and HasTarget branches
            // only see pairs where exactly one side is present.
            if (HasSource && HasTarget)
                return "Source: " + SourceRoleDefinition.Name + " -> Target: " + TargetRoleDefinition.Name;
            else if (HasSource)
                return "Source Only: " + SourceRoleDefinition.Name;
            else if (HasTarget)
                return "Target Only: " + TargetRoleDefinition.Name;
            else
                return "No Source Or Target Specified.";
        }
    }
}
