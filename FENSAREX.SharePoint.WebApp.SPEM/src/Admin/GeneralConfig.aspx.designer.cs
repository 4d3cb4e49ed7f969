namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class GeneralConfig
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckCentralAdminSite;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckShowSSPSite;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckShowMySiteHostSite;
        protected global::DevExpress.Web.ASPxEditors.ASPxCheckBox DxCheckShowPersonalSites;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultTreeExpandLevel;
        protected global::DevExpress.Web.ASPxEditors.ASPxComboBox DxListDefaultTreeExpandLevel;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTreeViewPageSizeLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTreeViewPageSizeTextBox;
        protected global::System.Web.UI.WebControls.RangeValidator TreeViewPageSizeRangeValidator;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDefaultObjectPermissionsReportTimeout;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextBoxDefaultObjectPermissionsReportTimeout;
        protected global::System.Web.UI.WebControls.RangeValidator RVDefaultObjectPermissionsReportTimeout;
        protected global::DevExpress.Web.ASPxEditors.ASPxTextBox DxTextSnapshotLocation;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSnapshotLibraryError;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonSave;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxButtonCancel;
    }
}
