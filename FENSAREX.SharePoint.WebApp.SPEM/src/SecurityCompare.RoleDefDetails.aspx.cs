/*
 * Fills the role-definition detail panel of the security comparison page during a DevExpress
 * callback, for one role definition the client picks by Guid. The callback handler looks up the
 * comparison entry in the session's PermCompare data. It then writes comparison images, per-right
 * label colors and the source and target values into controls, each addressed by a string ID
 * through panel extension helpers. When one side of the comparison is absent, ClearRoleDefSide
 * blanks that side's labels and check boxes using the same ID pattern, so the two methods must
 * agree on every control name. Nothing is written when the lookup returns null, and any exception
 * ends the callback silently.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxEditors;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Data;
using DevExpress.Web.ASPxGridView;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SecurityCompare : FeatureBasePage
    {

        /// <summary>
        /// Runs on the server when the client triggers a callback on DxCallbackPanelRoleDefDetails,
        /// with e.Parameter carrying the role definition's Guid as text. The steps run in a fixed
        /// order: comparison images, tab images, right label colors, the source side, then the
        /// target side. The two sides are written independently, so an entry with only a target
        /// shows empty source controls next to filled target ones.
        /// </summary>
        protected void DxCallbackPanelRoleDefDetails_Callback(object source, CallbackEventArgsBase e)
        {
            // The empty catch swallows every exception from the body, such as a bad parameter, a
            // missing session object or a failing helper call, so no error reaches the client.
            // Controls set before the throw keep their new values, while later ones keep whatever
            // the previous callback left in them.
            try
            {
                // The Guid string constructor throws FormatException on text that is not a Guid
                // and ArgumentNullException on null, and both land in the empty catch; an empty
                // parameter, for example, stops here before any control is touched.
                Guid roleDefinitionId = new Guid(e.Parameter);

                // The lookup reads from per-session comparison data, so a comparison must already
                // have been run in this session. The returned entry joins the source and target
                // definitions and also carries the indicator image URLs and colors used below.
                RoleDefinitionCompareData roleDefinition = SessionDataObject.PermCompare.GetRoleDefinition(roleDefinitionId);

                // A null entry, such as an ID that is not in the current comparison, leaves every
                // control unchanged, so the panel keeps showing the previously selected
                // definition.
                if (roleDefinition != null)
                {
                    // These four images come from the combined entry rather than from either side,
                    // so they are set even when one side is missing. The first argument is the
                    // control ID inside the panel and must match the markup exactly.
                    DxCallbackPanelRoleDefDetails.SetImageValue("DxImageRoleDefName", roleDefinition.ImageUrlName);
                    DxCallbackPanelRoleDefDetails.SetImageValue("DxImageRoleDefHidden", roleDefinition.ImageUrlHidden);
                    DxCallbackPanelRoleDefDetails.SetImageValue("DxImageRoleDefType", roleDefinition.ImageUrlRoleDefinitionType);
                    DxCallbackPanelRoleDefDetails.SetImageValue("DxImageRoleDefDescription", roleDefinition.ImageUrlDescription);

                    // The three tab images sum up each permission group. The tab pages sit inside
                    // DxPageControlRoleDef, so the helper gets both the page control ID and the
                    // tab page ID.
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageTabImageValue("DxPageControlRoleDef", "DxTabPageRoleDefListPermissions", roleDefinition.ImageUrlListPermissions);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageTabImageValue("DxPageControlRoleDef", "DxTabPageRoleDefSitePermissions", roleDefinition.ImageUrlSitePermissions);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageTabImageValue("DxPageControlRoleDef", "DxTabPageRoleDefPersonalPermissions", roleDefinition.ImageUrlPersonalPermissions);

                    // Each of the twelve list rights gets a color on a shared label whose ID has
                    // no Source or Target part, and it is set once per entry whichever sides
                    // exist. Adding a right means adding a line here, a check box line in each
                    // side block, and an entry in the ClearRoleDefSide array.
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefAddItems", roleDefinition.ColorRightsListPermissionsAddItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefApproveItems", roleDefinition.ColorRightsListPermissionsApproveItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefCreateAlerts", roleDefinition.ColorRightsListPermissionsCreateAlerts);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefDeleteItems", roleDefinition.ColorRightsListPermissionsDeleteItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefDeleteVersions", roleDefinition.ColorRightsListPermissionsDeleteVersions);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefEditItems", roleDefinition.ColorRightsListPermissionsEditItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefManageLists", roleDefinition.ColorRightsListPermissionsManageLists);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefOpenItems", roleDefinition.ColorRightsListPermissionsOpenItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefOverrideCheckOut", roleDefinition.ColorRightsListPermissionsOverrideCheckOut);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefViewApplicationPages", roleDefinition.ColorRightsListPermissionsViewApplicationPages);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefViewItems", roleDefinition.ColorRightsListPermissionsViewItems);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefViewVersions", roleDefinition.ColorRightsListPermissionsViewVersions);

                    // The three personal rights follow the same pattern as the list rights. In
                    // ClearRoleDefSide they are also listed between the list rights and the site
                    // rights.
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefAddRemovePersonalWebParts", roleDefinition.ColorRightsPersonalPermissionsAddRemovePersonalWebParts);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefManagePersonalViews", roleDefinition.ColorRightsPersonalPermissionsManagePersonalViews);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefUpdatePersonalWebParts", roleDefinition.ColorRightsPersonalPermissionsUpdatePersonalWebParts);

                    // The eighteen site rights finish the color pass, giving 33 colored labels in
                    // all: 12 list, 3 personal and 18 site. These are the same 33 names that
                    // ClearRoleDefSide unticks.
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefAddEditPages", roleDefinition.ColorRightsSitePermissionsAddEditPages);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefApplyStyleSheets", roleDefinition.ColorRightsSitePermissionsApplyStyleSheets);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefApplyThemes", roleDefinition.ColorRightsSitePermissionsApplyThemes);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefBrowseDirectories", roleDefinition.ColorRightsSitePermissionsBrowseDirectories);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefBrowseUserInfo", roleDefinition.ColorRightsSitePermissionsBrowseUserInfo);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefCreateGroups", roleDefinition.ColorRightsSitePermissionsCreateGroups);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefCreateSubSites", roleDefinition.ColorRightsSitePermissionsCreateSubSites);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefEditPersonalUserInfo", roleDefinition.ColorRightsSitePermissionsEditPersonalUserInfo);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefEnumeratePermissions", roleDefinition.ColorRightsSitePermissionsEnumeratePermissions);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefManageAlerts", roleDefinition.ColorRightsSitePermissionsManageAlerts);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefManagePermissions", roleDefinition.ColorRightsSitePermissionsManagePermissions);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefManageWebSite", roleDefinition.ColorRightsSitePermissionsManageWebSite);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefOpen", roleDefinition.ColorRightsSitePermissionsOpen);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefUseClientIntegrationFeatures", roleDefinition.ColorRightsSitePermissionsUseClientIntegrationFeatures);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefUseRemoteInterfaces", roleDefinition.ColorRightsSitePermissionsUseRemoteInterfaces);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefUseSelfServiceSiteCreation", roleDefinition.ColorRightsSitePermissionsUseSelfServiceSiteCreation);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefViewPages", roleDefinition.ColorRightsSitePermissionsViewPages);
                    DxCallbackPanelRoleDefDetails.SetNestedTabPageLabelColorValue("DxPageControlRoleDef", "DxLabelRoleDefViewUsageData", roleDefinition.ColorRightsSitePermissionsViewUsageData);

                    // When there is no source definition, the source labels and check boxes are
                    // cleared, so a previously selected definition's source values are not shown
                    // beside this one's target.
                    if (roleDefinition.HasSource)
                    {
                        // The five source labels use IDs of the form DxTextRoleDefSource plus a
                        // field name. ClearRoleDefSide rebuilds that pattern from its field array
                        // (Name, Permissions, Hidden, Type, Description), so renaming a label here
                        // or in the markup without changing that array breaks the clearing path.
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefSourceName", roleDefinition.SourceRoleDefinition.Name);
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefSourcePermissions", roleDefinition.SourceRoleDefinition.BasePermissions);
                        // Hidden is a bool, so ToString writes "True" or "False" into the label
                        // text.
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefSourceHidden", roleDefinition.SourceRoleDefinition.Hidden.ToString());
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefSourceType", roleDefinition.SourceRoleDefinition.RoleDefinitionTypeName);
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefSourceDescription", roleDefinition.SourceRoleDefinition.Description);

                        // Each source check box shows whether the source definition holds that
                        // right. The ID is DxCheckRoleDefSource plus the right name, e.g.
                        // DxCheckRoleDefSourceAddItems, which is exactly what
                        // ClearRoleDefSide("Source") builds from "AddItems".
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceAddItems", roleDefinition.SourceRoleDefinition.HasListPermissionsAddItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceApproveItems", roleDefinition.SourceRoleDefinition.HasListPermissionsApproveItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceCreateAlerts", roleDefinition.SourceRoleDefinition.HasListPermissionsCreateAlerts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceDeleteItems", roleDefinition.SourceRoleDefinition.HasListPermissionsDeleteItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceDeleteVersions", roleDefinition.SourceRoleDefinition.HasListPermissionsDeleteVersions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceEditItems", roleDefinition.SourceRoleDefinition.HasListPermissionsEditItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceManageLists", roleDefinition.SourceRoleDefinition.HasListPermissionsManageLists);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceOpenItems", roleDefinition.SourceRoleDefinition.HasListPermissionsOpenItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceOverrideCheckOut", roleDefinition.SourceRoleDefinition.HasListPermissionsOverrideCheckOut);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceViewApplicationPages", roleDefinition.SourceRoleDefinition.HasListPermissionsViewApplicationPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceViewItems", roleDefinition.SourceRoleDefinition.HasListPermissionsViewItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceViewVersions", roleDefinition.SourceRoleDefinition.HasListPermissionsViewVersions);

                        // The personal-rights check boxes sit in the same nested page control as
                        // the list ones, so only the check box ID changes.
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceAddRemovePersonalWebParts", roleDefinition.SourceRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceManagePersonalViews", roleDefinition.SourceRoleDefinition.HasPersonalPermissionsManagePersonalViews);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceUpdatePersonalWebParts", roleDefinition.SourceRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts);

                        // The site-rights check boxes close the source side; with the twelve list
                        // and three personal ones they make up the 33 check boxes that the
                        // clearing path also covers.
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceAddEditPages", roleDefinition.SourceRoleDefinition.HasSitePermissionsAddEditPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceApplyStyleSheets", roleDefinition.SourceRoleDefinition.HasSitePermissionsApplyStyleSheets);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceApplyThemes", roleDefinition.SourceRoleDefinition.HasSitePermissionsApplyThemes);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceBrowseDirectories", roleDefinition.SourceRoleDefinition.HasSitePermissionsBrowseDirectories);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceBrowseUserInfo", roleDefinition.SourceRoleDefinition.HasSitePermissionsBrowseUserInfo);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceCreateGroups", roleDefinition.SourceRoleDefinition.HasSitePermissionsCreateGroups);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceCreateSubSites", roleDefinition.SourceRoleDefinition.HasSitePermissionsCreateSubSites);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceEditPersonalUserInfo", roleDefinition.SourceRoleDefinition.HasSitePermissionsEditPersonalUserInfo);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceEnumeratePermissions", roleDefinition.SourceRoleDefinition.HasSitePermissionsEnumeratePermissions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceManageAlerts", roleDefinition.SourceRoleDefinition.HasSitePermissionsManageAlerts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceManagePermissions", roleDefinition.SourceRoleDefinition.HasSitePermissionsManagePermissions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceManageWebSite", roleDefinition.SourceRoleDefinition.HasSitePermissionsManageWebSite);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceOpen", roleDefinition.SourceRoleDefinition.HasSitePermissionsOpen);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceUseClientIntegrationFeatures", roleDefinition.SourceRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceUseRemoteInterfaces", roleDefinition.SourceRoleDefinition.HasSitePermissionsUseRemoteInterfaces);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceUseSelfServiceSiteCreation", roleDefinition.SourceRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceViewPages", roleDefinition.SourceRoleDefinition.HasSitePermissionsViewPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefSourceViewUsageData", roleDefinition.SourceRoleDefinition.HasSitePermissionsViewUsageData);
                    }
                    else
                    {
                        // Blanks all five source labels and unticks all 33 source check boxes. The
                        // colors and images set above stay as computed for this entry.
                        ClearRoleDefSide("Source");
                    }

                    // Like the source branch, a missing target clears the target labels and check
                    // boxes. Only HasTarget decides this, so TargetRoleDefinition is
                    // dereferenced only inside this block.
                    if (roleDefinition.HasTarget)
                    {
                        // The target block mirrors the source block field for field and right for
                        // right, with Target in place of Source in every ID. Any change to one
                        // side's control list has to be made on the other side and in
                        // ClearRoleDefSide too.
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefTargetName", roleDefinition.TargetRoleDefinition.Name);
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefTargetPermissions", roleDefinition.TargetRoleDefinition.BasePermissions);
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefTargetHidden", roleDefinition.TargetRoleDefinition.Hidden.ToString());
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefTargetType", roleDefinition.TargetRoleDefinition.RoleDefinitionTypeName);
                        DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefTargetDescription", roleDefinition.TargetRoleDefinition.Description);

                        // The target check boxes carry the target definition's rights, which sit
                        // beside the source check boxes and the colored label of each right.
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetAddItems", roleDefinition.TargetRoleDefinition.HasListPermissionsAddItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetApproveItems", roleDefinition.TargetRoleDefinition.HasListPermissionsApproveItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetCreateAlerts", roleDefinition.TargetRoleDefinition.HasListPermissionsCreateAlerts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetDeleteItems", roleDefinition.TargetRoleDefinition.HasListPermissionsDeleteItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetDeleteVersions", roleDefinition.TargetRoleDefinition.HasListPermissionsDeleteVersions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetEditItems", roleDefinition.TargetRoleDefinition.HasListPermissionsEditItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetManageLists", roleDefinition.TargetRoleDefinition.HasListPermissionsManageLists);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetOpenItems", roleDefinition.TargetRoleDefinition.HasListPermissionsOpenItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetOverrideCheckOut", roleDefinition.TargetRoleDefinition.HasListPermissionsOverrideCheckOut);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetViewApplicationPages", roleDefinition.TargetRoleDefinition.HasListPermissionsViewApplicationPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetViewItems", roleDefinition.TargetRoleDefinition.HasListPermissionsViewItems);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetViewVersions", roleDefinition.TargetRoleDefinition.HasListPermissionsViewVersions);

                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetAddRemovePersonalWebParts", roleDefinition.TargetRoleDefinition.HasPersonalPermissionsAddRemovePersonalWebParts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetManagePersonalViews", roleDefinition.TargetRoleDefinition.HasPersonalPermissionsManagePersonalViews);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetUpdatePersonalWebParts", roleDefinition.TargetRoleDefinition.HasPersonalPermissionsUpdatePersonalWebParts);

                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetAddEditPages", roleDefinition.TargetRoleDefinition.HasSitePermissionsAddEditPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetApplyStyleSheets", roleDefinition.TargetRoleDefinition.HasSitePermissionsApplyStyleSheets);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetApplyThemes", roleDefinition.TargetRoleDefinition.HasSitePermissionsApplyThemes);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetBrowseDirectories", roleDefinition.TargetRoleDefinition.HasSitePermissionsBrowseDirectories);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetBrowseUserInfo", roleDefinition.TargetRoleDefinition.HasSitePermissionsBrowseUserInfo);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetCreateGroups", roleDefinition.TargetRoleDefinition.HasSitePermissionsCreateGroups);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetCreateSubSites", roleDefinition.TargetRoleDefinition.HasSitePermissionsCreateSubSites);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetEditPersonalUserInfo", roleDefinition.TargetRoleDefinition.HasSitePermissionsEditPersonalUserInfo);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetEnumeratePermissions", roleDefinition.TargetRoleDefinition.HasSitePermissionsEnumeratePermissions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetManageAlerts", roleDefinition.TargetRoleDefinition.HasSitePermissionsManageAlerts);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetManagePermissions", roleDefinition.TargetRoleDefinition.HasSitePermissionsManagePermissions);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetManageWebSite", roleDefinition.TargetRoleDefinition.HasSitePermissionsManageWebSite);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetOpen", roleDefinition.TargetRoleDefinition.HasSitePermissionsOpen);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetUseClientIntegrationFeatures", roleDefinition.TargetRoleDefinition.HasSitePermissionsUseClientIntegrationFeatures);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetUseRemoteInterfaces", roleDefinition.TargetRoleDefinition.HasSitePermissionsUseRemoteInterfaces);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetUseSelfServiceSiteCreation", roleDefinition.TargetRoleDefinition.HasSitePermissionsUseSelfServiceSiteCreation);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetViewPages", roleDefinition.TargetRoleDefinition.HasSitePermissionsViewPages);
                        DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefTargetViewUsageData", roleDefinition.TargetRoleDefinition.HasSitePermissionsViewUsageData);
                    }
                    else
                    {
                        // Trace for an entry whose target is absent: HasTarget is false, so
                        // ClearRoleDefSide("Target") sets the labels DxTextRoleDefTargetName
                        // through DxTextRoleDefTargetDescription to empty and every
                        // DxCheckRoleDefTarget check box to false. The source side keeps the
                        // values written above.
                        ClearRoleDefSide("Target");
                    }
                }
            }
            catch
            { }

        }

        /// <summary>
        /// Empties the labels and unticks the check boxes of one side ("Source" or "Target").
        /// </summary>
        private void ClearRoleDefSide(string side)
        {
            // The side string is spliced between a fixed prefix and each field name, so it must be
            // exactly "Source" or "Target" with that casing; any other value builds IDs that match
            // none of the controls the callback handler writes. For side "Source" and field
            // "Hidden" the label ID is DxTextRoleDefSourceHidden, the same label the fill path
            // writes True or False into.
            foreach (string field in new string[] { "Name", "Permissions", "Hidden", "Type", "Description" })
                DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDef" + side + field, string.Empty);

            // The 33 right names must stay identical to the suffixes used in the fill blocks,
            // grouped as 12 list, 3 personal and 18 site rights. Each check box is set to false
            // rather than left alone, so a definition shown earlier cannot leave ticks behind on a
            // side that is now missing.
            foreach (string right in new string[] {
                "AddItems", "ApproveItems", "CreateAlerts", "DeleteItems", "DeleteVersions", "EditItems",
                "ManageLists", "OpenItems", "OverrideCheckOut", "ViewApplicationPages", "ViewItems", "ViewVersions",
                "AddRemovePersonalWebParts", "ManagePersonalViews", "UpdatePersonalWebParts",
                "AddEditPages", "ApplyStyleSheets", "ApplyThemes", "BrowseDirectories", "BrowseUserInfo",
                "CreateGroups", "CreateSubSites", "EditPersonalUserInfo", "EnumeratePermissions", "ManageAlerts",
                "ManagePermissions", "ManageWebSite", "Open", "UseClientIntegrationFeatures", "UseRemoteInterfaces",
                "UseSelfServiceSiteCreation", "ViewPages", "ViewUsageData" })
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDef" + side + right, false);
        }


    }



}
