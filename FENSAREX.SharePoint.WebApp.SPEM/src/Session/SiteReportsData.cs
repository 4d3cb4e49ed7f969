/*
 * Maps a requested report name to the user control file that renders it. Verify stores the given
 * title and name, compares the name with each known constant in turn, sets ControlName to the
 * matching .ascx file and returns true. An unknown name clears ControlName and returns false, so
 * callers can test the result before loading a control.
 */
using System;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public class SiteReportsData : BaseSessionData
    {
        #region Constant Values

        /// <summary>
        /// Report keys for the site collection reports; their controls use the "CtrlSites" prefix.
        /// </summary>
        public static string REPORT_SITE_COLLECTION_OVERVIEW = "SiteCollectionOverview";
        public static string REPORT_SITE_COLLECTION_TOTAL_SITES_COUNT = "SiteCollectionTotalSitesCount";
        public static string REPORT_SITE_COLLECTION_NEW_SITES_COUNT = "SiteCollectionNewSitesCount";
        public static string REPORT_SITE_COLLECTION_SITES_COMPOSITION = "SiteCollectionSitesComposition";
        public static string REPORT_SITE_COLLECTION_NEW_DOCUMENTS_COUNT = "SiteCollectionNewDocumentsCount";
        public static string REPORT_SITE_COLLECTION_DOCUMENT_COMPOSITION_SIZING = "SiteCollectionDocumentCompositionSizing";
        public static string REPORT_SITE_COLLECTION_DOCUMENT_SIZE_GROUPING = "SiteCollectionDocumentSizeGroupings";

        /// <summary>
        /// Report keys for reports on a single site; their controls use the "CtrlSite" prefix,
        /// without the s.
        /// </summary>
        public static string REPORT_SITE_SPECIFIC_OVERVIEW = "SiteSpecificOverview";
        public static string REPORT_SITE_SPECIFIC_NEW_DOCUMENTS_COUNT = "SiteSpecificNewDocumentsCount";
        public static string REPORT_SITE_SPECIFIC_DOCUMENT_COMPOSITION_SIZING = "SiteSpecificDocumentCompositionSizing";
        public static string REPORT_SITE_SPECIFIC_DOCUMENT_SIZE_GROUPING = "SiteSpecificDocumentSizeGroupings";

        #endregion Constant Values

        #region Redefined Base Properties

        /// <summary>
        /// Report Name
        /// </summary>
        protected internal string ReportName { get; set; }

        /// <summary>
        /// Report Title
        /// </summary>
        protected internal string ReportTitle { get; set; }

        #endregion Redefined Base Properties

        #region Protected Properties

        /// <summary>
        /// The .ascx file chosen by Verify, or an empty string after an unknown report name.
        /// </summary>
        protected internal string ControlName { get; set; }

        protected internal NodeData NodeData { get; set; }

        #endregion Protected Properties

        #region Public Constructors

        /// <summary>
        /// Basic Constructor
        /// </summary>
        public SiteReportsData()
        {
        }

        #endregion Public Constructors

        #region Protected Internal Methods

        /// <summary>
        /// The comparison uses string.Equals, so it is exact and case-sensitive:
        /// "SiteSpecificOverview" maps to "CtrlSiteOverview.ascx", but "sitespecificoverview" falls
        /// through and returns false. A null strReportName throws, because Equals is called on it.
        /// </summary>
        protected internal bool Verify(string strReportTitle, string strReportName)
        {
            // The title and name are stored before the match, so they are kept even when the name
            // is not recognised.
            ReportTitle = strReportTitle;
            ReportName = strReportName;

            if (this.ReportName.Equals(REPORT_SITE_COLLECTION_OVERVIEW))
            {
                this.ControlName = "CtrlSitesOverview.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_TOTAL_SITES_COUNT))
            {
                this.ControlName = "CtrlSitesTotalSitesCount.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_NEW_SITES_COUNT))
            {
                this.ControlName = "CtrlSitesNewSitesCount.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_SITES_COMPOSITION))
            {
                this.ControlName = "CtrlSitesComposition.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_NEW_DOCUMENTS_COUNT))
            {
                this.ControlName = "CtrlSitesNewDocsCount.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_DOCUMENT_COMPOSITION_SIZING))
            {
                // The composition and sizing report uses the DocComp control. The size grouping
                // report below uses the DocSizes control.
                this.ControlName = "CtrlSitesDocComp.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_COLLECTION_DOCUMENT_SIZE_GROUPING))
            {
                this.ControlName = "CtrlSitesDocSizes.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_SPECIFIC_OVERVIEW))
            {
                this.ControlName = "CtrlSiteOverview.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_SPECIFIC_NEW_DOCUMENTS_COUNT))
            {
                this.ControlName = "CtrlSiteNewDocsCount.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_SPECIFIC_DOCUMENT_COMPOSITION_SIZING))
            {
                this.ControlName = "CtrlSiteDocComp.ascx";
                return true;
            }
            else if (this.ReportName.Equals(REPORT_SITE_SPECIFIC_DOCUMENT_SIZE_GROUPING))
            {
                this.ControlName = "CtrlSiteDocSizes.ascx";
                return true;
            }

            // Reached only when no constant matched. ControlName is cleared so a control from an
            // earlier call cannot be loaded.
            this.ControlName = "";
            return false;
        }

        #endregion Protected Internal Methods
    }
}
