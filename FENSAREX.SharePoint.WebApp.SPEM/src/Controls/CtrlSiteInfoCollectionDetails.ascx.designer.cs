namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlSiteInfoCollectionDetails
    {
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelGeneral;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelReadOnly;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextReadOnly;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelAllowRssFeeds;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextAllowRssFeeds;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPrimaryOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextPrimaryOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSecondaryOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextSecondaryOwner;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelSystemAccount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextSystemAccount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLastContentModifiedDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLastContentModifiedDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelLastSecurityModifiedDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextLastSecurityModifiedDate;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelTotalSiteCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextTotalSiteCount;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelUsage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelHits;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextHits;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelVisits;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextVisits;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelBandwidth;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextBandwidth;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDiscussionStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextDiscussionStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMaxStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextMaxStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelWarningStorage;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextWarningStorage;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelDatabase;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelContentDatabase;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextContentDatabase;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelServer;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextServer;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelStatus;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextStatus;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelCurrentSiteCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextCurrentSiteCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelMaximumSiteCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextMaximumSiteCount;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelDiskSizeRequired;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextDiskSizeRequired;
        protected global::DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelTechnical;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelGuid;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextGuid;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelServerRelativeUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextServerRelativeUrl;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelPort;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextPort;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelHostName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextHostName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxLabelHostHeaderIsSiteName;
        protected global::DevExpress.Web.ASPxEditors.ASPxLabel DxTextHostHeaderIsSiteName;
    }
}
