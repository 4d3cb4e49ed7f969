namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlAccountPicker
    {
        protected global::System.Web.UI.WebControls.Panel PanelAccountPicker;
    }
}
