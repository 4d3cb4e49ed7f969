namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public partial class EnvInfo
    {
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabeCurrentFarmKey;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextCurrentFarmKey;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseEnvKey;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseEnvKey;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseWFECount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseWFECount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLicenseProdExpDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLicenseProdExpDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDBConnectionString;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextDBConnectionString;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTextSiteUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextSiteUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUserCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextUserCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelFeatureCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextFeatureCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelErrorCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextErrorCount;
    }
}
