namespace FENSAREX.SharePoint.WebApp.SPEM.Controls {
    public partial class CtrlSPGroupSiteAccess {
        protected global::System.Web.UI.WebControls.Panel PanelDetailsMain;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelGroupInfo;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGroupName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextGroupName;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelSiteInfo;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteTitle;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxLinkSiteUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextSitePermissions;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteRoles;
        protected global::DevExpress.Web.ASPxMenu.ASPxMenu DxToolbarSite;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAccessTitle;
        protected global::System.Web.UI.WebControls.Panel PanelDetailsAccess;
        protected global::System.Web.UI.WebControls.GridView GridViewAccess;
        protected global::System.Web.UI.WebControls.Panel PanelDetailsNoAccess;
        protected global::System.Web.UI.WebControls.HyperLink LinkNoAccess;
        protected global::System.Web.UI.WebControls.Panel PanelErrorMain;
        protected global::System.Web.UI.WebControls.Label LabelErrorUserAccess;
    }
}
