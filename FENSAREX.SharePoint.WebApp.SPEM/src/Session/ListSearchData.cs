using System;
using System.Data;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using DevExpress.Web;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Serialize;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Data transfer object for the session list data.
    /// </summary>
    [Serializable]
    public class ListSearchData : BaseSessionData
    {
        /// <summary>The date created start.</summary>
        private DateTime propDateCreatedStart;
        /// <summary>The date created end.</summary>
        private DateTime propDateCreatedEnd;
        /// <summary>The date modified start.</summary>
        private DateTime propDateModifiedStart;
        /// <summary>The date modified end.</summary>
        private DateTime propDateModifiedEnd;
        /// <summary>The list title.</summary>
        public string ListTitle { get; set; }
        /// <summary>The minimum item count.</summary>
        public int MinItemCount { get; set; }
        /// <summary>The list types.</summary>
        public List<int> ListTypes { get; set; }
        /// <summary>The current data list.</summary>
        public List<DOListSearch> CurrentDataList { get; set; }
        /// <summary>The date created start.</summary>
        public DateTime DateCreatedStart
        {
            get { return propDateCreatedStart; }
            set
            {
                if (value == DateTime.MinValue)
                {
                    // A DateTime.MinValue input means no start bound. It is raised to the earliest
                    // date SQL datetime can hold, because SQL datetime cannot store
                    // DateTime.MinValue.
                    propDateCreatedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                }
                else
                {
                    propDateCreatedStart = value;
                }
            }
        }
        /// <summary>The date created end.</summary>
        public DateTime DateCreatedEnd
        {
            get { return propDateCreatedEnd; }
            set
            {
                if (value == DateTime.MinValue)
                {
                    // A DateTime.MinValue input means no end bound, so it is set to the latest SQL
                    // datetime value.
                    propDateCreatedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                }
                else
                {
                    // Need to get the first time in the next day
                    propDateCreatedEnd = value;
                    // The end bound is treated as exclusive. For example, an end date of 5 March
                    // becomes midnight on 6 March, so everything created on 5 March is included.
                    propDateCreatedEnd = propDateCreatedEnd.AddDays(1);
                }
            }
        }
        /// <summary>The date modified start.</summary>
        public DateTime DateModifiedStart
        {
            get { return propDateModifiedStart; }
            set
            {
                if (value == DateTime.MinValue)
                {
                    propDateModifiedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
                }
                else
                {
                    propDateModifiedStart = value;
                }
            }
        }
        /// <summary>The date modified end.</summary>
        public DateTime DateModifiedEnd
        {
            get { return propDateModifiedEnd; }
            set
            {
                if (value == DateTime.MinValue)
                {
                    propDateModifiedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
                }
                else
                {
                    // Need to get the first time in the next day
                    propDateModifiedEnd = value;
                    // This is the same exclusive next-day bound as DateCreatedEnd.
                    propDateModifiedEnd = propDateModifiedEnd.AddDays(1);
                }
            }
        }
        //---------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ListSearchData class.
        /// </summary>
        public ListSearchData()
        {
            // The backing fields are set directly because the setters would turn MaxValue into a
            // shifted value. These defaults mean the search has no date limits.
            propDateCreatedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            propDateCreatedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            propDateModifiedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
            propDateModifiedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
            ListTypes = new List<int>(0);
            CurrentDataList = new List<DOListSearch>(0);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Process permissions for the current page session.
        /// </summary>
        /// <param name="userFeature">The user feature.</param>
        /// <param name="appManager">The application manager.</param>
        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            Completed = false;
            ProcessTimeStart = System.DateTime.Now;

            // Build the user options for the search query
            ProcessOptions.CreateGuidLists(userFeature, appManager);

            //------------------------------------------------------
            // Process the search by calling the database manager
            DataTable oDataTable = appManager.DatabaseManager.SearchLists(ListTitle, MinItemCount, DateCreatedStart, DateCreatedEnd, DateModifiedStart, DateModifiedEnd, ListTypes, ProcessOptions);
            ResultsRecordCount = oDataTable.Rows.Count;
            // When there are too many results, the rows are not decorated and the list is not
            // filled. Completed stays false, and the outcome is reported through HasError instead.
            if (ResultsRecordCount <= appManager.MaxRecordCount)
            {
                // Add the columns we need for processing
                oDataTable.Columns.Add("WebUrl", typeof(string));
                oDataTable.Columns.Add("WebIconUrl", typeof(string));
                oDataTable.Columns.Add("ListUrl", typeof(string));

                //----------------------------------
                // Now go through the results data table and adjust the data row for the output
                // Let's do this in another section for performance. It's faster to have a small
                // data table for a performance improvement on large result sets.
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    Guid gSiteGuid = oRow.GetGuidValue("SiteGuid");
                    Guid gWebGuid = oRow.GetGuidValue("WebGuid");
                    Guid gListGuid = oRow.GetGuidValue("ListGuid");
                    Guid gSecurityGuid = oRow.GetGuidValue("SecurityGuid");
                    string strListTitle = oRow.GetStringValue("ListTitle");
                    DateTime dtListDateCreated = oRow.GetDateTimeValue("ListDateCreated");
                    DateTime dtListDateModified = oRow.GetDateTimeValue("ListDateModified");
                    DateTime dtListDateLastSecurityChange = oRow.GetDateTimeValue("ListDateLastSecurityChange");
                    string strWebAppUrl = oRow.GetStringValue("WebAppUrl");
                    string strWebFullUrl = oRow.GetStringValue("FullUrl");
                    int intDefinitionID = oRow.GetIntValue("DefinitionID");
                    int intConfigID = oRow.GetIntValue("ConfigID");

                    // Add the information
                    string strWebUrl = strWebAppUrl + strWebFullUrl;
                    oRow["WebUrl"] = strWebUrl;
                    oRow["WebIconUrl"] = appManager.GetSiteIcon(intDefinitionID, intConfigID, gWebGuid, gSecurityGuid);
                    // The list URL is built from the encoded title, not the list's real folder
                    // name. It only resolves when the two are the same.
                    oRow["ListUrl"] = string.Format("{0}/{1}", strWebUrl, SPEncode.UrlEncode(strListTitle));
                    // Dates stored in UTC are converted in place for display, so the DataTable no
                    // longer holds UTC values after this loop.
                    oRow["ListDateCreated"] = appManager.UTCToLocalTime(dtListDateCreated);
                    oRow["ListDateModified"] = appManager.UTCToLocalTime(dtListDateModified);
                    oRow["ListDateLastSecurityChange"] = appManager.UTCToLocalTime(dtListDateLastSecurityChange);
                }

                //------------------------------------------------
                // Now sort the results
                CurrentSortField = "ListTitle, WebTitle";
                CurrentSortDirection = "ASC";
                // The sort expression comes from the field and direction set just above.
                oDataTable = oDataTable.SortDataTable(CurrentSortExpression);

                //------------------------------------------------
                // Add each result row to the data list
                CurrentDataList.Clear();
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    DOListSearch oResult = new DOListSearch(oRow);
                    // The list is cleared first, so a second Process call on the same instance
                    // replaces the earlier results.
                    CurrentDataList.Add(oResult);
                }

                // Clean up
                MaxRecordCountExceeded = false;
                Completed = true;
                ProcessTimeEnd = System.DateTime.Now;
            }
            else
            {
                string strMessage = string.Format(Assets.Resources.Global.TooManyItemsInSearchResultMessage, ResultsRecordCount.ToString("N0"), StaticStrings.ApplicationName, appManager.MaxRecordCount.ToString("N0"));
                MaxRecordCountExceeded = true;
                HasError = true;
                CurrentException = new Exception(strMessage);
            }
        }
    }
}
