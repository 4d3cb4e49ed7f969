/*
 * Declares the server controls and one state field of the SecurityCompare page, a partial class
 * built on FeatureBasePage. Every control field is protected and starts null. It holds a control
 * only once the page framework binds one whose ID equals the field name, so renaming a field
 * without renaming that ID leaves it null at run time. The controls fall into groups declared in a
 * fixed order: eight detail popups that each set a source value beside a target value, two
 * snapshot popups (source and target), one panel per wizard step from Step1 to Step6, and a
 * results panel. The private propSessionDataObject is the only field that is not a control; it is
 * the state the page's members share. Field types are written fully qualified, so they resolve
 * even though the DevExpress.Web.ASPxEditors and DevExpress.Web.ASPxTabControl namespaces are not
 * imported.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxPopupControl;
using DevExpress.Web.ASPxTreeList;
using DevExpress.Web.ASPxCallbackPanel;
using DevExpress.Web.ASPxTreeView;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;
using FENSAREX.SharePoint.WebApp.SPEM.Session;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
	/// <summary>
	/// SecurityCompare class
	/// </summary>
	public partial class SecurityCompare : FeatureBasePage
	{
		/// <summary>
		/// It is private, so only members of SecurityCompare can read or set it. It starts null, so
		/// any member that reads it must handle null until something assigns it. Its type comes
		/// from this application's Session namespace, unlike every other field, which is a
		/// DevExpress or System.Web control.
		/// </summary>
		private FENSAREX.SharePoint.WebApp.SPEM.Session.SecurityCompareData propSessionDataObject = null;

		//
		// Policy Role details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowPolicyRoleDetails = null;
		/// <summary>
		/// The callback panel is the content host of the policy role popup. Every label, image,
		/// check box and page control declared from here to the next popup carries PolicyRole in
		/// its name and belongs to this popup. An ASPxCallbackPanel reloads its contents through a
		/// callback instead of a full postback, so whatever fills these controls can change the
		/// popup without reposting the rest of the page.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelPolicyRoleDetails = null;
		/// <summary>
		/// These two titles head the popup's two value columns. Every later row puts one
		/// DxText...Source label under the source title and its DxText...Target twin under the
		/// target title, so the two columns line up row by row.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetTitle = null;
		/// <summary>
		/// Each property row uses four controls in a fixed order: image, caption label, source
		/// value label, target value label. Name, Type, Description, IsSiteAdmin and IsSiteAuditor
		/// all follow that order. For example, the Name row is DxImagePolicyRoleName,
		/// DxLabelPolicyRoleName, DxTextPolicyRoleSourceName and DxTextPolicyRoleTargetName.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleSourceName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleTargetName = null;
		/// <summary>
		/// The Type row keeps the same four-control order: image, caption, source value, then
		/// target value.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleSourceType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleTargetType = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleSourceDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleTargetDescription = null;
		/// <summary>
		/// The IsSiteAdmin row and the IsSiteAuditor row after it follow the same four-part layout
		/// as Name. Their values are ASPxLabel controls, not check boxes, so a flag is shown as
		/// text on each side.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleSourceIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleTargetIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleSourceIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyRoleTargetIsSiteAuditor = null;
		/// <summary>
		/// The Rights row has only an image and a caption and no source or target text labels. Its
		/// values are spread over the check boxes inside DxPageControlPolicyRole instead.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyRoleRights = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleRights = null;
		/// <summary>
		/// This page control holds the rights check boxes. Three sets of title labels split them,
		/// by position, into a list group, a site group and a personal group. Each set has four
		/// titles, because a policy role shows grant and deny separately for both the source side
		/// and the target side.
		/// </summary>
		protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlPolicyRole = null;
		/// <summary>
		/// The list group's titles are source grant, source deny, target grant and target deny.
		/// Their order matches the column order of the check boxes in each right's block below.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourceListPermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourceListPermissionsDenyTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetListPermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetListPermissionsDenyTitle = null;
		/// <summary>
		/// Each right uses five controls in a fixed order: source grant box, source deny box,
		/// shared caption label, target grant box, target deny box. For example, ManageLists is
		/// DxCheckPolicyRoleSourceGrantManageLists, DxCheckPolicyRoleSourceDenyManageLists,
		/// DxLabelPolicyRoleManageLists, DxCheckPolicyRoleTargetGrantManageLists and
		/// DxCheckPolicyRoleTargetDenyManageLists. Across 33 rights that makes 132 check boxes and
		/// 33 captions.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyManageLists = null;
		/// <summary>
		/// The same five-control block repeats for every list right. Counting ManageLists, there
		/// are twelve: ManageLists, OverrideCheckOut, AddItems, EditItems, DeleteItems, ViewItems,
		/// ApproveItems, OpenItems, ViewVersions, DeleteVersions, CreateAlerts and
		/// ViewApplicationPages.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyDeleteItems = null;
		/// <summary>
		/// The ViewItems block sits between DeleteItems and ApproveItems. Only the name suffix
		/// tells one block from another, so a misspelt suffix binds nothing.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyApproveItems = null;
		/// <summary>
		/// OpenItems is a list right. It is a different block from the site right named Open
		/// declared further down, which has no Items suffix, so keep the two apart when mapping
		/// values to boxes.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyCreateAlerts = null;
		/// <summary>
		/// ViewApplicationPages is the last list right. The site group's titles follow it directly.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyViewApplicationPages = null;
		/// <summary>
		/// These are the site group's four titles, in the same source grant, source deny, target
		/// grant, target deny order as the list titles. Each right block after them keeps the
		/// five-control order.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourceSitePermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourceSitePermissionsDenyTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetSitePermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetSitePermissionsDenyTitle = null;
		/// <summary>
		/// The site group covers eighteen rights by position: ManagePermissions, ViewUsageData,
		/// CreateSubSites, ManageWebSite, AddEditPages, ApplyThemes, ApplyStyleSheets,
		/// CreateGroups, BrowseDirectories, UseSelfServiceSiteCreation, ViewPages,
		/// EnumeratePermissions, BrowseUserInfo, ManageAlerts, UseRemoteInterfaces,
		/// UseClientIntegrationFeatures, Open and EditPersonalUserInfo.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyBrowseDirectories = null;
		/// <summary>
		/// UseSelfServiceSiteCreation has the longest suffix in the group. Its five field names
		/// must be matched exactly, because binding works by ID.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyUseClientIntegrationFeatures = null;
		/// <summary>
		/// The Open block is separate from the OpenItems block in the list group. Both keep the
		/// grant/deny layout.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyOpen = null;
		/// <summary>
		/// EditPersonalUserInfo is declared before the personal titles. By position it belongs to
		/// the site group, even though its name contains Personal.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyEditPersonalUserInfo = null;
		/// <summary>
		/// These are the personal group's four titles, again in source grant, source deny, target
		/// grant, target deny order.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourcePersonalPermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleSourcePersonalPermissionsDenyTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetPersonalPermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleTargetPersonalPermissionsDenyTitle = null;
		/// <summary>
		/// The personal group holds three rights: ManagePersonalViews, AddRemovePersonalWebParts
		/// and UpdatePersonalWebParts. That brings the total to 12 list, 18 site and 3 personal
		/// rights.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyManagePersonalViews = null;
		/// <summary>
		/// AddRemovePersonalWebParts keeps the five-control order: source grant, source deny,
		/// caption, target grant, target deny.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyAddRemovePersonalWebParts = null;
		/// <summary>
		/// UpdatePersonalWebParts is the last block of the policy role popup. The policy popup's
		/// fields start right after it.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceGrantUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleSourceDenyUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyRoleUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetGrantUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckPolicyRoleTargetDenyUpdatePersonalWebParts = null;

		//
		// Policy details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowPolicyDetails = null;
		/// <summary>
		/// This callback panel hosts the policy popup. The popup has the same source and target
		/// titles but no page control, and it has four rows: UserName, DisplayName, IsSystemUser
		/// and Permissions. Each row is image, caption, source text, target text.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelPolicyDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicySourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyTargetTitle = null;
		/// <summary>
		/// The UserName row is DxImagePolicyUserName, DxLabelPolicyUserName,
		/// DxTextPolicySourceUserName and DxTextPolicyTargetUserName, in that order.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicySourceUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyTargetUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyDisplayName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyDisplayName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicySourceDisplayName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyTargetDisplayName = null;
		/// <summary>
		/// IsSystemUser is shown as a text label on each side, not as a check box.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyIsSystemUser = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyIsSystemUser = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicySourceIsSystemUser = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyTargetIsSystemUser = null;
		/// <summary>
		/// Here Permissions is one text label per side. It is not the per-right check box grid used
		/// by the policy role and role definition popups, so this row holds the whole value as
		/// text.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePolicyPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPolicyPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicySourcePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPolicyTargetPermissions = null;

		//
		// Site Admin details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSiteAdminDetails = null;
		/// <summary>
		/// This callback panel hosts the site admin popup. It has four rows: LoginName, Name, Email
		/// and Notes, each image, caption, then the source and target values.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelSiteAdminDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminTargetTitle = null;
		/// <summary>
		/// The LoginName row opens the site admin layout, in the order image, caption, source
		/// label, target label.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSiteAdminLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminSourceLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminTargetLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSiteAdminName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminSourceName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminTargetName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSiteAdminEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminEmail = null;
		/// <summary>
		/// Email values are ASPxHyperLink controls, not ASPxLabel, so each side carries both
		/// displayed text and a navigation target. Code that fills this row sets hyperlink
		/// properties, not just a label's Text.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteAdminSourceEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteAdminTargetEmail = null;
		/// <summary>
		/// Notes is the last site admin row and uses plain labels on both sides.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSiteAdminNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteAdminNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminSourceNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteAdminTargetNotes = null;

		//
		// Role Definition details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowRoleDefDetails = null;
		/// <summary>
		/// This callback panel hosts the role definition popup. Its rows are Name, Hidden, Type,
		/// Description and Permissions, and the Permissions row again has only image and caption,
		/// because its values live in DxPageControlRoleDef.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelRoleDefDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefTargetTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleDefName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefSourceName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefTargetName = null;
		/// <summary>
		/// Hidden is shown as a text label per side. The row layout matches Name: image, caption,
		/// source, target.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleDefHidden = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefHidden = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefSourceHidden = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefTargetHidden = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleDefType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefSourceType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefTargetType = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleDefDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefSourceDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleDefTargetDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleDefPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefPermissions = null;
		/// <summary>
		/// Unlike the policy role page control, each right here has a single check box per side and
		/// no grant/deny split. A block is source box, caption, target box. For example,
		/// ManageLists is DxCheckRoleDefSourceManageLists, DxLabelRoleDefManageLists and
		/// DxCheckRoleDefTargetManageLists. The 33 rights give 66 check boxes.
		/// </summary>
		protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlRoleDef = null;
		/// <summary>
		/// The list group has one title per side, because there is no separate deny column.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefSourceListPermissionsTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefTargetListPermissionsTitle = null;
		/// <summary>
		/// The twelve list rights follow in the same order as in the policy role popup, from
		/// ManageLists to ViewApplicationPages, three controls each.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetManageLists = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetOverrideCheckOut = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetAddItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetEditItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetDeleteItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetViewItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApproveItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetApproveItems = null;
		/// <summary>
		/// OpenItems is again distinct from the site right Open declared later.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetOpenItems = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetViewVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetDeleteVersions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetCreateAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewApplicationPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetViewApplicationPages = null;
		/// <summary>
		/// The site group has only a Grant title per side, matching the single check box column.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefSourceSitePermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefTargetSitePermissionsGrantTitle = null;
		/// <summary>
		/// The eighteen site rights follow, from ManagePermissions to EditPersonalUserInfo, in the
		/// same order as the policy role popup's site group.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetManagePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetViewUsageData = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetCreateSubSites = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetManageWebSite = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetAddEditPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetApplyThemes = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetApplyStyleSheets = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetCreateGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetBrowseDirectories = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetUseSelfServiceSiteCreation = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetViewPages = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetEnumeratePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetBrowseUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetManageAlerts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetUseRemoteInterfaces = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUseClientIntegrationFeatures = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetUseClientIntegrationFeatures = null;
		/// <summary>
		/// Open in this group is a separate right from OpenItems above.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefOpen = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetOpen = null;
		/// <summary>
		/// As in the policy role popup, EditPersonalUserInfo comes before the personal titles, so
		/// by position it sits in the site group.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefEditPersonalUserInfo = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetEditPersonalUserInfo = null;
		/// <summary>
		/// The personal group titles are Grant only, one per side.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefSourcePersonalPermissionsGrantTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefTargetPersonalPermissionsGrantTitle = null;
		/// <summary>
		/// The personal rights are ManagePersonalViews, AddRemovePersonalWebParts and
		/// UpdatePersonalWebParts, three controls each.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetManagePersonalViews = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefAddRemovePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetAddRemovePersonalWebParts = null;
		/// <summary>
		/// UpdatePersonalWebParts closes the role definition popup. The user popup's fields follow.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefSourceUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleDefUpdatePersonalWebParts = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckRoleDefTargetUpdatePersonalWebParts = null;

		//
		// User details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserDetails = null;
		/// <summary>
		/// This callback panel hosts the user popup. It has seven rows: LoginName, Name, Email,
		/// IsDomainGroup, IsSiteAdmin, IsSiteAuditor and Notes, each image, caption, source value,
		/// target value.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserTargetTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetName = null;
		/// <summary>
		/// The Email row uses ASPxHyperLink for both sides, as the site admin popup does.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkUserSourceEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkUserTargetEmail = null;
		/// <summary>
		/// IsDomainGroup, IsSiteAdmin and IsSiteAuditor are text labels per side, with no check
		/// boxes.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserIsDomainGroup = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserIsDomainGroup = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceIsDomainGroup = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetIsDomainGroup = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetIsSiteAdmin = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceIsSiteAuditor = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetIsSiteAuditor = null;
		/// <summary>
		/// Notes is the last user row.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageUserNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserSourceNotes = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserTargetNotes = null;

		//
		// Group details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowGroupDetails = null;
		/// <summary>
		/// This callback panel hosts the group popup. It has six rows: Name, OwnerName,
		/// OwnerLoginName, OwnerEmail, OwnerType and Description, in the usual image, caption,
		/// source, target order.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelGroupDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupTargetTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupSourceName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupTargetName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupOwnerName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupSourceOwnerName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupTargetOwnerName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupOwnerLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupSourceOwnerLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupTargetOwnerLoginName = null;
		/// <summary>
		/// OwnerEmail uses hyperlinks on both sides, like every Email row on this page.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupOwnerEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkGroupSourceOwnerEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkGroupTargetOwnerEmail = null;
		/// <summary>
		/// OwnerType is a text label per side.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupOwnerType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupOwnerType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupSourceOwnerType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupTargetOwnerType = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageGroupDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupSourceDescription = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupTargetDescription = null;

		//
		// Role assignment details Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowRoleAssignmentDetails = null;
		/// <summary>
		/// This callback panel hosts the role assignment popup. It has five rows: MemberName,
		/// MemberLoginName, MemberEmail, MemberType and Permissions.
		/// </summary>
		protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelRoleAssignmentDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentSourceTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentTargetTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentMemberName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentSourceMemberName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentTargetMemberName = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentMemberLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentSourceMemberLoginName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentTargetMemberLoginName = null;
		/// <summary>
		/// MemberEmail values are hyperlinks on both sides.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentMemberEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkRoleAssignmentSourceMemberEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkRoleAssignmentTargetMemberEmail = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentMemberType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentMemberType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentSourceMemberType = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentTargetMemberType = null;
		/// <summary>
		/// Here Permissions is a text label per side, as in the policy popup, with no check box
		/// grid.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageRoleAssignmentPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelRoleAssignmentPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentSourcePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextRoleAssignmentTargetPermissions = null;

		//
		// Source Snapshot Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSourceSnapshot = null;
		/// <summary>
		/// Four Panel controls (file, web, list and item) hold the details of where the source
		/// snapshot comes from. Each is its own panel, so each can be shown or hidden through its
		/// Visible property. A hidden panel renders none of its child controls.
		/// </summary>
		protected System.Web.UI.WebControls.Panel PanelSourceFileDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceTitleFile = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelSourceFileImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceFileName = null;
		/// <summary>
		/// The file panel shows only a name: title, image, caption, value.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelSourceFileName = null;
		protected System.Web.UI.WebControls.Panel PanelSourceWebDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceTitleWeb = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelSourceWebImage = null;
		/// <summary>
		/// The web panel has a Title pair and a Url pair. Its link field is named
		/// DxLinkItemPanelSourceWebUrl, and it must be used under that exact name.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceWebTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelSourceWebTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceWebUrl = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkItemPanelSourceWebUrl = null;
		protected System.Web.UI.WebControls.Panel PanelSourceListDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceTitleList = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelSourceListImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceListTitle = null;
		/// <summary>
		/// The list panel has a title label and a URL hyperlink, laid out like the web panel.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelSourceListTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceListUrl = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelSourceListUrl = null;
		protected System.Web.UI.WebControls.Panel PanelSourceItemDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceTitleItem = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelSourceItemImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceItemTitle = null;
		/// <summary>
		/// The item panel follows the same title-plus-URL pattern and closes the four location
		/// panels.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelSourceItemTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelSourceItemUrl = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelSourceItemUrl = null;
		/// <summary>
		/// Seven category rows follow, each image, check box, then label: PolicyRoles, Policies,
		/// SiteAdmins, RoleDefs, Users, Groups and Permissions. This is the same order as the seven
		/// results grids. The check box comes before its label here, whereas in the rights blocks
		/// the caption sits between the boxes.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourcePolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourcePolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourcePolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourcePolicies = null;
		/// <summary>
		/// The Policies row keeps the order image, check box, label.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourcePolicies = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourcePolicies = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourceSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourceSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourceRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourceRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourceUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourceUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourceGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourceGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourceGroups = null;
		/// <summary>
		/// Permissions is the seventh and last category row.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageSourcePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckSourcePermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSourcePermissions = null;
		/// <summary>
		/// The save button is the only button in the source snapshot popup.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSaveSourceSnapshot = null;

		//
		// Target Snapshot Popup Window Handling
		protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowTargetSnapshot = null;
		/// <summary>
		/// The target snapshot popup mirrors the source one control for control, with Target in
		/// place of Source in every name. Changes to one layout usually need the same change in the
		/// other.
		/// </summary>
		protected System.Web.UI.WebControls.Panel PanelTargetFileDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetTitleFile = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelTargetFileImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetFileName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelTargetFileName = null;
		protected System.Web.UI.WebControls.Panel PanelTargetWebDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetTitleWeb = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelTargetWebImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetWebTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelTargetWebTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetWebUrl = null;
		/// <summary>
		/// The target web link is named DxLinkItemPanelTargetWebUrl, matching the source naming.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkItemPanelTargetWebUrl = null;
		protected System.Web.UI.WebControls.Panel PanelTargetListDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetTitleList = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelTargetListImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetListTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelTargetListTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetListUrl = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelTargetListUrl = null;
		protected System.Web.UI.WebControls.Panel PanelTargetItemDetails = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetTitleItem = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImagePanelTargetItemImage = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetItemTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxTextPanelTargetItemTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPanelTargetItemUrl = null;
		protected DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkPanelTargetItemUrl = null;
		/// <summary>
		/// These are the same seven category rows, in the same order as in the source popup.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetPolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetPolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetPolicyRoles = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetPolicies = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetPolicies = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetPolicies = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetSiteAdmins = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetRoleDefs = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetUsers = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetGroups = null;
		protected DevExpress.Web.ASPxEditors.ASPxImage DxImageTargetPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckTargetPermissions = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTargetPermissions = null;
		/// <summary>
		/// This save button is the target twin of DxButtonSaveSourceSnapshot.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSaveTargetSnapshot = null;

		//
		// Step1 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep1Wizard = null;
		/// <summary>
		/// Each wizard step is its own Panel with MainTitle, Name and SubTitle labels at the top.
		/// Only the controls of a visible panel render, so showing a step comes down to panel
		/// visibility.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle = null;
		/// <summary>
		/// Step 1 offers two inputs, each a radio button followed by the panel it governs. The
		/// first is a FileUpload inside PanelSourceImport; the second is the ASPxTreeView inside
		/// PanelSourceTree.
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton RadioSourceImport = null;
		protected System.Web.UI.WebControls.Panel PanelSourceImport = null;
		/// <summary>
		/// FileSourceImport is a standard FileUpload, so its file only reaches the server on a
		/// postback from this page.
		/// </summary>
		protected System.Web.UI.WebControls.FileUpload FileSourceImport = null;
		protected System.Web.UI.WebControls.RadioButton RadioSourceTree = null;
		protected System.Web.UI.WebControls.Panel PanelSourceTree = null;
		/// <summary>
		/// This tree view is the alternative to importing a file for the source.
		/// </summary>
		protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainSource = null;
		/// <summary>
		/// Each step has its own error label, so a message set for one step does not show on
		/// another.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error = null;
		/// <summary>
		/// Step 1 has Cancel, Run and Next but no Previous, because it is the first step.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Run = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next = null;

		//
		// Step2 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep2Wizard = null;
		/// <summary>
		/// Step 2 adds a SubName label below the subtitle, which Step 5 does not have.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName = null;
		/// <summary>
		/// Step 2 shows its data in an ASPxGridView.
		/// </summary>
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep2 = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel = null;
		/// <summary>
		/// Step 2 has all four navigation buttons: Cancel, Previous, Run and Next.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Run = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next = null;

		//
		// Step3 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep3Wizard = null;
		/// <summary>
		/// Step 3 also has a SubName label and shows a tree list instead of a grid.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName = null;
		protected DevExpress.Web.ASPxTreeList.ASPxTreeList DxTreeListStep3 = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Error = null;
		/// <summary>
		/// Step 3 has Cancel, Previous and Next but no Run button.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Cancel = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Previous = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Next = null;

		//
		// Step4 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep4Wizard = null;
		/// <summary>
		/// Step 4 mirrors Step 1 for the target: the same radio, panel, FileUpload and tree view
		/// layout, with Target names.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubTitle = null;
		protected System.Web.UI.WebControls.RadioButton RadioTargetImport = null;
		protected System.Web.UI.WebControls.Panel PanelTargetImport = null;
		/// <summary>
		/// FileTargetImport is the target twin of FileSourceImport.
		/// </summary>
		protected System.Web.UI.WebControls.FileUpload FileTargetImport = null;
		protected System.Web.UI.WebControls.RadioButton RadioTargetTree = null;
		protected System.Web.UI.WebControls.Panel PanelTargetTree = null;
		protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainTarget = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4Error = null;
		/// <summary>
		/// Unlike Step 1, Step 4 also has a Previous button.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Cancel = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Previous = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Run = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Next = null;

		//
		// Step5 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep5Wizard = null;
		/// <summary>
		/// Step 5 uses an ASPxGridView, like Step 2, but has no SubName label.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5SubTitle = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep5 = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5Error = null;
		/// <summary>
		/// Step 5 has all four buttons: Cancel, Previous, Run and Next.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Cancel = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Previous = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Run = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Next = null;

		//
		// Step6 of Wizard
		protected System.Web.UI.WebControls.Panel PanelStep6Wizard = null;
		/// <summary>
		/// Step 6 shows an ASPxTreeList, like Step 3.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6MainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6Name = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6SubTitle = null;
		protected DevExpress.Web.ASPxTreeList.ASPxTreeList DxTreeListStep6 = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6Error = null;
		/// <summary>
		/// Step 6 has Cancel, Previous and Run but no Next, which makes it the last wizard panel.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep6Cancel = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep6Previous = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep6Run = null;

		//
		// Results of Wizard
		protected System.Web.UI.WebControls.Panel PanelResultsWizard = null;
		/// <summary>
		/// The results panel has an ASPxMenu used as a toolbar, then the usual title labels.
		/// </summary>
		protected DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarResults = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsMainTitle = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsName = null;
		protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultsSubTitle = null;
		/// <summary>
		/// The results page control holds seven grids in the same category order as the snapshot
		/// popups' check rows: policy roles, policies, site admins, role definitions, users, groups
		/// and permissions.
		/// </summary>
		protected DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlResults = null;
		/// <summary>
		/// Only the first two grid names carry a WebApp prefix. The remaining five are named by
		/// category alone.
		/// </summary>
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewWebAppPolicyRoles = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewWebAppPolicies = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSiteAdmins = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewRoleDefs = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewUsers = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewGroups = null;
		protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPermissions = null;
		/// <summary>
		/// These two buttons are the results view's access points to the source and target snapshot
		/// popups declared above.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonSourceSnapshotPopup = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonTargetSnapshotPopup = null;
		/// <summary>
		/// New and Exit are the results panel's own buttons. The results panel has no Previous
		/// button.
		/// </summary>
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonResultsNew = null;
		protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonResultsExit = null;
	}
}
