namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class TestSPEMPeoplePicker
    {
        protected global::System.Web.UI.WebControls.TextBox tbPageSize;

        protected global::FENSAREX.SharePoint.PeoplePicker.SPEM.SPEMPeopleEntityEditor spemPeopleEditor;

        protected global::System.Web.UI.WebControls.Button btnSPEMResolve;

        protected global::System.Web.UI.WebControls.TextBox tbSPEMResolved;
    }
}
