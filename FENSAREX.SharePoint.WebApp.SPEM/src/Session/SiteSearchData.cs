/*
 * Searches sites by title, URL and creation date range within the user's scope and keeps the
 * results as a sorted list of DOSiteSearch items. An unset DateStart or DateEnd is replaced with
 * the SQL date minimum or maximum, so the database receives an open range. Process first builds
 * the guid lists in ProcessOptions, then runs the search and checks the row count against the
 * application's maximum. Within the limit it adds URL and icon columns, converts creation dates to
 * local time, sorts by title and copies each row into CurrentDataList. Over the limit it leaves
 * the list empty and records an error instead.
 */
using System;
using System.Collections.Generic;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Serialize;

using FENSAREX.SharePoint.WebApp.SPEM.Assets;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Class to hold search results to be used in the search for site collections
    /// </summary>
    [Serializable]
    public class SiteSearchData : BaseSessionData
    {
        #region Public Properties

        /// <summary>
        /// SiteTitle and SiteUrl are passed to the database search as given.
        /// </summary>
        public string SiteTitle { get; set; }

        public string SiteUrl { get; set; }

        /// <summary>
        /// Replaced with a new empty list at the start of every Process call.
        /// </summary>
        public List<DOSiteSearch> CurrentDataList { get; set; }

        #endregion Public Properties

        #region Specific Class Object Properties

        private DateTime propDateStart;

        public DateTime DateStart
        {
            get { return propDateStart; }
            set
            {
                // DateTime.MinValue, year 1, lies outside the SQL datetime range, which starts in
                // 1753, so an unset start becomes the SQL minimum.
                if (value == DateTime.MinValue)
                {
                    propDateStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                }
                else
                {
                    propDateStart = value;
                }
            }
        }

        private DateTime propDateEnd;

        public DateTime DateEnd
        {
            get { return propDateEnd; }
            set
            {
                // An unset end becomes the SQL maximum rather than the minimum, so the range has
                // no upper bound.
                if (value == DateTime.MinValue)
                {
                    propDateEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                }
                else
                {
                    propDateEnd = value;
                }
            }
        }

        #endregion Specific Class Object Properties

        #region Public Constructors

        /// <summary>
        /// Basic Constructor
        /// </summary>
        public SiteSearchData()
        {
            // These defaults match what the setters store for an unset date, so a new instance
            // searches all dates.
            propDateStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            propDateEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

            CurrentDataList = new List<DOSiteSearch>(0);
        }

        #endregion Public Constructors

        #region Public Methods

        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            ProcessOptions.CreateGuidLists(userFeature, appManager);

            // Earlier results are dropped before the search, including when the limit is then
            // exceeded.
            CurrentDataList = new List<DOSiteSearch>();

            DataTable dt = appManager.DatabaseManager.SearchSites(SiteTitle, SiteUrl, DateStart, DateEnd, this.ProcessOptions);

            ResultsRecordCount = dt.Rows.Count;

            // The limit is inclusive: with a maximum of 5000, a result of 5000 rows is processed
            // and 5001 rows is an error.
            if (ResultsRecordCount <= appManager.MaxRecordCount)
            {
                dt.Columns.Add("WebUrl", typeof(string));
                dt.Columns.Add("WebIconUrl", typeof(string));

                foreach (DataRow dr in dt.Rows)
                {
                    Guid siteGuid = dr.GetGuidValue("SiteGuid");
                    Guid webGuid = dr.GetGuidValue("WebGuid");

                    Guid searchGuid = dr.GetGuidValue("SecurityGuid");
                    DateTime createDate = dr.GetDateTimeValue("WebDateCreated");

                    string webAppUrl = dr.GetStringValue("WebAppUrl");
                    string fullUrl = dr.GetStringValue("FullUrl");
                    int definitionId = dr.GetIntValue("DefinitionID");
                    int configId = dr.GetIntValue("ConfigID");

                    string fQualifiedUrl = webAppUrl + fullUrl;

                    dr["WebUrl"] = fQualifiedUrl;
                    dr["WebIconUrl"] = appManager.GetSiteIcon(definitionId, configId, webGuid, searchGuid);

                    // The creation date is overwritten in place with local time, so DOSiteSearch
                    // receives the converted value.
                    dr["WebDateCreated"] = appManager.UTCToLocalTime(createDate);
                }

                // The sort field and direction are set before CurrentSortExpression is read for
                // the sort below, so results always start sorted by title, ascending.
                CurrentSortField = "WebTitle";
                CurrentSortDirection = "ASC";

                // The sorted table replaces dt, and the list below is filled in that order.
                dt = dt.SortDataTable(this.CurrentSortExpression);

                foreach (DataRow dr in dt.Rows)
                {
                    DOSiteSearch doLineItem = new DOSiteSearch(dr);

                    CurrentDataList.Add(doLineItem);
                }

                // Error state from an earlier run is cleared on success.
                MaxRecordCountExceeded = false;
                HasError = false;
                CurrentException = null;
                Completed = true;
                ProcessTimeEnd = DateTime.Now;
            }
            else
            {
                // The count and the maximum are formatted with "N0", so 12345 becomes "12,345"
                // under an en-US culture.
                string exceptionMessage = string.Format(Assets.Resources.Global.TooManyItemsInSearchResultMessage, ResultsRecordCount.ToString("N0"), FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName, appManager.MaxRecordCount.ToString("N0"));

                MaxRecordCountExceeded = true;

                HasError = true;
                CurrentException = new Exception(exceptionMessage);

                // On this path Completed stays false and ProcessTimeEnd is not set.
                return;
            }
        }

        #endregion Public Methods
    }
}
