namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class PermReplicator
    {
        protected global::System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubName;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainSource;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;

        protected global::System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
        protected global::System.Web.UI.WebControls.GridView GridViewWizard2;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next;

        protected global::System.Web.UI.WebControls.Panel PanelStep3Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
        protected global::System.Web.UI.WebControls.Label LabelSourceRoleName;
        protected global::System.Web.UI.WebControls.Label LabelSourceRoleDescription;
        protected global::System.Web.UI.WebControls.Panel PanelSourceRoleDefinition;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep3Next;

        protected global::System.Web.UI.WebControls.Panel PanelStep4Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubName;
        protected global::DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMainTarget;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep4Next;

        protected global::System.Web.UI.WebControls.Panel PanelStep5Wizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep5SubName;
        protected global::System.Web.UI.WebControls.GridView GridViewWizard5;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Cancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Previous;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep5Next;

        protected global::System.Web.UI.WebControls.Panel PanelPreProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6SubName;
        protected global::System.Web.UI.WebControls.Label LabelPreProcessSourceRoleName;
        protected global::System.Web.UI.WebControls.Label LabelPreProcessSourceRoleDescription;
        protected global::System.Web.UI.WebControls.Panel PanelPreProcessRolesSummary;
        protected global::System.Web.UI.WebControls.GridView GridViewWizardPreProcess;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep6Error;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonPreProcessCancel;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStepPreProcessPrevious;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonStepPreProcessRun;

        protected global::System.Web.UI.WebControls.Panel PanelPostProcessWizard;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep7MainTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep7MainName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep7SubTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep7SubName;
        protected global::System.Web.UI.WebControls.Label LabelPostProcessCount;
        protected global::System.Web.UI.WebControls.DropDownList ListPostProcessPageSize;
        protected global::System.Web.UI.WebControls.GridView GridViewWizardPostProcess;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessNew;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessExit;
    }
}
