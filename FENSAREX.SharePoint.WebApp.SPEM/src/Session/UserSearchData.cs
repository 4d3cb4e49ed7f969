/*
 * Runs a search for users and groups across site collections and keeps the results as a
 * serializable list. Process prepares ProcessOptions and passes the three filter strings to the
 * database manager. If the row count is within the application manager's limit, it enriches, sorts
 * and converts the rows into DOUserSearch items; otherwise it records an error instead. Counts,
 * sort settings and error state live in members inherited from the base session class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using Serialize = FENSAREX.SharePoint.Core.SPEM.Serialize;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public class UserSearchData : BaseSessionData
    {
        public List<Serialize.DOUserSearch> CurrentDataList { get; set; }
                
        private string propAccountLogin = "";
        private string propAccountName = "";
        private string propAccountEmail = "";

        /// <summary>
        /// Null or empty filter input becomes '%', which in a SQL LIKE pattern matches any text.
        /// The backing fields start empty until a setter runs.
        /// </summary>
        public string AccountLogin
        {
            get
            {
                return propAccountLogin;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propAccountLogin = "%";
                else
                    propAccountLogin = value;
            }
        }

        public string AccountName
        {
            get
            {
                return propAccountName;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propAccountName = "%";
                else
                    propAccountName = value;
            }
        }

        public string AccountEmail
        {
            get
            {
                return propAccountEmail;
            }
            set
            {
                if (value == null || value.Length == 0)
                    propAccountEmail = "%";
                else
                    propAccountEmail = value;
            }
        }

        /// <summary>
        /// Starts with an empty list so callers can read CurrentDataList before any search has run.
        /// </summary>
        public UserSearchData() : base()
        {
            CurrentDataList = new List<Serialize.DOUserSearch>(0);
        }

        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            Completed = false;
            ProcessTimeStart = System.DateTime.Now;

            ProcessOptions.CreateGuidLists(userFeature, appManager);

            System.Data.DataTable dataTable = null;
            dataTable = appManager.DatabaseManager.SearchSiteCollectionUsers(AccountLogin, AccountName, AccountEmail, this.ProcessOptions);
                       
            // The limit check is inclusive: with a limit of 1,000, exactly 1,000 rows are
            // processed and 1,001 rows take the error branch. ResultsRecordCount is set before the
            // check so both branches can report the actual count.
            ResultsRecordCount = dataTable.Rows.Count;
            if (ResultsRecordCount <= appManager.MaxRecordCount)
            {
                // These display columns are not in the query result. The loop below fills all four
                // for each row.
                dataTable.Columns.Add("WebUrl", typeof(string));
                dataTable.Columns.Add("ObjectType", typeof(string));
                dataTable.Columns.Add("IconUrl", typeof(string));
                dataTable.Columns.Add("SiteIconUrl", typeof(string));

                System.Guid guidWebGuid;
                System.Guid guidSecurityGuid;
                string strWebAppUrl;
                string strFullUrl;
                int intDefinitionID;
                int intConfigID;

                string strWebUrl;
                bool blnIsDomainGroup;

                foreach (System.Data.DataRow dr in dataTable.Rows)
                {
                    guidWebGuid = dr.GetGuidValue("WebGuid");
                    guidSecurityGuid = dr.GetGuidValue("SecurityGuid");
                    strWebAppUrl = dr.GetStringValue("WebAppUrl");
                    strFullUrl = dr.GetStringValue("FullUrl");
                    intDefinitionID = dr.GetIntValue("DefinitionID");
                    intConfigID = dr.GetIntValue("ConfigID");

                    // WebUrl is a plain concatenation with no separator added, so any slash
                    // between the web application URL and FullUrl has to come from the data.
                    strWebUrl = strWebAppUrl + strFullUrl;
                    dr["WebUrl"] = strWebUrl;
                    dr["SiteIconUrl"] = appManager.GetSiteIcon(intDefinitionID, intConfigID, guidWebGuid, guidSecurityGuid);

                    // A missing IsDomainGroup value defaults to false, so the row is labelled as a
                    // user.
                    blnIsDomainGroup = dr.GetBoolValue("IsDomainGroup", false);
                    if (blnIsDomainGroup)
                    {
                        dr["ObjectType"] = "Group";
                        dr["IconUrl"] = "/_layouts/spem/assets/images/ADGroup.png";
                    }
                    else
                    {
                        dr["ObjectType"] = "User";
                        dr["IconUrl"] = "/_layouts/spem/assets/images/ADUser.png";
                    }
                }

                // Sort field and direction are set before CurrentSortExpression is read, giving
                // ascending login order on first display.
                CurrentSortField = "Login";
                CurrentSortDirection = "ASC";
                dataTable = dataTable.SortDataTable(CurrentSortExpression);

                Serialize.DOUserSearch oItem;
                // Cleared so a repeated search replaces earlier results rather than appending to
                // them.
                CurrentDataList.Clear();
                foreach (System.Data.DataRow dr in dataTable.Rows)
                {
                    oItem = new Serialize.DOUserSearch(dr);
                    CurrentDataList.Add(oItem);
                }
                
                MaxRecordCountExceeded = false;
                Completed = true;
                ProcessTimeEnd = DateTime.Now;
                
            }
            else
            {
                // Over the limit nothing is converted: the list keeps whatever it held and
                // Completed stays false. The message, with counts formatted with thousands
                // separators, is stored as CurrentException and HasError is set.
                string strError = string.Format(Assets.Resources.Global.TooManyItemsInSearchResultMessage,
                                                                 ResultsRecordCount.ToString("N0"),
                                                                 FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName,
                                                                 appManager.MaxRecordCount.ToString("N0"));
                
                MaxRecordCountExceeded = true;
                HasError = true;
                CurrentException = new Exception(strError);
            }
        }
    }
}
