namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class ScheduleManager
    {
        protected global::System.Web.UI.WebControls.Panel PanelSchedules;
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu ASPxMenuSchedules;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewSchedules;
        protected global::DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton ButtonViewDetails;
        protected global::System.Web.UI.WebControls.Panel PanelDetails;
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxMenuDetails;
        protected global::DevExpress.Web.ASPxTabControl.ASPxPageControl DxPageControlDetails;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleFeature;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelScheduleDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextScheduleDescription;
        protected global::DevExpress.Web.ASPxGridView.ASPxGridView ASPxGridViewHistory;
    }
}
