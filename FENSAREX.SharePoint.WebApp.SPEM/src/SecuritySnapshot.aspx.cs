/*
 * Drives a three-step wizard that snapshots the permissions of one SharePoint site, list or item,
 * or reloads a snapshot saved as XML, and shows the result in seven grids. A SecuritySnapshotData
 * object kept in session carries the whole state. BasePageLoad fetches it on each request, and its
 * WizardStep or Completed value picks the panel to rebuild. Step 1 picks a web or uploads a file,
 * step 2 a list and step 3 an item, and each Run button passes the chosen scope to a long-running
 * Process call. Results can be exported, saved as XML, scheduled, or inspected through key-based
 * callback popups.
 */
using System.Linq;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Session;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
/// <summary>
/// Code-behind page for the snapshot feature, built on FeatureBasePage, which supplies the session,
/// redirect, long-running-operation and current-user members used below. Page fields are rebuilt on
/// every request, so the wizard's data lives in SessionDataObject. Handlers read from that object
/// and, in most cases, save it back before the request ends.
/// </summary>
public class SecuritySnapshot : FENSAREX.SharePoint.WebApp.SPEM.FeatureBasePage
{
    /// <summary>
    /// Overrides the base class key with a fixed string for this page's feature.
    /// </summary>
    public override string FeatureKey { get { return "SecuritySnapshot"; } }
    #region Control Declarations

    /// <summary>
    /// Fields for the server controls declared in the markup, matched to it by ID. Several callback
    /// handlers below address the same controls by ID string, for example "DxTextPolicyRoleName".
    /// Renaming a control in the markup therefore also means changing those strings.
    /// </summary>
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
    protected DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
    protected CtrlFeatureScheduler CtrlFeatureSchedulerMain;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
    /// <summary>
    /// Policy role popup. The Grant and Deny checkbox pairs on its page control mirror the policy
    /// role's permission flags one for one, and DxCallbackPanelPolicyRoleDetails_Callback fills
    /// them.
    /// </summary>
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowPolicyRoleDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelPolicyRoleDetails;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRole;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDescription;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleDescription;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleIsSiteAdmin;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleIsSiteAdmin;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleIsSiteAuditor;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleIsSiteAuditor;
    protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlPolicyRole;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleListPermissionsGrantTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleListPermissionsDenyTitle;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantOverrideCheckOut;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyOverrideCheckOut;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSitePermissionsGrantTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSitePermissionsDenyTitle;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantOpen;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyOpen;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleOpen;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleOpen;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRolePersonalPermissionsGrantTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRolePersonalPermissionsDenyTitle;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleGrantUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleDenyUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrPolicyRoleUpdatePersonalWebParts;
    /// <summary>
    /// Policy popup, filled by DxCallbackPanelPolicyDetails_Callback from the policy whose GUID the
    /// client sends.
    /// </summary>
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowPolicyDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelPolicyDetails;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicy;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyUserName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyUserName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyDisplayName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyDisplayName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyIsSystemUser;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyIsSystemUser;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyPermissions;
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSiteAdminDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSiteAdminDetails;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSiteAdmin;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminEmail;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteAdminEmail;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminNotes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminNotes;
    /// <summary>
    /// Permission level popup. Unlike the policy role popup it has one checkbox per permission,
    /// with no grant and deny pair, and DxCallbackPanelRoleDefDetails_Callback fills it.
    /// </summary>
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowRoleDefDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelRoleDefDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefHidden;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefHidden;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDescription;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefDescription;
    protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlRoleDef;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefManageLists;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefOverrideCheckOut;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOverrideCheckOut;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefOverrideCheckOut;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefAddItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefEditItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefDeleteItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefViewItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefApproveItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefOpenItems;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefViewVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefDeleteVersions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefCreateAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefViewApplicationPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefManagePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefViewUsageData;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefCreateSubSites;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefManageWebSite;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefAddEditPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefApplyThemes;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefApplyStyleSheets;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefCreateGroups;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefBrowseDirectories;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefUseSelfServiceSiteCreation;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefViewPages;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefEnumeratePermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefBrowseUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefManageAlerts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefUseRemoteInterfaces;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefUseClientIntegrationFeatures;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefOpen;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOpen;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefOpen;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefEditPersonalUserInfo;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefManagePersonalViews;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefAddRemovePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDescrRoleDefUpdatePersonalWebParts;
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserDetails;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUser;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserEmail;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkUserEmail;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserIsSiteAdmin;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserIsSiteAdmin;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserIsSiteAuditor;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserIsSiteAuditor;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserNotes;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserNotes;
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowGroupDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelGroupDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupName;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentOwnerType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupOwnerLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupOwnerName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerEmail;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkGroupOwnerEmail;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupDescription;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupDescription;
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowRoleAssignmentDetails;
    protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelRoleAssignmentDetails;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentMemberType;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentMemberLoginName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentMemberName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberEmail;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkRoleAssignmentMemberEmail;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentPermissions;
    protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSnapshot;
    /// <summary>
    /// Detail panels shown by SetupResults: the file panel only for an imported snapshot, and the
    /// web, list and item panels according to the snapshot's scope.
    /// </summary>
    protected System.Web.UI.WebControls.Panel PanelFileDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTitleFile;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelFileImage;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelFileName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelFileName;
    protected System.Web.UI.WebControls.Panel PanelWebDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTitleWeb;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelWebImage;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelWebTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelWebTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelWebUrl;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkItemPanelWebUrl;
    protected System.Web.UI.WebControls.Panel PanelListDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTitleList;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelListImage;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelListTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelListTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelListUrl;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelListUrl;
    protected System.Web.UI.WebControls.Panel PanelItemDetails;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTitleItem;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelItemImage;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelItemTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelItemTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelItemUrl;
    protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelItemUrl;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemPolicyRoles;
    /// <summary>
    /// Include checkboxes read by DxButtonPostProcessSave_Click. Each one maps to one section flag
    /// on the permission set before the XML is exported.
    /// </summary>
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoles;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoles;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemPolicies;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicies;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicies;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemSiteAdmins;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSiteAdmins;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdmins;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemRoleDefs;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefs;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefs;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemUsers;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckUsers;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUsers;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemGroups;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckGroups;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroups;
    protected DevExpress.Web.ASPxEditors.ASPxImage DxImageItemPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessSave;
    /// <summary>
    /// Step 1 controls. The two radio buttons choose the source: RadioViewFile shows
    /// PanelSourceImport for an uploaded XML file, and RadioTree shows PanelSourceTree with the
    /// site tree.
    /// </summary>
    protected System.Web.UI.WebControls.Panel PanelStep1Wizard;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Name;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
    protected System.Web.UI.WebControls.RadioButton RadioViewFile;
    protected System.Web.UI.WebControls.Panel PanelSourceImport;
    protected System.Web.UI.WebControls.FileUpload FileImport;
    protected System.Web.UI.WebControls.RadioButton RadioTree;
    protected System.Web.UI.WebControls.Panel PanelSourceTree;
    protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Run;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;
    protected System.Web.UI.WebControls.Panel PanelStep2Wizard;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Name;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep2;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Run;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next;
    protected System.Web.UI.WebControls.Panel PanelStep3Wizard;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Name;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
    protected DevExpress.Web.ASPxTreeList.ASPxTreeList DxTreeListStep3;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Error;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Cancel;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Previous;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Run;
    /// <summary>
    /// Results controls. Each of the seven grids is bound in SetupResults to one collection of the
    /// permission set, and the Name of the active tab page later picks the grid to export.
    /// </summary>
    protected System.Web.UI.WebControls.Panel PanelResultsWizard;
    protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarResults;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsMainTitle;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsName;
    protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsSubTitle;
    protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlResults;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPolicyRoles;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPolicies;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSiteAdmins;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewRoleDefs;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewUsers;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewGroups;
    protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPermissions;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSnapshotPopup;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessNew;
    protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessExit;

    #endregion

    /// <summary>
    /// Read-only view of the session object for this request. It stays null until BasePageLoad
    /// assigns the backing field from GetSessionData, so anything that ran earlier would see null.
    /// </summary>
    protected internal FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData SessionDataObject
    {
        get
        {
            return propSessionDataObject;
        }
    }
    private SecuritySnapshotData propSessionDataObject = null;
    /// <summary>
    /// Base name of the downloaded XML. DxButtonPostProcessSave_Click prefixes it with the scope,
    /// so a list snapshot downloads as List_SnapshotPermissions.xml.
    /// </summary>
    private string ExportFileName = "SnapshotPermissions.xml";
    /// <summary>
    /// Total shown in the "Step n of 3" labels. It is display text only and does not limit
    /// WizardStep.
    /// </summary>
    private int _totalSteps = 3;

    public SecuritySnapshot()
        :
        base(false, true, true)
    {
    }

    #region "Gui Event Procedures"

    /// <summary>
    /// Runs on every request. It loads the session object first. On a first load it builds either
    /// the results screen or Step 1. On a postback it rebuilds the screen for the stored wizard
    /// step. Last, it produces an export when the base page asks for one.
    /// </summary>
    public override void BasePageLoad()
    {
        // The step counter labels are hidden on every request, although the Setup methods still
        // fill their text.
        DxLabelStep1Name.Visible = false;
        DxLabelStep2Name.Visible = false;
        DxLabelStep3Name.Visible = false;

        // Must come first, since every branch below and every later handler reads
        // SessionDataObject.
        propSessionDataObject = GetSessionData();
        // On a first load, results are shown only when the session object already reports
        // Completed. Otherwise the wizard starts at Step 1.
        if (!IsPostBack)
        {
            if (SessionDataObject.Completed)
            {
                SetupResults();
            }
            else
            {
                SetupStep1();
            }
            // Saves the step set by SetupStep1 or SetupResults so that the next postback finds it.
            SaveSessionState(SessionDataObject);
        }
        else
        {
            // Postbacks rebuild step 2 or 3 so that their grid and tree list are bound again from
            // session. Step 1 gets no rebuild here. The step tests come before the Completed test,
            // so a session stored at step 2 or 3 is shown as that step even if Completed is set.
            if (SessionDataObject.WizardStep == 2)
            {
                SetupStep2();
            }
            else if (SessionDataObject.WizardStep == 3)
            {
                SetupStep3();
            }
            else if (SessionDataObject.Completed)
            {
                // SetupResults stores WizardStep -1, so on later postbacks only the Completed test
                // reaches this branch.
                SetupResults();
            }
        }

        // ExportOnly and ExportFormat come from the base page. The export reuses the report name
        // and title that SetSessionReportValues saved in session earlier.
        if (ExportOnly)
            ExportReport(ExportFormat);

    }
    /// <summary>
    /// Returns the session's SecuritySnapshotData. A fresh object is created and saved when nothing
    /// is stored, when the stored value has another type, or when reading the session throws. A
    /// replaced object carries none of the earlier selection.
    /// </summary>
    private FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData GetSessionData()
    {
        SecuritySnapshotData dataObj = null;
        try
        {
            object sessionObj = GetSessionState();
            if (sessionObj == null)
            {
                // New objects take the feature title and the physical path of the SharePoint
                // images folder, which is kept in ImagesServerPath.
                dataObj = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData(this.CurrentUserFeature.Title);
                dataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
                // Saved at once so that later requests read this instance instead of building
                // another one.
                SaveSessionState(dataObj);
            }
            else if (sessionObj is FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData)
            {
                dataObj = (FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData)sessionObj;
            }
            else
            {
                // A value of another type found in this session slot is discarded and replaced
                // rather than cast.
                dataObj = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData(this.CurrentUserFeature.Title);
                dataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
                SaveSessionState(dataObj);
            }
            return dataObj;
        }
        catch
        {
            // Any failure while reading the session falls back to the same fresh-object path, so
            // the page gets an object instead of an error from the session read.
            dataObj = new FENSAREX.SharePoint.WebApp.SPEM.Session.SecuritySnapshotData(this.CurrentUserFeature.Title);
            dataObj.ImagesServerPath = Request.MapPath("/_layouts/images/");
            SaveSessionState(dataObj);
            return dataObj;
        }
    }

    /// <summary>
    /// Prepares the scheduler control whenever the schedule popup calls back. Header, owner and
    /// feature come from the current user and feature. The schedule name defaults to the feature
    /// title plus " - Schedule", so a feature titled Security Snapshot gives "Security Snapshot -
    /// Schedule". The description starts empty.
    /// </summary>
    private void InitScheduleProps()
    {
        CtrlFeatureSchedulerMain.HeaderText = CurrentUserFeature.Title;
        CtrlFeatureSchedulerMain.OwnerLogin = CurrentUser.Login;
        CtrlFeatureSchedulerMain.FeatureTitle = CurrentUserFeature.Title;
        CtrlFeatureSchedulerMain.ScheduleName = String.Format("{0} - Schedule", CurrentUserFeature.Title);
        CtrlFeatureSchedulerMain.ScheduleDescription = "";

        // Delivery defaults to email to the host web's current user. DxButtonScheduleSave_Click
        // later reads Destination and IsDestinationEmail back from the control when saving.
        CtrlFeatureSchedulerMain.Destination = CurrentAppManager.HostWeb.CurrentUser.Email;
        CtrlFeatureSchedulerMain.IsDestinationEmail = true;

        // Existing schedules are loaded only after all the properties above are assigned.
        CtrlFeatureSchedulerMain.LoadSchedules();
    }
    #endregion


    #region "Render Procedures"

    /// <summary>
    /// Picks the icon for a row in the Step 3 tree list. Folders get a fixed folder image. Any
    /// other row gets the icon file name that SharePoint's SPUtility.MapToIcon returns for its leaf
    /// name, placed under /_layouts/images/. A document named Budget.xlsx therefore shows whichever
    /// icon file the farm maps to the xlsx extension.
    /// </summary>
    protected string GetItemDisplayIconUrl(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        string leafName = "";
        // If the LeafName value is not a string, the cast throws. The empty catch then leaves
        // leafName as an empty string, and MapToIcon gets no file name to go on.
        try
        {
            leafName = (string)container.GetValue("LeafName");
        }
        catch { }

        // ItemType is compared with the DocType.Folder value, and any other value is treated as a
        // file or item.
        Int32 itemType = Convert.ToInt32(container.GetValue("ItemType"));

        if (itemType == (int)DocType.Folder)
        {
            return "/_layouts/spem/assets/images/folder.png";
        }
        else
        {
            return string.Format("/_layouts/images/{0}", Microsoft.SharePoint.Utilities.SPUtility.MapToIcon(CurrentAppManager.HostWeb, leafName, string.Empty));
        }
    }

    /// <summary>
    /// Builds the display form link for a row from the web URL, the list's display form path and
    /// the row's ItemID, so web W, form F and item 7 give W/F?ID=7. The ID is converted to an
    /// integer, so a non-numeric ItemID throws.
    /// </summary>
    protected string GetItemViewLinkUrl(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        Int32 id = Convert.ToInt32(container.GetValue("ItemID"));

        return String.Format("{0}/{1}?ID={2}",
            SessionDataObject.PermSet.WebUrl,
            SessionDataObject.PermSet.ListDisplayFormUrl,
            id);
    }

    /// <summary>
    /// Chooses a row's security icon by comparing its scope GUID with its parent's. Equal scopes
    /// mean the row inherits and gets Inherit.png, and different scopes mean it has its own
    /// permissions and gets Unique.png. Both columns must hold GUID text, since new Guid throws on
    /// an empty or malformed string.
    /// </summary>
    protected string GetItemSecurityIconUrl(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        Guid docScopeGuid = new Guid(Convert.ToString(container.GetValue("DocScopeGuid")));
        Guid parentDocScopeGuid = new Guid(Convert.ToString(container.GetValue("ParentDocScopeGuid")));
        bool isActive = Convert.ToBoolean(container.GetValue("Active"));

        // When WizardStep is 5 and the row is marked Active, the row's own SecurityImageUrl is
        // returned. An inactive row falls through to the scope comparison.
        if (this.SessionDataObject.WizardStep == 5)
        {
            if (isActive)
            {
                return Convert.ToString(container.GetValue("SecurityImageUrl"));
            }
        }

        if (docScopeGuid.Equals(parentDocScopeGuid))
        {
            return "/_layouts/spem/assets/images/Inherit.png";
        }
        else
        {
            return "/_layouts/spem/assets/images/Unique.png";
        }
    }

    /// <summary>
    /// Builds the link to SharePoint's User.aspx permissions page for one list item. The list GUID
    /// appears in the "B" format, with braces, in both obj and List, with the item ID and the
    /// LISTITEM type in between. Item 12 therefore yields obj={list},12,LISTITEM&amp;List={list}
    /// after the web URL.
    /// </summary>
    protected string GetItemPermissionsLinkUrl(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        Guid id = new Guid(Convert.ToString(container.GetValue("DocGuid")));
        Int32 pkey = Convert.ToInt32(container.GetValue("ItemID"));

        string url = SessionDataObject.PermSet.WebUrl + "/_layouts/User.aspx?obj=" +
            SessionDataObject.PermSet.ListGuid.ToString("B") + "," +
            pkey + ",LISTITEM&List=" +
            SessionDataObject.PermSet.ListGuid.ToString("B");

        return url;
    }

    /// <summary>
    /// Returns the text shown for a row. A folder always shows its leaf name. Any other row shows
    /// its title when that is non-empty and falls back to the leaf name otherwise, so an item with
    /// a blank title and leaf name Plan.docx shows Plan.docx.
    /// </summary>
    protected string GetItemDisplayText(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        string leafName = "";
        string title = "";
        // Each value is read in its own try, so a failed cast of one column still lets the other
        // be used. A failed read leaves that value as an empty string.
        try
        {
            leafName = (string)container.GetValue("LeafName");
        }
        catch { }
        try
        {
            title = (string)container.GetValue("ItemTitle");
        }
        catch { }

        Int32 itemType = Convert.ToInt32(container.GetValue("ItemType"));

        if (itemType == (int)DocType.Folder)
        {
            return leafName;
        }
        else
        {
            // The null test is needed because a successful cast of a null column value sets title
            // back to null.
            if (title != null && title.Length > 0)
                return title;
            else
                return leafName;
        }
    }

    /// <summary>
    /// Returns the open link for a row. In a library every row, folder or document, links to its
    /// path. DocPath and LeafName are joined with a slash, so Shared Documents/Sub and a b.txt give
    /// Shared Documents/Sub/a b.txt. The result is combined with the web URL by CleanUrl and passed
    /// through SPEncode.UrlEncodeAsUrl so that characters such as spaces are escaped.
    /// </summary>
    protected string GetItemLinkUrl(DevExpress.Web.ASPxTreeList.TreeListDataCellTemplateContainer container)
    {
        if (this.SessionDataObject.PermSet.ListIsLibrary)
        {
            string leafName = Convert.ToString(container.GetValue("LeafName"));
            string docPath = Convert.ToString(container.GetValue("DocPath"));
            string relativeUrl = String.Format("{0}/{1}", docPath, leafName);

            string url = this.SessionDataObject.PermSet.WebUrl.CleanUrl(relativeUrl);
            return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(url);
        }
        else
        {
            // In a list, only folders get an encoded path link. Items link to the list's display
            // form with their ID, and that link skips the URL encoding step.
            Int32 itemID = Convert.ToInt32(container.GetValue("ItemID"));
            Int32 itemType = Convert.ToInt32(container.GetValue("ItemType"));

            if (itemType == (int)DocType.Folder)
            {
                string leafName = Convert.ToString(container.GetValue("LeafName"));
                string docPath = Convert.ToString(container.GetValue("DocPath"));
                string relativeUrl = String.Format("{0}/{1}", docPath, leafName);

                string url = this.SessionDataObject.PermSet.WebUrl.CleanUrl(relativeUrl);
                return Microsoft.SharePoint.Utilities.SPEncode.UrlEncodeAsUrl(url);
            }
            else
            {
                // CleanUrl receives a path starting with a slash, such as /F?ID=7 for form F and
                // item 7.
                return this.SessionDataObject.PermSet.WebUrl.CleanUrl(String.Format("/{0}?ID={1}",
                    this.SessionDataObject.PermSet.ListDisplayFormUrl,
                    itemID));
            }
        }
    }

    #endregion


    #region "Local Procedures"

    /// <summary>
    /// Clears the three step error labels and hides all four panels. Each Setup method calls this
    /// and then shows its own panel, so only one wizard panel is visible after any Setup call.
    /// </summary>
    private void ResetControls()
    {
        DxLabelStep1Error.Text = "";
        DxLabelStep2Error.Text = "";
        DxLabelStep3Error.Text = "";
        PanelStep1Wizard.Visible = false;
        PanelStep2Wizard.Visible = false;
        PanelStep3Wizard.Visible = false;
        PanelResultsWizard.Visible = false;
    }

    /// <summary>
    /// Enters Step 1: records the step on the session object, fills the titles and shows the site
    /// selection panel. It does not save the session itself.
    /// </summary>
    private void SetupStep1()
    {
        SessionDataObject.WizardStep = 1;
        // Reads "Step 1 of 3".
        DxLabelStep1Name.Text = string.Format("Step {0} of {1}", SessionDataObject.WizardStep, _totalSteps);
        DxLabelStep1MainTitle.Text = "Snapshot Site Selection";
        DxLabelStep1SubTitle.Text = "";

        ResetControls();
        PanelStep1Wizard.Visible = true;
    }

    /// <summary>
    /// Enters Step 2 with the web chosen in Step 1. The subtitle is HTML, so the web URL is
    /// attribute-encoded and the title HTML-encoded, and a title containing &lt; or quotes shows as
    /// text. The grid lists SessionDataObject.Lists, and its title shows the count with N0
    /// grouping, so 1234 lists appear as 1,234 under an English culture.
    /// </summary>
    private void SetupStep2()
    {
        SessionDataObject.WizardStep = 2;
        DxLabelStep2Name.Text = string.Format("Step {0} of {1}", SessionDataObject.WizardStep, _totalSteps);
        DxLabelStep2MainTitle.Text = "Snapshot List or Library Selection";
        DxLabelStep2SubTitle.Text = String.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i>.",
            System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.WebUrl),
            System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebTitle));

        // Page size follows the current user's rows-per-page setting, and every grid on this page
        // uses the same pattern.
        DxGridViewStep2.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewStep2.DataSource = SessionDataObject.Lists;
        DxGridViewStep2.DataBind();
        DxGridViewStep2.SettingsText.Title = String.Format("{0} - Lists ({1})", SessionDataObject.PermSet.WebTitle, SessionDataObject.Lists.Count.ToString("N0"));

        ResetControls();
        PanelStep2Wizard.Visible = true;
    }

    /// <summary>
    /// Enters Step 3 with the chosen web and list. Both appear as encoded links in the subtitle,
    /// and the tree list shows SessionDataObject.Items with their count in the caption.
    /// </summary>
    private void SetupStep3()
    {
        SessionDataObject.WizardStep = 3;
        DxLabelStep3Name.Text = string.Format("Step {0} of {1}", SessionDataObject.WizardStep, _totalSteps);
        DxLabelStep3MainTitle.Text = "Snapshot Folder, Item or Document Selection";
        DxLabelStep3SubTitle.Text = String.Format("Using <i><a href='{0}' target='_blank'>{1}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i>",
            System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.WebUrl),
            System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebTitle),
            System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.ListUrl),
            System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ListTitle));

        DxTreeListStep3.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        // BasePageLoad calls this method on each postback at step 3, so the tree list is rebound
        // from session every time.
        DxTreeListStep3.DataSource = SessionDataObject.Items;
        DxTreeListStep3.DataBind();
        DxTreeListStep3.Caption = String.Format("{0} - {1} - Folders & Items ({2})", SessionDataObject.PermSet.WebTitle, SessionDataObject.PermSet.ListTitle, SessionDataObject.Items.Count.ToString("N0"));

        // Run is enabled only when the list has at least one item. With none there is nothing to
        // select, and ValidateStep3 could only fail.
        if (SessionDataObject.Items.Count > 0)
        {
            DxButtonStep3Run.Enabled = true;
        }
        else
        {
            DxButtonStep3Run.Enabled = false;
        }

        ResetControls();
        PanelStep3Wizard.Visible = true;
    }

    /// <summary>
    /// Shows the results screen. WizardStep -1 marks it, so BasePageLoad's step 2 and 3 branches no
    /// longer match on later postbacks.
    /// </summary>
    private void SetupResults()
    {
        SessionDataObject.WizardStep = -1;
        DxLabelResultsName.Text = "Snapshot Permissions Results";

        // All detail panels are blanked first, so a scope that shows fewer panels keeps no values
        // from an earlier snapshot.
        PanelFileDetails.Visible = false;

        DxImagePanelWebImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
        DxTextPanelWebTitle.Text = "";
        DxLinkItemPanelWebUrl.Text = "";
        DxLinkItemPanelWebUrl.NavigateUrl = "";

        DxImagePanelListImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
        DxTextPanelListTitle.Text = "";
        DxLinkPanelListUrl.Text = "";
        DxLinkPanelListUrl.NavigateUrl = "";

        DxImagePanelItemImage.ImageUrl = "/_layouts/spem/assets/images/blank.png";
        DxTextPanelItemTitle.Text = "";
        DxLinkPanelItemUrl.Text = "";
        DxLinkPanelItemUrl.NavigateUrl = "";

        DxLabelResultsMainTitle.Text = "Snapshot Permissions";
        // The file panel appears only when the snapshot was loaded from an uploaded XML file, and
        // then it shows that file's name.
        if (SessionDataObject.Source == SourceType.ViewFile)
        {
            PanelFileDetails.Visible = true;

            DxTextPanelFileName.Text = SessionDataObject.FileName;
        }
        // Each scope shows its own panel plus those of its parents: Site shows the web panel, List
        // adds the list panel, and Item adds the item panel. In every case the subtitle links are
        // built the same way, with URLs attribute-encoded and display text HTML-encoded.
        if (SessionDataObject.PermSet.ObjectType == ObjectType.Site)
        {
            DxLabelResultsSubTitle.Text = String.Format("<i><a href='{0}' target='_blank'>{1} - {2}</a></i>.",
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.WebUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebTitle),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebUrl));

            DxImagePanelWebImage.ImageUrl = SessionDataObject.PermSet.WebImageUrl;
            DxTextPanelWebTitle.Text = SessionDataObject.PermSet.WebTitle;
            DxLinkItemPanelWebUrl.Text = SessionDataObject.PermSet.WebUrl;
            DxLinkItemPanelWebUrl.NavigateUrl = SessionDataObject.PermSet.WebUrl;

            PanelWebDetails.Visible = true;
            PanelListDetails.Visible = false;
            PanelItemDetails.Visible = false;
        }
        else if (SessionDataObject.PermSet.ObjectType == ObjectType.List)
        {
            DxLabelResultsSubTitle.Text = String.Format("<i><a href='{0}' target='_blank'>{1}</a></i> In <i><a href='{2}' target='_blank'>{3} - {4}</a></i>.",
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.WebUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebTitle),
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.ListUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ListTitle),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ListUrl));

            DxImagePanelWebImage.ImageUrl = SessionDataObject.PermSet.WebImageUrl;
            DxTextPanelWebTitle.Text = SessionDataObject.PermSet.WebTitle;
            DxLinkItemPanelWebUrl.Text = SessionDataObject.PermSet.WebUrl;
            DxLinkItemPanelWebUrl.NavigateUrl = SessionDataObject.PermSet.WebUrl;

            DxImagePanelListImage.ImageUrl = SessionDataObject.PermSet.ListImageUrl;
            DxTextPanelListTitle.Text = SessionDataObject.PermSet.ListTitle;
            DxLinkPanelListUrl.Text = SessionDataObject.PermSet.ListUrl;
            DxLinkPanelListUrl.NavigateUrl = SessionDataObject.PermSet.ListUrl;

            PanelWebDetails.Visible = true;
            PanelListDetails.Visible = true;
            PanelItemDetails.Visible = false;
        }
        else if (SessionDataObject.PermSet.ObjectType == ObjectType.Item)
        {
            DxLabelResultsSubTitle.Text = String.Format("<i><a href='{0}' target='_blank'>{1}</a></i> In <i><a href='{2}' target='_blank'>{3}</a></i> On <i><a href='{4}' target='_blank'>{5} - {6}</a></i>.",
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.WebUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.WebTitle),
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.ListUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ListTitle),
                System.Web.HttpUtility.HtmlAttributeEncode(SessionDataObject.PermSet.ItemUrl),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ItemDisplayText),
                System.Web.HttpUtility.HtmlEncode(SessionDataObject.PermSet.ItemUrl));

            DxImagePanelWebImage.ImageUrl = SessionDataObject.PermSet.WebImageUrl;
            DxTextPanelWebTitle.Text = SessionDataObject.PermSet.WebTitle;
            DxLinkItemPanelWebUrl.Text = SessionDataObject.PermSet.WebUrl;
            DxLinkItemPanelWebUrl.NavigateUrl = SessionDataObject.PermSet.WebUrl;

            DxImagePanelListImage.ImageUrl = SessionDataObject.PermSet.ListImageUrl;
            DxTextPanelListTitle.Text = SessionDataObject.PermSet.ListTitle;
            DxLinkPanelListUrl.Text = SessionDataObject.PermSet.ListUrl;
            DxLinkPanelListUrl.NavigateUrl = SessionDataObject.PermSet.ListUrl;

            DxImagePanelItemImage.ImageUrl = SessionDataObject.PermSet.ItemImageUrl;
            DxTextPanelItemTitle.Text = SessionDataObject.PermSet.ItemDisplayText;
            DxLinkPanelItemUrl.Text = SessionDataObject.PermSet.ItemUrl;
            DxLinkPanelItemUrl.NavigateUrl = SessionDataObject.PermSet.ItemUrl;

            PanelWebDetails.Visible = true;
            PanelListDetails.Visible = true;
            PanelItemDetails.Visible = true;
        }

        // The seven grids are bound to the seven collections of the permission set, and each title
        // carries its row count, so an empty collection gives a title such as "Users (0)".
        DxGridViewPolicyRoles.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewPolicyRoles.DataSource = SessionDataObject.PermSet.PolicyRoles;
        DxGridViewPolicyRoles.DataBind();
        DxGridViewPolicyRoles.SettingsText.Title = String.Format("Web Application Policy Roles ({0})", SessionDataObject.PermSet.PolicyRoles.Count.ToString("N0"));

        DxGridViewPolicies.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewPolicies.DataSource = SessionDataObject.PermSet.Policies;
        DxGridViewPolicies.DataBind();
        DxGridViewPolicies.SettingsText.Title = String.Format("Web Application Policies ({0})", SessionDataObject.PermSet.Policies.Count.ToString("N0"));

        DxGridViewSiteAdmins.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewSiteAdmins.DataSource = SessionDataObject.PermSet.SiteAdministrators;
        DxGridViewSiteAdmins.DataBind();
        DxGridViewSiteAdmins.SettingsText.Title = String.Format("Site Collection Administrators ({0})", SessionDataObject.PermSet.SiteAdministrators.Count.ToString("N0"));

        DxGridViewRoleDefs.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewRoleDefs.DataSource = SessionDataObject.PermSet.RoleDefinitions;
        DxGridViewRoleDefs.DataBind();
        DxGridViewRoleDefs.SettingsText.Title = String.Format("Permission Levels ({0})", SessionDataObject.PermSet.RoleDefinitions.Count.ToString("N0"));

        DxGridViewUsers.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewUsers.DataSource = SessionDataObject.PermSet.Users;
        DxGridViewUsers.DataBind();
        DxGridViewUsers.SettingsText.Title = String.Format("Users ({0})", SessionDataObject.PermSet.Users.Count.ToString("N0"));

        DxGridViewGroups.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewGroups.DataSource = SessionDataObject.PermSet.Groups;
        DxGridViewGroups.DataBind();
        DxGridViewGroups.SettingsText.Title = String.Format("SharePoint Groups ({0})", SessionDataObject.PermSet.Groups.Count.ToString("N0"));

        DxGridViewPermissions.SettingsPager.PageSize = CurrentUser.DefaultGridRowsPerPage;
        DxGridViewPermissions.DataSource = SessionDataObject.PermSet.RoleAssignments;
        DxGridViewPermissions.DataBind();
        DxGridViewPermissions.SettingsText.Title = String.Format("Permissions ({0})", SessionDataObject.PermSet.RoleAssignments.Count.ToString("N0"));

        // ResetControls does not touch the grids or detail panels. Calling it after binding only
        // hides the step panels before the results panel is shown.
        ResetControls();
        PanelResultsWizard.Visible = true;
    }

    /// <summary>
    /// Checks the Step 1 input and fills the session object for the chosen source. It returns true
    /// only when exactly one web was selected or a file was imported. Failures are reported through
    /// DxLabelStep1Error.
    /// </summary>
    private bool ValidateStep1()
    {
        bool isValid = false;
        // The delegate runs under SharePoint's RunWithElevatedPrivileges. A return inside it
        // leaves only the delegate, with isValid still false, and the method then returns that
        // value.
        Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
        {
            if (RadioTree.Checked)
            {
                // Choosing the tree clears any file name left from an earlier file attempt.
                SessionDataObject.FileName = "";

                // Exactly one checked web is accepted. DxTreeViewFarmTree_NodeDataBound stops
                // other node types from being checked, so only site and web nodes can count here.
                List<NodeData> selectedWebs = this.DxTreeViewMain.GetSelectedWebs();
                if (selectedWebs.Count == 0)
                {
                    DxLabelStep1Error.Text = Assets.Resources.SecuritySnapshot.SnapshotSiteSelectionNoInputErrorMessage;
                    return;
                }
                else if (selectedWebs.Count > 1)
                {
                    DxLabelStep1Error.Text = Assets.Resources.SecuritySnapshot.SnapshotSiteSelectionMultipleErrorMessage;
                    return;
                }
                else
                {
                    // The three GUIDs are stored before ProcessWebSelection is called with the
                    // feature URL and app manager. The scope is set to Site only afterwards.
                    SessionDataObject.PermSet.WebAppGuid = selectedWebs[0].WebAppGuid;
                    SessionDataObject.PermSet.SiteGuid = selectedWebs[0].SiteGuid;
                    SessionDataObject.PermSet.WebGuid = selectedWebs[0].WebGuid;
                    SessionDataObject.ProcessWebSelection(this.CurrentUserFeature.Url, this.CurrentAppManager);

                    SessionDataObject.PermSet.ObjectType = ObjectType.Site;
                    isValid = true;
                }
            }
            else if (RadioViewFile.Checked)
            {
                // FileBytes is empty when no file was posted, which leads to the no-input message
                // below. The file name is stored even then.
                byte[] content = FileImport.FileBytes;
                SessionDataObject.FileName = FileImport.FileName;
                if (content.Length > 0)
                {
                    // XmlResolver is set to null so that loading the document does not fetch
                    // external DTDs or entities it references.
                    System.Xml.XmlDocument importDoc = new System.Xml.XmlDocument();
                    importDoc.XmlResolver = null;
                    try
                    {
                        var encoder = new System.Text.UTF8Encoding();
                        // Decodes the bytes as UTF-8 and strips a leading U+FEFF byte order mark,
                        // since LoadXml rejects text that begins with that character.
                        string value = encoder.GetString(content).TrimStart('\uFEFF');

                        importDoc.LoadXml(value);
                        // A new PermissionSet replaces the previous one before Import, so nothing
                        // from an earlier web selection mixes into the imported data.
                        SessionDataObject.PermSet = new PermissionSet();
                        SessionDataObject.PermSet.Import(importDoc);
                        SessionDataObject.Source = SourceType.ViewFile;
                        isValid = true;
                    }
                    catch (Exception xmlException)
                    {
                        // Any parse or import error keeps isValid false and shows the exception
                        // message through the resource format string.
                        DxLabelStep1Error.Text = String.Format(Assets.Resources.Global.SnapshotFileSelectionInvalidFileErrorMessage, xmlException.Message);
                    }
                }
                else
                {
                    DxLabelStep1Error.Text = Assets.Resources.Global.SnapshotFileSelectionNoInputErrorMessage;
                }
            }
        });
        return isValid;
    }

    /// <summary>
    /// Checks the Step 3 selection: exactly one node must be selected, and the item behind it must
    /// have unique security. On success the item's details are copied onto the permission set and
    /// the scope becomes Item.
    /// </summary>
    private bool ValidateStep3()
    {
        bool isValid = false;
        Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(delegate()
        {
            List<DevExpress.Web.ASPxTreeList.TreeListNode> selectedNodes = this.DxTreeListStep3.GetSelectedNodes();
            if (selectedNodes.Count == 0)
            {
                DxLabelStep3Error.Text = Assets.Resources.SecuritySnapshot.SnapshotItemSelectionNoInputErrorMessage;
                return;
            }
            else if (selectedNodes.Count > 1)
            {
                DxLabelStep3Error.Text = Assets.Resources.SecuritySnapshot.SnapshotItemSelectionMultipleErrorMessage;
                return;
            }
            else
            {
                DevExpress.Web.ASPxTreeList.TreeListNode node = selectedNodes[0];

                // The node's DataItem is cast to ItemData, so the tree list must be bound to
                // ItemData rows, as SetupStep3 does from SessionDataObject.Items.
                ItemData data = (ItemData)node.DataItem;
                // Items that inherit their permissions are refused. This matches
                // DxButtonStep2Next_Click, which requires at least one such item before Step 3 is
                // shown.
                if (!data.HasUniqueSecurity)
                {
                    DxLabelStep3Error.Text = Assets.Resources.Global.ItemHasNoUniqueSecurityErrorMessage;
                    return;
                }

                // Link, image and text values are copied from the item so that SetupResults and
                // SetHeaderData can show them without another lookup.
                SessionDataObject.PermSet.ItemID = data.ItemID;
                SessionDataObject.PermSet.ItemDisplayText = data.DisplayText;
                SessionDataObject.PermSet.ItemTitle = data.Title;
                SessionDataObject.PermSet.ItemRelativeUrl = data.ViewLinkUrl;
                SessionDataObject.PermSet.ItemHasUniqueRoleAssignments = data.HasUniqueSecurity;
                SessionDataObject.PermSet.ItemImageUrl = data.ImageUrl;
                SessionDataObject.PermSet.ItemUrl = data.LinkUrl;
                // Because the scope is set last, a refused item leaves ObjectType at the List
                // value set when Step 2 moved on.
                SessionDataObject.PermSet.ObjectType = ObjectType.Item;
                isValid = true;
            }
        });
        return isValid;
    }

    /// <summary>
    /// Sends the four supported formats to ExportXtraReport. Any other format value throws
    /// NotImplementedException naming that value.
    /// </summary>
    private void ExportReport(ReportExportFormat exportFormat)
    {
        if (exportFormat == ReportExportFormat.CSV ||
            exportFormat == ReportExportFormat.PDF ||
            exportFormat == ReportExportFormat.RTF ||
            exportFormat == ReportExportFormat.XLS)
            ExportXtraReport(exportFormat);
        else
            throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
    }

    /// <summary>
    /// Adds the report header rows for the scope, and Site Name comes first in every case. A site
    /// adds its URL, and a list adds its name and URL. An item adds the list name, item name and
    /// item URL, so an item report carries four rows and no list URL. The two-string Add is an
    /// extension on the pair list.
    /// </summary>
    private void SetHeaderData(PermissionSet permSet, List<KeyValuePair<string, string>> headerData)
    {
        headerData.Add("Site Name:", permSet.WebTitle);
        if (permSet.ObjectType == ObjectType.Site)
        {
            headerData.Add("Site URL:", permSet.WebUrl);
        }
        else if (permSet.ObjectType == ObjectType.List)
        {
            headerData.Add("List Name:", permSet.ListTitle);
            headerData.Add("List URL:", permSet.ListUrl);
        }
        else if (permSet.ObjectType == ObjectType.Item)
        {
            headerData.Add("List Name:", permSet.ListTitle);
            headerData.Add("Item Name:", permSet.ItemDisplayText);
            headerData.Add("Item URL:", permSet.ItemUrl);
        }
    }

    /// <summary>
    /// Builds and generates a DevExpress report from one results grid. The report title and grid
    /// choice come from session, so SetSessionReportValues must have run first, in this request or
    /// an earlier one.
    /// </summary>
    private void ExportXtraReport(ReportExportFormat exportFormat)
    {
        var report = new FENSAREX.SharePoint.WebApp.SPEM.XtraReports.XtraReportGenerator(
            exportFormat,
            this.CurrentUserFeature.Title,
            this.SessionDataObject.ReportTitle);

        // Header rows are built from the same PermissionSet the grids show.
        SetHeaderData(this.SessionDataObject.PermSet, report.CenterHeaderData);

        // Image URL columns are hidden from the exported grid.
        report.HiddenGridViewColumnNames.Add("ImageUrl");
        report.HiddenGridViewColumnNames.Add("WebIconUrl");
        report.HiddenGridViewColumnNames.Add("TypeIconUrl");

        // ReportName holds the Name of the results tab page that was active, and each listed name
        // maps to one grid. A name not listed throws NotImplementedException.
        switch (this.SessionDataObject.ReportName)
        {
            case "DxTabPageWebAppPolicyRoles":
                report.SetExportGridView(DxGridViewPolicyRoles);
                break;
            case "DxTabPageWebAppPolicies":
                report.SetExportGridView(DxGridViewPolicies);
                break;
            case "DxTabPageSiteAdmins":
                report.SetExportGridView(DxGridViewSiteAdmins);
                break;
            case "DxTabPageRoleDefs":
                report.SetExportGridView(DxGridViewRoleDefs);
                break;
            case "DxTabPageUsers":
                report.SetExportGridView(DxGridViewUsers);
                break;
            case "DxTabPageGroups":
                report.SetExportGridView(DxGridViewGroups);
                break;
            case "DxTabPagePermissions":
                report.SetExportGridView(DxGridViewPermissions);
                break;
            default:
                throw new NotImplementedException(string.Format("ExportReport: unknown ReportName '{0}'", SessionDataObject.ReportName));
        }
        // Generate runs only after the grid, header rows and hidden columns are set on the report.
        report.Generate();
    }
    #endregion

    #region "Events"

    /// <summary>
    /// Handles the results toolbar. The four export item names map to a format, the active tab is
    /// recorded in session, and the report is produced. Other item names are ignored.
    /// </summary>
    protected void DxToolbarResults_ItemClick(object source, DevExpress.Web.ASPxMenu.MenuItemEventArgs e)
    {
        String eventName = e.Item.Name;
        if (eventName.Equals("ExportCSV", StringComparison.InvariantCultureIgnoreCase)
            || eventName.Equals("ExportPDF", StringComparison.InvariantCultureIgnoreCase)
            || eventName.Equals("ExportRTF", StringComparison.InvariantCultureIgnoreCase)
            || eventName.Equals("ExportXLS", StringComparison.InvariantCultureIgnoreCase))
        {
            ReportExportFormat exportFormat;
            switch (eventName)
            {
                case "ExportCSV":
                    exportFormat = ReportExportFormat.CSV;
                    break;
                case "ExportPDF":
                    exportFormat = ReportExportFormat.PDF;
                    break;
                case "ExportRTF":
                    exportFormat = ReportExportFormat.RTF;
                    break;
                case "ExportXLS":
                    exportFormat = ReportExportFormat.XLS;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // Must run before ExportReport, which reads ReportName and ReportTitle from session.
            SetSessionReportValues();

            ExportReport(exportFormat);
        }
    }

    /// <summary>
    /// Records the Name and caption of the active results tab and saves the session, so exports and
    /// schedules made from this session know which grid to use.
    /// </summary>
    private void SetSessionReportValues()
    {
        // The tab's Name feeds the switch in ExportXtraReport, and its Text becomes the report
        // title.
        SessionDataObject.ReportName = this.DxPageControlResults.ActiveTabPage.Name;
        SessionDataObject.ReportTitle = this.DxPageControlResults.ActiveTabPage.Text;
        SaveSessionState(SessionDataObject);
    }

    /// <summary>
    /// Switches Step 1 to file mode. It shows the upload panel and hides the tree and the Next
    /// button, since a file goes straight to results. It also relabels Run as View Snapshot and
    /// clears any earlier error.
    /// </summary>
    protected void RadioViewFile_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioViewFile.Checked)
        {
            PanelSourceImport.Visible = true;
            PanelSourceTree.Visible = false;
            DxButtonStep1Next.Visible = false;
            DxButtonStep1Run.Text = "View Snapshot";
            DxLabelStep1Error.Text = "";
        }
        else
        {
            PanelSourceImport.Visible = false;
            PanelSourceTree.Visible = true;
            DxButtonStep1Next.Visible = true;
        }
    }

    /// <summary>
    /// Mirror of RadioViewFile_CheckedChanged for tree mode. It shows the tree, brings back Next,
    /// relabels Run as Create Snapshot and clears any earlier error.
    /// </summary>
    protected void RadioTree_CheckedChanged(object sender, EventArgs e)
    {
        if (RadioTree.Checked)
        {
            PanelSourceImport.Visible = false;
            PanelSourceTree.Visible = true;
            DxButtonStep1Next.Visible = true;
            DxButtonStep1Run.Text = "Create Snapshot";
            DxLabelStep1Error.Text = "";
        }
        else
        {
            PanelSourceImport.Visible = true;
            PanelSourceTree.Visible = false;
            DxButtonStep1Next.Visible = false;
        }
    }

    /// <summary>
    /// Clears the session before redirecting, so a later visit builds a fresh SecuritySnapshotData
    /// and starts at Step 1. The Step 2 and Step 3 cancel buttons and the Exit button do the same.
    /// </summary>
    protected void DxButtonStep1Cancel_Click(object sender, EventArgs e)
    {
        ClearSessionState();

        RedirectToUrl("Default.aspx");
    }

    /// <summary>
    /// Step 1 Run. A file goes straight to the results screen. A web is snapshotted directly,
    /// skipping list and item selection.
    /// </summary>
    protected void DxButtonStep1Run_Click(object sender, EventArgs e)
    {
        if (ValidateStep1())
        {
            if (SessionDataObject.Source == SourceType.ViewFile)
            {
                SetupResults();
                SaveSessionState(SessionDataObject);
            }
            else
            {
                // A web that inherits its permissions is refused. The session is still saved, so
                // the selection made by ValidateStep1 is kept for the next postback.
                if (!SessionDataObject.PermSet.WebHasUniqueRoleAssignments)
                {
                    DxLabelStep1Error.Text = Assets.Resources.Global.SiteHasNoUniqueSecurityErrorMessage;
                    SaveSessionState(SessionDataObject);
                    return;
                }

                // The processing message is stored in session and passed to
                // DoLongRunningOperation, together with the trailing HTML and the feature URL to
                // refresh to. The action runs Process with the current feature and app manager and
                // then saves the session, so the refreshed request loads the processed object.
                SessionDataObject.ProcessLeadingHtml = FENSAREX.SharePoint.Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
                String leadingHtml = SessionDataObject.ProcessLeadingHtml;
                String trailingHtml = SessionDataObject.ProcessTrailingHtml;
                String autoRefreshUrl = CurrentUserFeature.Url;
                var isPageRefresh = true;
                Action action = () =>
                {
                    SessionDataObject.Process(CurrentUserFeature, CurrentAppManager, null);
                    SaveSessionState(SessionDataObject);
                };
                DoLongRunningOperation(leadingHtml, trailingHtml, autoRefreshUrl, isPageRefresh, action);
            }
        }
    }

    /// <summary>
    /// Moves to Step 2 when exactly one web is selected. The session is saved whether or not
    /// validation passed, so whatever ValidateStep1 stored carries into the next request.
    /// </summary>
    protected void DxButtonStep1Next_Click(object sender, EventArgs e)
    {
        if (ValidateStep1())
        {
            SetupStep2();
        }
        SaveSessionState(SessionDataObject);
    }

    protected void DxButtonStep2Cancel_Click(object sender, EventArgs e)
    {
        ClearSessionState();

        RedirectToUrl("Default.aspx");
    }

    /// <summary>
    /// Returns to Step 1. SetupStep1 sets WizardStep to 1 on the session object but does not save
    /// it.
    /// </summary>
    protected void DxButtonStep2Previous_Click(object sender, EventArgs e)
    {
        SetupStep1();
    }

    /// <summary>
    /// Step 2 Run snapshots the whole selected list.
    /// </summary>
    protected void DxButtonStep2Run_Click(object sender, EventArgs e)
    {
        // GetSelectedFieldValues returns the ListGuid of every selected row, so any count other
        // than one is rejected with its own message.
        List<object> values = DxGridViewStep2.GetSelectedFieldValues("ListGuid");
        if (values.Count == 0)
        {
            DxLabelStep2Error.Text = Assets.Resources.SecuritySnapshot.SnapshotListLibrarySelectionNoInputErrorMessage;
            SaveSessionState(SessionDataObject);
            return;
        }
        else if (values.Count > 1)
        {
            DxLabelStep2Error.Text = Assets.Resources.SecuritySnapshot.SnapshotListLibrarySelectionMultipleErrorMessage;
            SaveSessionState(SessionDataObject);
            return;
        }
        else
        {
            // The value is read through ToString, so the field may hold either a Guid or its text.
            SessionDataObject.PermSet.ListGuid = new Guid(values[0].ToString());
            // ProcessListSelection fills in the list details. The scope is then set to List before
            // the unique security test, so a refused list still leaves the scope marked List in
            // the saved session.
            SessionDataObject.ProcessListSelection(CurrentAppManager);

            SessionDataObject.PermSet.ObjectType = ObjectType.List;

            if (!SessionDataObject.PermSet.ListHasUniqueRoleAssignments)
            {
                DxLabelStep2Error.Text = Assets.Resources.Global.ListHasNoUniqueSecurityErrorMessage;
                SaveSessionState(SessionDataObject);
                return;
            }

            SessionDataObject.ProcessLeadingHtml = FENSAREX.SharePoint.Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
            String leadingHtml = SessionDataObject.ProcessLeadingHtml;
            String trailingHtml = SessionDataObject.ProcessTrailingHtml;
            String autoRefreshUrl = CurrentUserFeature.Url;
            var isPageRefresh = true;
            Action action = () =>
            {
                SessionDataObject.Process(CurrentUserFeature, CurrentAppManager, null);
                SaveSessionState(SessionDataObject);
            };
            DoLongRunningOperation(leadingHtml, trailingHtml, autoRefreshUrl, isPageRefresh, action);
        }
    }

    /// <summary>
    /// Step 2 Next requires exactly one list, like Run, but moves to Step 3 instead of
    /// snapshotting. Its error paths return without saving the session.
    /// </summary>
    protected void DxButtonStep2Next_Click(object sender, EventArgs e)
    {
        List<object> values = DxGridViewStep2.GetSelectedFieldValues("ListGuid");
        if (values.Count == 0)
        {
            DxLabelStep2Error.Text = Assets.Resources.SecuritySnapshot.SnapshotListLibrarySelectionNoInputErrorMessage;
            return;
        }
        else if (values.Count > 1)
        {
            DxLabelStep2Error.Text = Assets.Resources.SecuritySnapshot.SnapshotListLibrarySelectionMultipleErrorMessage;
            return;
        }
        else
        {
            SessionDataObject.PermSet.ListGuid = new Guid(values[0].ToString());
            SessionDataObject.ProcessListSelection(this.CurrentAppManager);

            // Counts the items flagged HasUniqueSecurity. A list whose items all inherit is
            // refused here, since ValidateStep3 would reject every item it offers.
            if (SessionDataObject.Items.Count(o => o.HasUniqueSecurity) == 0)
            {
                DxLabelStep2Error.Text = Assets.Resources.Global.ListHasNoItemsWithUniqueSecurityErrorMessage;
                return;
            }

            SessionDataObject.PermSet.ObjectType = ObjectType.List;

            SetupStep3();
            SaveSessionState(SessionDataObject);
        }
    }

    protected void DxButtonStep3Cancel_Click(object sender, EventArgs e)
    {
        ClearSessionState();

        RedirectToUrl("Default.aspx");
    }

    /// <summary>
    /// Goes back to Step 2, rebinding the list grid from session, and saves the step.
    /// </summary>
    protected void DxButtonStep3Previous_Click(object sender, EventArgs e)
    {
        SetupStep2();
        SaveSessionState(SessionDataObject);
    }

    /// <summary>
    /// Step 3 Run. Once ValidateStep3 accepts the selected item, the snapshot is processed through
    /// the same long-running pattern as the other Run buttons. When validation fails, the session
    /// is still saved.
    /// </summary>
    protected void DxButtonStep3Run_Click(object sender, EventArgs e)
    {
        if (ValidateStep3())
        {
            SessionDataObject.ProcessLeadingHtml = FENSAREX.SharePoint.Core.SPEM.Common.GetGeneralRequestIsBeingProcessedMessage(CurrentUserFeature.Title);
            String leadingHtml = SessionDataObject.ProcessLeadingHtml;
            String trailingHtml = SessionDataObject.ProcessTrailingHtml;
            String autoRefreshUrl = CurrentUserFeature.Url;
            var isPageRefresh = true;
            Action action = () =>
            {
                SessionDataObject.Process(CurrentUserFeature, CurrentAppManager, null);
                SaveSessionState(SessionDataObject);
            };
            DoLongRunningOperation(leadingHtml, trailingHtml, autoRefreshUrl, isPageRefresh, action);
        }
        else
        {
            SaveSessionState(SessionDataObject);
        }
    }

    /// <summary>
    /// Starts over by clearing the session and reloading the feature URL, which builds a new
    /// session object at Step 1.
    /// </summary>
    protected void DxButtonPostProcessNew_Click(object sender, EventArgs e)
    {
        ClearSessionState();

        RedirectToUrl(CurrentUserFeature.Url);
    }

    /// <summary>
    /// Leaves the feature for Default.aspx after clearing the session.
    /// </summary>
    protected void DxButtonPostProcessExit_Click(object sender, EventArgs e)
    {
        ClearSessionState();

        RedirectToUrl("Default.aspx");
    }

    /// <summary>
    /// Limits checkboxes in the Step 1 tree to site and web nodes. Nodes of any other NodeData type
    /// cannot be checked, and nodes without NodeData keep their defaults.
    /// </summary>
    protected void DxTreeViewFarmTree_NodeDataBound(object source, DevExpress.Web.ASPxTreeView.TreeViewNodeEventArgs e)
    {
        DevExpress.Web.ASPxTreeView.TreeViewNode node = e.Node;
        if (node.DataItem != null && node.DataItem is NodeData)
        {
            NodeData data = (NodeData)node.DataItem;
            if ((data.Type != NodeDataType.Site) && (data.Type != NodeDataType.Web))
                node.AllowCheck = false;
        }
    }

    protected void DxTreeListStep3_HtmlRowPrepared(object sender, DevExpress.Web.ASPxTreeList.TreeListHtmlRowEventArgs e)
    {
    }

    /// <summary>
    /// Downloads the current snapshot as XML. The file name gets a scope prefix, so a site snapshot
    /// saves as Site_SnapshotPermissions.xml. A scope outside the three known ones keeps the bare
    /// name.
    /// </summary>
    protected void DxButtonPostProcessSave_Click(object sender, EventArgs e)
    {
        String fileName = ExportFileName;
        if (SessionDataObject.PermSet.ObjectType == ObjectType.Site)
            fileName = "Site_" + fileName;
        else if (SessionDataObject.PermSet.ObjectType == ObjectType.List)
            fileName = "List_" + fileName;
        else if (SessionDataObject.PermSet.ObjectType == ObjectType.Item)
            fileName = "Item_" + fileName;

        // The seven Include flags are copied from the checkboxes onto the permission set before
        // Export is called.
        SessionDataObject.PermSet.IncludeWebAppPolicyRoles = DxCheckPolicyRoles.Checked;
        SessionDataObject.PermSet.IncludeWebAppPolicies = DxCheckPolicies.Checked;
        SessionDataObject.PermSet.IncludeSiteAdministrators = DxCheckSiteAdmins.Checked;
        SessionDataObject.PermSet.IncludeRoleDefinitions = DxCheckRoleDefs.Checked;
        SessionDataObject.PermSet.IncludeUsers = DxCheckUsers.Checked;
        SessionDataObject.PermSet.IncludeGroups = DxCheckGroups.Checked;
        SessionDataObject.PermSet.IncludeRoleAssignments = DxCheckPermissions.Checked;

        // Export returns an XmlDocument built from the permission set, and OuterXml serialises it
        // as one string.
        System.Xml.XmlDocument exportDoc = SessionDataObject.PermSet.Export();
        // Encoding.UTF8.GetBytes writes no byte order mark. ValidateStep1 strips one anyway when a
        // file is read back.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(exportDoc.OuterXml);

        // Headers are set before the bytes are written. Flush and Close then end the response, so
        // no page markup follows the XML.
        Response.ContentType = "application/xml";
        Response.AppendHeader("content-disposition", "attachment; filename=" + fileName);
        Response.BinaryWrite(bytes);
        Response.Flush();
        Response.Close();
    }

    /// <summary>
    /// Fills the policy role popup for the GUID sent as the callback parameter. Controls are
    /// addressed by ID string, and the grant and deny boxes of each permission are set from
    /// separate flags, so both can be ticked at once. An unknown key sets nothing, and any error is
    /// swallowed.
    /// </summary>
    protected void DxCallbackPanelPolicyRoleDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            // e.Parameter carries the key from the client. new Guid throws on a malformed value,
            // and the empty catch below absorbs it.
            Guid pkey = new Guid(e.Parameter);
            PolicyRoleData data = SessionDataObject.PermSet.GetPolicyRole(pkey);
            if (data != null)
            {
                DxCallbackPanelPolicyRoleDetails.SetImageValue("DxImagePolicyRole", data.ImageUrl);
                DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleName", data.Name);
                DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleType", data.PolicyRoleTypeName);
                DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleDescription", data.Description);
                DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleIsSiteAdmin", data.IsSiteAdmin.ToString());
                DxCallbackPanelPolicyRoleDetails.SetLabelValue("DxTextPolicyRoleIsSiteAuditor", data.IsSiteAuditor.ToString());

                //List Permissions Grant
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantAddItems", data.HasListPermissionsGrantAddItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantApproveItems", data.HasListPermissionsGrantApproveItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantCreateAlerts", data.HasListPermissionsGrantCreateAlerts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantDeleteItems", data.HasListPermissionsGrantDeleteItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantDeleteVersions", data.HasListPermissionsGrantDeleteVersions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantEditItems", data.HasListPermissionsGrantEditItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantManageLists", data.HasListPermissionsGrantManageLists);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantOpenItems", data.HasListPermissionsGrantOpenItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantOverrideCheckOut", data.HasListPermissionsGrantOverrideCheckOut);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantViewApplicationPages", data.HasListPermissionsGrantViewApplicationPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantViewItems", data.HasListPermissionsGrantViewItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantViewVersions", data.HasListPermissionsGrantViewVersions);

                //List Permissions Deny
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyAddItems", data.HasListPermissionsDenyAddItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyApproveItems", data.HasListPermissionsDenyApproveItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyCreateAlerts", data.HasListPermissionsDenyCreateAlerts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyDeleteItems", data.HasListPermissionsDenyDeleteItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyDeleteVersions", data.HasListPermissionsDenyDeleteVersions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyEditItems", data.HasListPermissionsDenyEditItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyManageLists", data.HasListPermissionsDenyManageLists);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyOpenItems", data.HasListPermissionsDenyOpenItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyOverrideCheckOut", data.HasListPermissionsDenyOverrideCheckOut);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyViewApplicationPages", data.HasListPermissionsDenyViewApplicationPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyViewItems", data.HasListPermissionsDenyViewItems);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyViewVersions", data.HasListPermissionsDenyViewVersions);

                //Personal Permissions Grant
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantAddRemovePersonalWebParts", data.HasPersonalPermissionsGrantAddRemovePersonalWebParts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantManagePersonalViews", data.HasPersonalPermissionsGrantManagePersonalViews);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantUpdatePersonalWebParts", data.HasPersonalPermissionsGrantUpdatePersonalWebParts);

                //Personal Permissions Deny
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyAddRemovePersonalWebParts", data.HasPersonalPermissionsDenyAddRemovePersonalWebParts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyManagePersonalViews", data.HasPersonalPermissionsDenyManagePersonalViews);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyUpdatePersonalWebParts", data.HasPersonalPermissionsDenyUpdatePersonalWebParts);

                //Site Permissions Grant
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantAddEditPages", data.HasSitePermissionsGrantAddEditPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantApplyStyleSheets", data.HasSitePermissionsGrantApplyStyleSheets);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantApplyThemes", data.HasSitePermissionsGrantApplyThemes);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantBrowseDirectories", data.HasSitePermissionsGrantBrowseDirectories);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantBrowseUserInfo", data.HasSitePermissionsGrantBrowseUserInfo);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantCreateGroups", data.HasSitePermissionsGrantCreateGroups);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantCreateSubSites", data.HasSitePermissionsGrantCreateSubSites);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantEditPersonalUserInfo", data.HasSitePermissionsGrantEditPersonalUserInfo);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantEnumeratePermissions", data.HasSitePermissionsGrantEnumeratePermissions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantManageAlerts", data.HasSitePermissionsGrantManageAlerts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantManagePermissions", data.HasSitePermissionsGrantManagePermissions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantManageWebSite", data.HasSitePermissionsGrantManageWebSite);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantOpen", data.HasSitePermissionsGrantOpen);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantUseClientIntegrationFeatures", data.HasSitePermissionsGrantUseClientIntegrationFeatures);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantUseRemoteInterfaces", data.HasSitePermissionsGrantUseRemoteInterfaces);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantUseSelfServiceSiteCreation", data.HasSitePermissionsGrantUseSelfServiceSiteCreation);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantViewPages", data.HasSitePermissionsGrantViewPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleGrantViewUsageData", data.HasSitePermissionsGrantViewUsageData);

                //Site Permissions Deny
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyAddEditPages", data.HasSitePermissionsDenyAddEditPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyApplyStyleSheets", data.HasSitePermissionsDenyApplyStyleSheets);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyApplyThemes", data.HasSitePermissionsDenyApplyThemes);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyBrowseDirectories", data.HasSitePermissionsDenyBrowseDirectories);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyBrowseUserInfo", data.HasSitePermissionsDenyBrowseUserInfo);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyCreateGroups", data.HasSitePermissionsDenyCreateGroups);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyCreateSubSites", data.HasSitePermissionsDenyCreateSubSites);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyEditPersonalUserInfo", data.HasSitePermissionsDenyEditPersonalUserInfo);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyEnumeratePermissions", data.HasSitePermissionsDenyEnumeratePermissions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyManageAlerts", data.HasSitePermissionsDenyManageAlerts);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyManagePermissions", data.HasSitePermissionsDenyManagePermissions);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyManageWebSite", data.HasSitePermissionsDenyManageWebSite);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyOpen", data.HasSitePermissionsDenyOpen);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyUseClientIntegrationFeatures", data.HasSitePermissionsDenyUseClientIntegrationFeatures);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyUseRemoteInterfaces", data.HasSitePermissionsDenyUseRemoteInterfaces);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyUseSelfServiceSiteCreation", data.HasSitePermissionsDenyUseSelfServiceSiteCreation);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyViewPages", data.HasSitePermissionsDenyViewPages);
                DxCallbackPanelPolicyRoleDetails.SetNestedTabPageCheckBoxValue("DxPageControlPolicyRole", "DxCheckPolicyRoleDenyViewUsageData", data.HasSitePermissionsDenyViewUsageData);
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Fills the policy popup from the policy whose GUID is the callback parameter. A null lookup
    /// or any error leaves the labels unset, as in the other detail callbacks.
    /// </summary>
    protected void DxCallbackPanelPolicyDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            Guid pkey = new Guid(e.Parameter);
            PolicyData data = SessionDataObject.PermSet.GetPolicy(pkey);
            if (data != null)
            {
                DxCallbackPanelPolicyDetails.SetImageValue("DxImagePolicy", data.ImageUrl);
                DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyUserName", data.UserName);
                DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyDisplayName", data.DisplayName);
                DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyIsSystemUser", data.IsSystemUser.ToString());
                DxCallbackPanelPolicyDetails.SetLabelValue("DxTextPolicyPermissions", data.Permissions);
            }
        }
        catch { }
    }

    /// <summary>
    /// Fills the site administrator popup. The key is an integer, so a non-numeric parameter makes
    /// Convert.ToInt32 throw, and the catch leaves the panel unchanged. The email link displays the
    /// address and points to mailto: plus the same value.
    /// </summary>
    protected void DxCallbackPanelSiteAdminDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            // Site administrators are looked up by integer key, unlike policies and policy roles,
            // which use GUIDs.
            Int32 pkey = Convert.ToInt32(e.Parameter);
            UserData data = SessionDataObject.PermSet.GetSiteAdministrator(pkey);
            if (data != null)
            {
                DxCallbackPanelSiteAdminDetails.SetImageValue("DxImageSiteAdmin", data.ImageUrl);
                DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminLoginName", data.LoginName);
                DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminName", data.Name);
                DxCallbackPanelSiteAdminDetails.SetHyperLinkValue("DxLinkSiteAdminEmail", data.Email, String.Format("mailto:{0}", data.Email));
                DxCallbackPanelSiteAdminDetails.SetLabelValue("DxTextSiteAdminNotes", data.Notes);
            }
        }
        catch { }
    }

    /// <summary>
    /// Fills the permission level popup. Role definitions expose one flag per permission, so each
    /// permission has a single checkbox, grouped as list, personal and site permissions.
    /// </summary>
    protected void DxCallbackPanelRoleDefDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            Int32 pkey = Convert.ToInt32(e.Parameter);
            RoleDefinitionData data = SessionDataObject.PermSet.GetRoleDefinition(pkey);
            if (data != null)
            {
                DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefName", data.Name);
                DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefHidden", data.Hidden.ToString());
                DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefType", data.RoleDefinitionTypeName);
                DxCallbackPanelRoleDefDetails.SetLabelValue("DxTextRoleDefDescription", data.Description);

                //List Permissions Grant
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefAddItems", data.HasListPermissionsAddItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefApproveItems", data.HasListPermissionsApproveItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefCreateAlerts", data.HasListPermissionsCreateAlerts);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefDeleteItems", data.HasListPermissionsDeleteItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefDeleteVersions", data.HasListPermissionsDeleteVersions);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefEditItems", data.HasListPermissionsEditItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefManageLists", data.HasListPermissionsManageLists);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefOpenItems", data.HasListPermissionsOpenItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefOverrideCheckOut", data.HasListPermissionsOverrideCheckOut);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefViewApplicationPages", data.HasListPermissionsViewApplicationPages);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefViewItems", data.HasListPermissionsViewItems);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefViewVersions", data.HasListPermissionsViewVersions);

                //Personal Permissions Grant
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefAddRemovePersonalWebParts", data.HasPersonalPermissionsAddRemovePersonalWebParts);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefManagePersonalViews", data.HasPersonalPermissionsManagePersonalViews);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefUpdatePersonalWebParts", data.HasPersonalPermissionsUpdatePersonalWebParts);

                //Site Permissions Grant
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefAddEditPages", data.HasSitePermissionsAddEditPages);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefApplyStyleSheets", data.HasSitePermissionsApplyStyleSheets);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefApplyThemes", data.HasSitePermissionsApplyThemes);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefBrowseDirectories", data.HasSitePermissionsBrowseDirectories);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefBrowseUserInfo", data.HasSitePermissionsBrowseUserInfo);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefCreateGroups", data.HasSitePermissionsCreateGroups);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefCreateSubSites", data.HasSitePermissionsCreateSubSites);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefEditPersonalUserInfo", data.HasSitePermissionsEditPersonalUserInfo);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefEnumeratePermissions", data.HasSitePermissionsEnumeratePermissions);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefManageAlerts", data.HasSitePermissionsManageAlerts);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefManagePermissions", data.HasSitePermissionsManagePermissions);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefManageWebSite", data.HasSitePermissionsManageWebSite);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefOpen", data.HasSitePermissionsOpen);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefUseClientIntegrationFeatures", data.HasSitePermissionsUseClientIntegrationFeatures);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefUseRemoteInterfaces", data.HasSitePermissionsUseRemoteInterfaces);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefUseSelfServiceSiteCreation", data.HasSitePermissionsUseSelfServiceSiteCreation);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefViewPages", data.HasSitePermissionsViewPages);
                DxCallbackPanelRoleDefDetails.SetNestedTabPageCheckBoxValue("DxPageControlRoleDef", "DxCheckRoleDefViewUsageData", data.HasSitePermissionsViewUsageData);
            }
        }
        catch { }
    }

    /// <summary>
    /// Fills the user popup from the user with the given integer key. The site admin and auditor
    /// flags are shown through bool ToString as True or False text.
    /// </summary>
    protected void DxCallbackPanelUserDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            Int32 pkey = Convert.ToInt32(e.Parameter);
            UserData data = SessionDataObject.PermSet.GetUser(pkey);
            if (data != null)
            {
                DxCallbackPanelUserDetails.SetImageValue("DxImageUser", data.ImageUrl);
                DxCallbackPanelUserDetails.SetLabelValue("DxTextUserLoginName", data.LoginName);
                DxCallbackPanelUserDetails.SetLabelValue("DxTextUserName", data.Name);
                DxCallbackPanelUserDetails.SetHyperLinkValue("DxLinkUserEmail", data.Email, String.Format("mailto:{0}", data.Email));
                DxCallbackPanelUserDetails.SetLabelValue("DxTextUserIsSiteAdmin", data.IsSiteAdmin.ToString());
                DxCallbackPanelUserDetails.SetLabelValue("DxTextUserIsSiteAuditor", data.IsSiteAuditor.ToString());
                DxCallbackPanelUserDetails.SetLabelValue("DxTextUserNotes", data.Notes);
            }
        }
        catch
        { }
    }

    /// <summary>
    /// Fills the group popup. The image shows the owner's type through OwnerImageUrl, and the
    /// owner's email becomes a mailto link.
    /// </summary>
    protected void DxCallbackPanelGroupDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            Int32 pkey = Convert.ToInt32(e.Parameter);
            GroupData data = SessionDataObject.PermSet.GetGroup(pkey);
            if (data != null)
            {
                DxCallbackPanelGroupDetails.SetImageValue("DxImageRoleAssignmentOwnerType", data.OwnerImageUrl);
                DxCallbackPanelGroupDetails.SetLabelValue("DxTextGroupName", data.Name);
                DxCallbackPanelGroupDetails.SetLabelValue("DxTextGroupOwnerLoginName", data.OwnerLoginName);
                DxCallbackPanelGroupDetails.SetLabelValue("DxTextGroupOwnerName", data.OwnerName);
                DxCallbackPanelGroupDetails.SetHyperLinkValue("DxLinkGroupOwnerEmail", data.OwnerEmail, String.Format("mailto:{0}", data.OwnerEmail));
                DxCallbackPanelGroupDetails.SetLabelValue("DxTextGroupOwnerType", data.OwnerType.ToString());
                DxCallbackPanelGroupDetails.SetLabelValue("DxTextGroupDescription", data.Description);
            }
        }
        catch { }
    }

    /// <summary>
    /// Fills the role assignment popup for the given integer key with the member's image, login,
    /// name, email link and permissions text.
    /// </summary>
    protected void DxCallbackPanelRoleAssignmentDetails_Callback(object source, DevExpress.Web.ASPxClasses.CallbackEventArgsBase e)
    {
        try
        {
            Int32 pkey = Convert.ToInt32(e.Parameter);
            RoleAssignmentData data = SessionDataObject.PermSet.GetRoleAssignment(pkey);
            if (data != null)
            {
                DxCallbackPanelRoleAssignmentDetails.SetImageValue("DxImageRoleAssignmentMemberType", data.ImageUrl);
                DxCallbackPanelRoleAssignmentDetails.SetLabelValue("DxTextRoleAssignmentMemberLoginName", data.MemberLoginName);
                DxCallbackPanelRoleAssignmentDetails.SetLabelValue("DxTextRoleAssignmentMemberName", data.MemberName);
                DxCallbackPanelRoleAssignmentDetails.SetHyperLinkValue("DxLinkRoleAssignmentMemberEmail", data.MemberEmail, String.Format("mailto:{0}", data.MemberEmail));
                DxCallbackPanelRoleAssignmentDetails.SetLabelValue("DxTextRoleAssignmentPermissions", data.Permissions);
            }
        }
        catch { }
    }

    /// <summary>
    /// The schedule popup's window callback prepares the scheduler control each time the popup
    /// requests it.
    /// </summary>
    protected void DxPopupWindowSchedule_WindowCallback(object source, DevExpress.Web.ASPxPopupControl.PopupWindowCallbackArgs e)
    {
        InitScheduleProps();
    }

    /// <summary>
    /// Saves a schedule for the current report. The active tab is recorded and the session saved
    /// first, and then a schedule session is created from the existing session for the current
    /// login, so the stored copy carries the report name and title.
    /// </summary>
    protected void DxButtonScheduleSave_Click(object sender, EventArgs e)
    {
        SetSessionReportValues();

        // The returned id links the stored schedule to the copied session.
        var reportSessionId = Process.CreateScheduleSessionFromExistingSession(CurrentUser.Login);
        var schedule = CtrlFeatureSchedulerMain.GetSchedule();

        ExtendedFeatureSchedule featureSchedule = new ExtendedFeatureSchedule();

        featureSchedule.DestinationAddress = CtrlFeatureSchedulerMain.Destination;
        featureSchedule.FeatureId = CurrentUserFeature.FeatureID;
        featureSchedule.Owner = CurrentUser.Login;
        featureSchedule.ReportSessionId = reportSessionId;
        featureSchedule.Schedule = schedule;

        // The control's flag picks email delivery. Otherwise the destination is treated as a
        // document library.
        if (CtrlFeatureSchedulerMain.IsDestinationEmail)
        {
            featureSchedule.DestinationType = FeatureScheduleDestinationType.Email;
        }
        else
        {
            featureSchedule.DestinationType = FeatureScheduleDestinationType.DocumentLibrary;
        }

        Process.SaveFeatureSchedule(featureSchedule);

        // Clears the popup's show-on-load setting so that it stays closed when the page next
        // renders.
        DxPopupWindowSchedule.ShowOnPageLoad = false;
    }
    #endregion
}
}
