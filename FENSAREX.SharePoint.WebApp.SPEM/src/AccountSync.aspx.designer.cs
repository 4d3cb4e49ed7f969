namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class AccountSync
    {
        protected DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxPopupWindowUserSearch;
        protected DevExpress.Web.ASPxCallbackPanel.ASPxCallbackPanel DxCallbackPanelUserSearch;
        protected DevExpress.Web.ASPxPanel.PanelContent PanelContentUserSearch;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchLogin;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchLogin;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchTitle;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchEmail;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextUserSearchEmail;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearch;
        protected DevExpress.Web.ASPxEditors.ASPxListBox DxListBoxSearchResults;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserSearchError;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSelectedUserName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearchClose;
        protected System.Web.UI.WebControls.Panel PanelStep1Wizard;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1MainName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SubName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1ControlTitle;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextAccountName;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonUserSearchPopup;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccountExample;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1AccountError;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSiteCollections;
        protected DevExpress.Web.ASPxTreeView.ASPxTreeView DxTreeViewMain;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep1SitesError;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Cancel;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep1Next;
        protected System.Web.UI.WebControls.Panel PanelStep2Wizard;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2MainName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2SubName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2ControlTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2AccountPropsDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextDisplayName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2AccountPropsEmailAddress;
        protected DevExpress.Web.ASPxEditors.ASPxTextBox DxTextEmail;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep2Error;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Cancel;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Previous;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStep2Next;
        protected System.Web.UI.WebControls.Panel PanelPreProcessWizard;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3MainName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep3SubName;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPreProcess;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPreProcessCancel;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStepPreProcessPrevious;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonStepPreProcessRun;
        protected System.Web.UI.WebControls.Panel PanelStep4Wizard;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4MainName;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubTitle;
        protected DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStep4SubName;
        protected System.Web.UI.WebControls.Panel PanelInnerStep4Wizard;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewPostProcess;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessNew;
        protected DevExpress.Web.ASPxEditors.ASPxButton DxButtonPostProcessExit;
    }
}
