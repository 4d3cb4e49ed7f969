/*
 * Fills a details panel, on the server side of a callback, with how one policy role compares
 * between a source side and a target side. The callback parameter is read as a Guid and used to
 * fetch a comparison record from the session's PermCompare object; when no record comes back,
 * nothing is written. Otherwise the record's own image URLs and colors mark every field and
 * permission. Then the source role and the target role, each only if the record says it exists,
 * fill their own labels and grant/deny checkboxes. Any exception raised along the way ends in an
 * empty catch, so the handler itself never passes an error on.
 */
#region System defined Namespaces
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
#endregion

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    #region UserDefinedClasses

    public partial class SecurityCompare : FeatureBasePage
    {
        #region PageEventHandlers and Callbacks

        /// <summary>
        /// Runs when the client side of the DevExpress callback panel raises a callback, with the
        /// role id as the parameter. The work happens in three stages on the same panel. First, the
        /// record's markers are applied to images, tab images and label colors. Second, the source
        /// role's values are written. Third, the target role's values are written. Controls
        /// belonging to a side the record does not have are not written by this handler at all.
        /// That side keeps whatever the panel already held.
        /// </summary>
        protected void DxCallbackPanelPolicyRoleDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
        {
            // The whole body sits in one try so that any failure ends the callback quietly.
            // Examples are a parameter that is not a Guid, a lookup that throws, or a role object
            // that is null while its flag says it exists. Assignments made before the exception
            // stay in effect, so the panel can end up partly filled.
            try
            {
                // Guid's string constructor accepts the usual formats, such as 32 hex digits
                // grouped 8-4-4-4-12, with or without braces. A null parameter throws
                // ArgumentNullException and a malformed one throws FormatException. Either one
                // jumps straight to the catch, so no control is written.
                Guid policyRoleId = new Guid(e.Parameter);
                // The record is looked up by id on the PermCompare object kept in the session
                // data. The handler therefore depends on that comparison having been loaded
                // earlier in the same session. The returned record carries both sides of the role
                // together with the per-field markers used below.
                FENSAREX.SharePoint.Core.SPEM.Data.PolicyRoleCompareData policyRoleData = SessionDataObject.PermCompare.GetPolicyRole(policyRoleId);

                // A null record means the id was not found. No control is touched in that case,
                // and the panel shows its previous content.
                if (policyRoleData != null)
                {
                    // The next six calls each set one image next to a header field (name, type,
                    // description, site admin flag, site auditor flag and rights). The URLs come
                    // straight from the record, so the choice of which marker to show is made
                    // there, not here.
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleName", policyRoleData.ImageUrlName);
                    // Sets the marker beside the role type field. The text of the type for each
                    // side is written further down, in the source and target blocks.
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleType", policyRoleData.ImageUrlPolicyRoleType);
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleDescription", policyRoleData.ImageUrlDescription);
                    // Site admin and site auditor each get their own marker. Their values are
                    // written per side as text labels, not as checkboxes.
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleIsSiteAdmin", policyRoleData.ImageUrlIsSiteAdmin);
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleIsSiteAuditor", policyRoleData.ImageUrlIsSiteAuditor);
                    // The rights marker summarizes the permissions as a whole. The three tab
                    // images that follow break this down into the list, site and personal
                    // permission groups.
                    DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRoleRights", policyRoleData.ImageUrlRights);
                    // These three calls set the image shown on a tab header inside the nested page
                    // control DxPageControlPolicyRole, one tab for each permission group. The
                    // control id and tab ids are plain strings, so the compiler does not check
                    // them, and a spelling change in either place breaks the match without a build
                    // error.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageTabImageValue("DxPageControlPolicyRole", "DxTabPagePolicyRoleListPermissions", policyRoleData.ImageUrlListPermissions);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageTabImageValue("DxPageControlPolicyRole", "DxTabPagePolicyRoleSitePermissions", policyRoleData.ImageUrlSitePermissions);
                    // The personal permissions tab id is passed exactly as it is written here. Its
                    // prefix differs from the other two tab ids, so keep it unchanged unless the
                    // control's id is changed to match.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageTabImageValue("DxPageControlPolicyRole", "DxTabPageRoleDefPersonalPermissions", policyRoleData.ImageUrlPersonalPermissions);
                    // From here, 33 labels inside the nested page control get their color from the
                    // record. They cover 12 list permissions, then 3 personal permissions, then 18
                    // site permissions. The same 33 permissions, in the same order, appear four
                    // more times below: source grant, source deny, target grant and target deny.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleAddItems", policyRoleData.ColorRightsListPermissionsAddItems);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleApproveItems", policyRoleData.ColorRightsListPermissionsApproveItems);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleCreateAlerts", policyRoleData.ColorRightsListPermissionsCreateAlerts);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleDeleteItems", policyRoleData.ColorRightsListPermissionsDeleteItems);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleDeleteVersions", policyRoleData.ColorRightsListPermissionsDeleteVersions);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleEditItems", policyRoleData.ColorRightsListPermissionsEditItems);
                    // Each label's color property is named for its permission group and
                    // permission. Adding a permission means adding a line here with the matching
                    // record property, as well as the four checkbox lines in the blocks below.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleManageLists", policyRoleData.ColorRightsListPermissionsManageLists);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleOpenItems", policyRoleData.ColorRightsListPermissionsOpenItems);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleOverrideCheckOut", policyRoleData.ColorRightsListPermissionsOverrideCheckOut);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleViewApplicationPages", policyRoleData.ColorRightsListPermissionsViewApplicationPages);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleViewItems", policyRoleData.ColorRightsListPermissionsViewItems);
                    // This is the last of the 12 list permission labels, which began with
                    // AddItems. The personal group follows.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleViewVersions", policyRoleData.ColorRightsListPermissionsViewVersions);
                    // These are the three personal permission labels, whose color properties carry
                    // the PersonalPermissions prefix rather than ListPermissions.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleAddRemovePersonalWebParts", policyRoleData.ColorRightsPersonalPermissionsAddRemovePersonalWebParts);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleManagePersonalViews", policyRoleData.ColorRightsPersonalPermissionsManagePersonalViews);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleUpdatePersonalWebParts", policyRoleData.ColorRightsPersonalPermissionsUpdatePersonalWebParts);
                    // These are the 18 site permission labels, running from AddEditPages to
                    // ViewUsageData. They follow the same order as the site checkboxes in both
                    // side blocks.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleAddEditPages", policyRoleData.ColorRightsSitePermissionsAddEditPages);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleApplyStyleSheets", policyRoleData.ColorRightsSitePermissionsApplyStyleSheets);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleApplyThemes", policyRoleData.ColorRightsSitePermissionsApplyThemes);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleBrowseDirectories", policyRoleData.ColorRightsSitePermissionsBrowseDirectories);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleBrowseUserInfo", policyRoleData.ColorRightsSitePermissionsBrowseUserInfo);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleCreateGroups", policyRoleData.ColorRightsSitePermissionsCreateGroups);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleCreateSubSites", policyRoleData.ColorRightsSitePermissionsCreateSubSites);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleEditPersonalUserInfo", policyRoleData.ColorRightsSitePermissionsEditPersonalUserInfo);
                    // Each color is passed through exactly as the record supplies it. This handler
                    // does no comparison of its own between the two sides.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleEnumeratePermissions", policyRoleData.ColorRightsSitePermissionsEnumeratePermissions);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleManageAlerts", policyRoleData.ColorRightsSitePermissionsManageAlerts);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleManagePermissions", policyRoleData.ColorRightsSitePermissionsManagePermissions);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleManageWebSite", policyRoleData.ColorRightsSitePermissionsManageWebSite);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleOpen", policyRoleData.ColorRightsSitePermissionsOpen);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleUseClientIntegrationFeatures", policyRoleData.ColorRightsSitePermissionsUseClientIntegrationFeatures);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleUseRemoteInterfaces", policyRoleData.ColorRightsSitePermissionsUseRemoteInterfaces);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleUseSelfServiceSiteCreation", policyRoleData.ColorRightsSitePermissionsUseSelfServiceSiteCreation);
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleViewPages", policyRoleData.ColorRightsSitePermissionsViewPages);
                    // This is the final color assignment. After it, only the side-specific text
                    // and checkbox values remain to be written.
                    DxCallbackPanelPolicyRoleDetails.SetNestedTabPageLabelColorValue("DxPageControlPolicyRole", "DxLabelPolicyRoleViewUsageData", policyRoleData.ColorRightsSitePermissionsViewUsageData);

                    // The explicit comparison with true also compiles when the flag is a nullable
                    // Boolean, and in that case a null value skips the block just as false would.
                    // Inside the block, SourcePolicyRole is read without a null check, so a
                    // missing object with the flag set ends in the catch.
                    if (policyRoleData.HasSource == true)
                    {
                        // The source side's five header values go into plain labels on the panel
                        // itself, not inside the nested page control. Name, type name and
                        // description are passed as strings unchanged.
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleSourceName", policyRoleData.SourcePolicyRole.Name);
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleSourceType", policyRoleData.SourcePolicyRole.PolicyRoleTypeName);
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleSourceDescription", policyRoleData.SourcePolicyRole.Description);
                        // The admin and auditor flags are turned into text with ToString. For a
                        // Boolean this gives "True" or "False", and that is the literal text
                        // shown.
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleSourceIsSiteAdmin", policyRoleData.SourcePolicyRole.IsSiteAdmin.ToString());
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleSourceIsSiteAuditor", policyRoleData.SourcePolicyRole.IsSiteAuditor.ToString());

                        // There are 66 source checkboxes. The first 33 show what the source role
                        // grants, and the next 33 show what it denies. Each half follows the order
                        // of list, then personal, then site permissions used by the color labels
                        // above.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantAddItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantAddItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantApproveItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantApproveItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantCreateAlerts", policyRoleData.SourcePolicyRole.HasListPermissionsGrantCreateAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantDeleteItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantDeleteItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantDeleteVersions", policyRoleData.SourcePolicyRole.HasListPermissionsGrantDeleteVersions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantEditItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantEditItems);
                        // Grant and deny are separate properties on the role. The two checkboxes
                        // for one permission are therefore set independently, and this code does
                        // not keep them exclusive of each other.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantManageLists", policyRoleData.SourcePolicyRole.HasListPermissionsGrantManageLists);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantOpenItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantOpenItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantOverrideCheckOut", policyRoleData.SourcePolicyRole.HasListPermissionsGrantOverrideCheckOut);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantViewApplicationPages", policyRoleData.SourcePolicyRole.HasListPermissionsGrantViewApplicationPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantViewItems", policyRoleData.SourcePolicyRole.HasListPermissionsGrantViewItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantViewVersions", policyRoleData.SourcePolicyRole.HasListPermissionsGrantViewVersions);
                        // These are the three personal permission grant boxes, which read
                        // HasPersonalPermissionsGrant properties.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantAddRemovePersonalWebParts", policyRoleData.SourcePolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantManagePersonalViews", policyRoleData.SourcePolicyRole.HasPersonalPermissionsGrantManagePersonalViews);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantUpdatePersonalWebParts", policyRoleData.SourcePolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts);
                        // These are the 18 site permission grant boxes, which read
                        // HasSitePermissionsGrant properties in the same order as the site color
                        // labels.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantAddEditPages", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantAddEditPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantApplyStyleSheets", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantApplyStyleSheets);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantApplyThemes", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantApplyThemes);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantBrowseDirectories", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantBrowseDirectories);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantBrowseUserInfo", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantBrowseUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantCreateGroups", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantCreateGroups);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantCreateSubSites", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantCreateSubSites);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantEditPersonalUserInfo", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantEditPersonalUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantEnumeratePermissions", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantEnumeratePermissions);
                        // Each checkbox id embeds Source, then Grant or Deny, then the permission
                        // name. This pattern is what ties a line to its control, so copy it
                        // exactly when adding one.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantManageAlerts", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantManageAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantManagePermissions", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantManagePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantManageWebSite", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantManageWebSite);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantOpen", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantOpen);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantUseClientIntegrationFeatures", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantUseRemoteInterfaces", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantUseRemoteInterfaces);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantUseSelfServiceSiteCreation", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantViewPages", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantViewPages);
                        // This is the last grant box for the source side. ViewUsageData closes
                        // every 33-item run in this method.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceGrantViewUsageData", policyRoleData.SourcePolicyRole.HasSitePermissionsGrantViewUsageData);
                        // The deny half starts again at AddItems and repeats the same 33
                        // permissions, reading HasListPermissionsDeny, HasPersonalPermissionsDeny
                        // and HasSitePermissionsDeny properties.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyAddItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyAddItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyApproveItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyApproveItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyCreateAlerts", policyRoleData.SourcePolicyRole.HasListPermissionsDenyCreateAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyDeleteItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyDeleteItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyDeleteVersions", policyRoleData.SourcePolicyRole.HasListPermissionsDenyDeleteVersions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyEditItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyEditItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyManageLists", policyRoleData.SourcePolicyRole.HasListPermissionsDenyManageLists);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyOpenItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyOpenItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyOverrideCheckOut", policyRoleData.SourcePolicyRole.HasListPermissionsDenyOverrideCheckOut);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyViewApplicationPages", policyRoleData.SourcePolicyRole.HasListPermissionsDenyViewApplicationPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyViewItems", policyRoleData.SourcePolicyRole.HasListPermissionsDenyViewItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyViewVersions", policyRoleData.SourcePolicyRole.HasListPermissionsDenyViewVersions);
                        // These are the three personal permission deny boxes for the source side.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyAddRemovePersonalWebParts", policyRoleData.SourcePolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyManagePersonalViews", policyRoleData.SourcePolicyRole.HasPersonalPermissionsDenyManagePersonalViews);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyUpdatePersonalWebParts", policyRoleData.SourcePolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts);
                        // These are the 18 site permission deny boxes for the source side, running
                        // in the same order as the grant boxes.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyAddEditPages", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyAddEditPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyApplyStyleSheets", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyApplyStyleSheets);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyApplyThemes", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyApplyThemes);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyBrowseDirectories", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyBrowseDirectories);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyBrowseUserInfo", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyBrowseUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyCreateGroups", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyCreateGroups);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyCreateSubSites", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyCreateSubSites);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyEditPersonalUserInfo", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyEditPersonalUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyEnumeratePermissions", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyEnumeratePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyManageAlerts", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyManageAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyManagePermissions", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyManagePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyManageWebSite", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyManageWebSite);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyOpen", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyOpen);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyUseClientIntegrationFeatures", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyUseRemoteInterfaces", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyUseRemoteInterfaces);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyUseSelfServiceSiteCreation", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyViewPages", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyViewPages);
                        // The source block ends here. Nothing below reads SourcePolicyRole, so a
                        // record that has only a target still reaches the next block.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleSourceDenyViewUsageData", policyRoleData.SourcePolicyRole.HasSitePermissionsDenyViewUsageData);
                    }

                    // The target side is handled independently of the source side, with the same
                    // structure. A record may have a source, a target, both, or neither. Neither
                    // leaves only the markers from the first stage written. As with the source,
                    // TargetPolicyRole is read without its own null check.
                    if (policyRoleData.HasTarget == true)
                    {
                        // This mirrors the source header labels, using control ids with Target in
                        // place of Source.
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleTargetName", policyRoleData.TargetPolicyRole.Name);
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleTargetType", policyRoleData.TargetPolicyRole.PolicyRoleTypeName);
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleTargetDescription", policyRoleData.TargetPolicyRole.Description);
                        // As on the source side, these flags appear as the text produced by
                        // ToString.
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleTargetIsSiteAdmin", policyRoleData.TargetPolicyRole.IsSiteAdmin.ToString());
                        DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleTargetIsSiteAuditor", policyRoleData.TargetPolicyRole.IsSiteAuditor.ToString());

                        // There are 66 target checkboxes, 33 grant then 33 deny, in the same
                        // permission order as the source block. Keeping the two blocks in step
                        // matters because the page places each source box next to its target
                        // counterpart under the same permission.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantAddItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantAddItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantApproveItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantApproveItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantCreateAlerts", policyRoleData.TargetPolicyRole.HasListPermissionsGrantCreateAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantDeleteItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantDeleteItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantDeleteVersions", policyRoleData.TargetPolicyRole.HasListPermissionsGrantDeleteVersions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantEditItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantEditItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantManageLists", policyRoleData.TargetPolicyRole.HasListPermissionsGrantManageLists);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantOpenItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantOpenItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantOverrideCheckOut", policyRoleData.TargetPolicyRole.HasListPermissionsGrantOverrideCheckOut);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantViewApplicationPages", policyRoleData.TargetPolicyRole.HasListPermissionsGrantViewApplicationPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantViewItems", policyRoleData.TargetPolicyRole.HasListPermissionsGrantViewItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantViewVersions", policyRoleData.TargetPolicyRole.HasListPermissionsGrantViewVersions);
                        // These are the three personal permission grant boxes for the target side.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantAddRemovePersonalWebParts", policyRoleData.TargetPolicyRole.HasPersonalPermissionsGrantAddRemovePersonalWebParts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantManagePersonalViews", policyRoleData.TargetPolicyRole.HasPersonalPermissionsGrantManagePersonalViews);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantUpdatePersonalWebParts", policyRoleData.TargetPolicyRole.HasPersonalPermissionsGrantUpdatePersonalWebParts);
                        // These are the 18 site permission grant boxes for the target side.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantAddEditPages", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantAddEditPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantApplyStyleSheets", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantApplyStyleSheets);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantApplyThemes", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantApplyThemes);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantBrowseDirectories", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantBrowseDirectories);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantBrowseUserInfo", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantBrowseUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantCreateGroups", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantCreateGroups);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantCreateSubSites", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantCreateSubSites);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantEditPersonalUserInfo", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantEditPersonalUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantEnumeratePermissions", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantEnumeratePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantManageAlerts", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantManageAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantManagePermissions", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantManagePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantManageWebSite", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantManageWebSite);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantOpen", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantOpen);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantUseClientIntegrationFeatures", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantUseClientIntegrationFeatures);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantUseRemoteInterfaces", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantUseRemoteInterfaces);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantUseSelfServiceSiteCreation", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantUseSelfServiceSiteCreation);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantViewPages", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantViewPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetGrantViewUsageData", policyRoleData.TargetPolicyRole.HasSitePermissionsGrantViewUsageData);
                        // This is the target deny half. It starts again at AddItems and reads the
                        // Deny properties of the target role.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyAddItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyAddItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyApproveItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyApproveItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyCreateAlerts", policyRoleData.TargetPolicyRole.HasListPermissionsDenyCreateAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyDeleteItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyDeleteItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyDeleteVersions", policyRoleData.TargetPolicyRole.HasListPermissionsDenyDeleteVersions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyEditItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyEditItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyManageLists", policyRoleData.TargetPolicyRole.HasListPermissionsDenyManageLists);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyOpenItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyOpenItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyOverrideCheckOut", policyRoleData.TargetPolicyRole.HasListPermissionsDenyOverrideCheckOut);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyViewApplicationPages", policyRoleData.TargetPolicyRole.HasListPermissionsDenyViewApplicationPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyViewItems", policyRoleData.TargetPolicyRole.HasListPermissionsDenyViewItems);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyViewVersions", policyRoleData.TargetPolicyRole.HasListPermissionsDenyViewVersions);
                        // These are the three personal permission deny boxes for the target side.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyAddRemovePersonalWebParts", policyRoleData.TargetPolicyRole.HasPersonalPermissionsDenyAddRemovePersonalWebParts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyManagePersonalViews", policyRoleData.TargetPolicyRole.HasPersonalPermissionsDenyManagePersonalViews);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyUpdatePersonalWebParts", policyRoleData.TargetPolicyRole.HasPersonalPermissionsDenyUpdatePersonalWebParts);
                        // These are the 18 site permission deny boxes for the target side, ending
                        // at ViewUsageData.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyAddEditPages", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyAddEditPages);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyApplyStyleSheets", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyApplyStyleSheets);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyApplyThemes", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyApplyThemes);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyBrowseDirectories", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyBrowseDirectories);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyBrowseUserInfo", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyBrowseUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyCreateGroups", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyCreateGroups);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyCreateSubSites", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyCreateSubSites);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyEditPersonalUserInfo", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyEditPersonalUserInfo);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyEnumeratePermissions", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyEnumeratePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyManageAlerts", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyManageAlerts);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyManagePermissions", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyManagePermissions);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyManageWebSite", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyManageWebSite);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyOpen", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyOpen);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyUseClientIntegrationFeatures", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyUseClientIntegrationFeatures);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyUseRemoteInterfaces", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyUseRemoteInterfaces);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyUseSelfServiceSiteCreation", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyUseSelfServiceSiteCreation);
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyViewPages", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyViewPages);
                        // This is the last assignment in the handler. After it returns, the
                        // callback panel sends back its content with all values written here.
                        DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleTargetDenyViewUsageData", policyRoleData.TargetPolicyRole.HasSitePermissionsDenyViewUsageData);
                    }
                }
            }
            catch
            {
                // The empty statement swallows every exception from the try block without logging
                // it. The client therefore gets back a panel with whatever was set before the
                // failure, and no error is raised.
                ;
            }
        }

        #endregion
    }
    #endregion
}
