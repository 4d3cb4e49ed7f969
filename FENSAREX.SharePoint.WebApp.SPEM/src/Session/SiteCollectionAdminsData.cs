/*
 * Loads the site collection administrators in the user's scope from the database and adds display
 * columns to each row for a grid. Process first builds the guid lists in ProcessOptions from the
 * user feature, then runs the query into CurrentDataTable. It adds seven string columns and fills
 * them row by row from the query's own columns. Completed becomes true only after every row is
 * filled, and ProcessTimeStart and ProcessTimeEnd bracket the run.
 */
using System;
using System.Data;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public class SiteCollectionAdminsData : BaseSessionData
    {
        #region Constructors

#pragma warning disable 628

        /// <summary>
        /// Only this assembly and derived types can create an instance, and the constructor sets no
        /// state of its own.
        /// </summary>
        protected internal SiteCollectionAdminsData() : base()
        {

        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Run process
        /// </summary>
        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            // Completed is cleared first, so the session reads as unfinished while the run is in
            // progress or if it throws before the end.
            Completed = false;
            ProcessTimeStart = DateTime.Now;

            // The guid lists must be built before the query, because GetSiteCollectionAdmins reads
            // its scope from ProcessOptions.
            ProcessOptions.CreateGuidLists(userFeature, appManager);
            CurrentDataTable = appManager.DatabaseManager.GetSiteCollectionAdmins(ProcessOptions);

            // These columns do not come from the query. They are added to the returned table and
            // computed for each row below, and the queried columns are left as they are.
            CurrentDataTable.Columns.Add("SiteCollectionAdminsUrl", typeof(string));
            CurrentDataTable.Columns.Add("WebUrl", typeof(string));
            CurrentDataTable.Columns.Add("WebIconUrl", typeof(string));
            CurrentDataTable.Columns.Add("TypeIconUrl", typeof(string));
            CurrentDataTable.Columns.Add("WebIconTooltip", typeof(string));
            CurrentDataTable.Columns.Add("TypeIconTooltip", typeof(string));
            CurrentDataTable.Columns.Add("AdminType", typeof(string));

            foreach (DataRow dr in this.CurrentDataTable.Rows)
            {
                Guid webGuid = dr.GetGuidValue("WebGuid");
                Guid securityGuid = dr.GetGuidValue("SecurityGuid");
                int userId = dr.GetIntValue("UserID");
                int primaryId = dr.GetIntValue("PrimaryID");
                int secondaryId = dr.GetIntValue("SecondaryID");

                string webAppUrl = dr.GetStringValue("WebAppUrl");
                string fullUrl = dr.GetStringValue("FullUrl");
                int definitionId = dr.GetIntValue("DefinitionID");
                int configId = dr.GetIntValue("ConfigID");

                // The two parts are joined with no separator, for example "server" + "/sites/hr"
                // gives "server/sites/hr", and the admin page becomes
                // "server/sites/hr/_layouts/mngsiteadmin.aspx".
                string fQualifiedUrl = webAppUrl + fullUrl;
                dr["SiteCollectionAdminsUrl"] = string.Format("{0}/_layouts/mngsiteadmin.aspx", fQualifiedUrl);
                dr["WebUrl"] = fQualifiedUrl;
                dr["WebIconUrl"] = appManager.GetSiteIcon(definitionId, configId, webGuid, securityGuid);
                
                // Every row gets the same user icon and the same two tooltips, whatever its data.
                dr["TypeIconUrl"] = "/_layouts/spem/assets/images/ADUser.png";
                dr["WebIconTooltip"] = "Unique Security";
                dr["TypeIconTooltip"] = "User";

                // Primary is tested first, so a user whose ID equals both PrimaryID and
                // SecondaryID is shown as "Primary". A user matching neither gets an empty string.
                if (userId == primaryId)
                {   dr["AdminType"] = "Primary";  }

                else if (userId == secondaryId)
                {   dr["AdminType"] = "Secondary";  }

                else
                {   dr["AdminType"] = ""; }
            }

            Completed = true;
            ProcessTimeEnd = DateTime.Now;
        }

        #endregion Public Methods
    }
}
