namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class DatabaseAnalyzer
    {
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewMain;
    }
}
