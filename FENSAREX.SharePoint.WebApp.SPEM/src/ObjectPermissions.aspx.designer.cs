namespace FENSAREX.SharePoint.WebApp.SPEM
{
  public partial class ObjectPermissions
  {
    protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowSchedule;
    protected global::DevExpress.Web.ASPxPopupControl.PopupControlContentControl PopupControlContentControlSchedule;
    protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlFeatureScheduler CtrlFeatureSchedulerMain;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleSave;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonScheduleCancel;
    protected global::DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelMain;
    protected global::System.Web.UI.WebControls.Panel PanelInput;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
    protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSitesError;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel1;
    protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton rdSopeObjectchildren;
    protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton rdSopeObjectUnique;
    protected global::DevExpress.Web.ASPxEditors.ASPxRadioButton rdSopeObject;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel ASPxLabel2;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLevel;
    protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageLevelSites;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckLevelSites;
    protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageLevelLists;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckLevelLists;
    protected global::DevExpress.Web.ASPxEditors.ASPxImage DxImageLevelItems;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckLevelItems;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLevelError;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSections;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionSecuritySettingsCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionPermissionLevelsCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionSecurityGroupMembershipCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionSharePointGroupMembershipCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionSiteCollectionAdministratorsCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxAuditSectionWebApplicationPoliciesCheckBox;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSectionError;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRun;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonSchedule;
    protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl ResultsPanelDiv;
    protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxResultsRoundPanel;
    protected global::DevExpress.Web.ASPxPanel.PanelContent PanelContent;
    protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelResultMessage;
    protected global::System.Web.UI.WebControls.TextBox TraceLog;
    protected global::System.Web.UI.WebControls.Button btnHidden;
  }
}
