namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class Main
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead HeadMain;
        protected global::System.Web.UI.HtmlControls.HtmlForm FormMain;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PageHeaderPlaceHolder;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink ProductIconHyperLink;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxProductNameLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxProductTagLineLabel;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink FeatureMappingHyperLink;
        protected global::DevExpress.Web.ASPxEditors.ASPxButton DxHelpButton;
        protected global::DevExpress.Web.ASPxPopupControl.ASPxPopupControl DxHelpPopupControl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxHelpHeaderProductName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxHelpHeaderText;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxFeatureHelpTextHyperLink;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxGeneralHelpTextHyperLink;
        protected global::DevExpress.Web.ASPxEditors.ASPxHyperLink DxAboutHelpTextHyperLink;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder NavigationMenuPlaceHolder;
        protected global::FENSAREX.SharePoint.WebApp.SPEM.Controls.CtrlNavigationMenu CtrlNavigationMenu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl mainmaster_featuretitle;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderFeatureName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureNameLabel;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderFeatureDescription;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxFeatureDescriptionLabel;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderOuterFeatureBody;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderFeatureBody;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderOuterHomePageBody;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder PlaceHolderHomePageBody;
        protected global::System.Web.UI.WebControls.Label VersionLabel;
        protected global::System.Web.UI.WebControls.Label CopyrightLabel;
    }
}
