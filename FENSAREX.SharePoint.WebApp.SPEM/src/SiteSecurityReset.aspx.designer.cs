namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class SiteSecurityReset
    {
        protected global::System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubName;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;
        protected global::System.Web.UI.WebControls.Panel PanelPreProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep2;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Run;
        protected global::System.Web.UI.WebControls.Panel PanelPostProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewStep3;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3New;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Exit;
    }
}
