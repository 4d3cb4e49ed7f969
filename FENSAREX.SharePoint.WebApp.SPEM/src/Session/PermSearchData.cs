using System;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Session state for searching the permission levels (roles) whose name contains a text.
    /// </summary>
    [Serializable]
    public class PermSearchData : BaseSessionData
    {
        #region Public Properties

        public string RoleName { get; set; }

        /// <summary>
        /// One row per matching permission level, with the site's URL and icon.
        /// </summary>
        public DataTable CurrentDataList { get; set; }

        #endregion Public Properties

        #region Constructors

        public PermSearchData() : base()
        {
            this.RoleName = "";
        }

        #endregion Constructors

        #region Public Methods

        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            ProcessOptions.CreateGuidLists(userFeature, appManager);

            DataTable dt = appManager.DatabaseManager.SearchSiteRoles(RoleName, this.ProcessOptions);

            ResultsRecordCount = dt.Rows.Count;

            if (ResultsRecordCount <= appManager.MaxRecordCount)
            {
                dt.Columns.Add("WebUrl", typeof(string));
                dt.Columns.Add("SiteIconUrl", typeof(string));
                dt.Columns.Add("IconUrl", typeof(string));

                foreach (DataRow dr in dt.Rows)
                {
                    Guid webGuid = dr.GetGuidValue("WebGuid");
                    Guid securityGuid = dr.GetGuidValue("SecurityGuid");

                    dr["WebUrl"] = dr.GetStringValue("WebAppUrl") + dr.GetStringValue("FullUrl");
                    dr["SiteIconUrl"] = appManager.GetSiteIcon(dr.GetIntValue("DefinitionID"), dr.GetIntValue("ConfigID"), webGuid, securityGuid);
                    dr["IconUrl"] = "/_layouts/spem/assets/images/sprole.png";
                }

                CurrentSortField = "WebTitle";
                CurrentSortDirection = "ASC";
                CurrentDataList = dt.SortDataTable(CurrentSortExpression);

                MaxRecordCountExceeded = false;
                Completed = true;
                ProcessTimeEnd = DateTime.Now;
            }
            else
            {
                string errorMessage = string.Format(Assets.Resources.Global.TooManyItemsInSearchResultMessage, ResultsRecordCount.ToString("N0"),
                    StaticStrings.ApplicationName, appManager.MaxRecordCount.ToString("N0"));

                MaxRecordCountExceeded = true;
                HasError = true;
                CurrentException = new Exception(errorMessage);
            }
        }

        #endregion Public Methods
    }
}
