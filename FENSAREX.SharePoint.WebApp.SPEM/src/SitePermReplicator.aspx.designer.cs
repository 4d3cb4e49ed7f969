namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SitePermReplicator
    {
        protected global::System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubName;
        protected global::System.Web.UI.WebControls.RadioButton RadioSourceImport;
        protected global::System.Web.UI.WebControls.Panel PanelSourceImport;
        protected global::System.Web.UI.WebControls.FileUpload FileImport;
        protected global::System.Web.UI.WebControls.RadioButton RadioSourceTree;
        protected global::System.Web.UI.WebControls.Panel PanelSourceTree;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainSource;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;
        protected global::System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonRemoveSelectedPermissions;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonSavePermissionsSet;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep2;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next;
        protected global::System.Web.UI.WebControls.Panel PanelStep3Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainTarget;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Next;
        protected global::System.Web.UI.WebControls.Panel PanelPreProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubName;
        protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlStep4;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep3Permissions;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep3Sites;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Run;
        protected global::System.Web.UI.WebControls.Panel PanelPostProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep5;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5New;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Exit;
    }
}
