using System;
using System.Collections.Generic;
using System.Data;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Session state for removing a permission level from the selected sites: one row per site, whose
    /// RoleName is the level chosen for it ("-- Skip --" or no choice leaves the site alone).
    /// </summary>
    [Serializable]
    public class PermRemoverData : BaseSessionData
    {
        private const string NoChoice = "-- Select Permission Level --";
        private const string Skip = "-- Skip --";

        #region Public Properties

        public List<NodeData> SelectedSites { get; set; }

        public DataTable SitesDataTable { get; set; }

        #endregion Public Properties

        #region Constructors

#pragma warning disable 628

        protected internal PermRemoverData() : base()
        {
            this.SelectedSites = new List<NodeData>(0);
        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        public void CreateSitesDataTable(ApplicationManager oAppManager)
        {
            SitesDataTable = CreateSiteRolesDataTable(SelectedSites, oAppManager);
        }

        /// <summary>
        /// One row per site found, with RoleName, Status and Message empty; the permission level
        /// replicator's result rows are built the same way.
        /// </summary>
        internal static DataTable CreateSiteRolesDataTable(List<NodeData> sites, ApplicationManager oAppManager)
        {
            DataTable table = new DataTable();
            table.Columns.Add("SiteGuid", typeof(System.Guid));
            table.Columns.Add("WebGuid", typeof(System.Guid));
            table.Columns.Add("WebTitle", typeof(string));
            table.Columns.Add("WebUrl", typeof(string));
            table.Columns.Add("WebImageUrl", typeof(string));
            table.Columns.Add("RoleName", typeof(string));
            table.Columns.Add("Status", typeof(string));
            table.Columns.Add("Message", typeof(string));

            foreach (NodeData oSelWeb in sites)
            {
                SPWeb oSPWeb = oAppManager.GetCacheWeb(oSelWeb.SiteGuid, oSelWeb.WebGuid);

                if (oSPWeb != null)
                {
                    DataRow dr = table.NewRow();
                    dr["SiteGuid"] = oSelWeb.SiteGuid;
                    dr["WebGuid"] = oSelWeb.WebGuid;
                    dr["WebTitle"] = oSPWeb.Title;
                    dr["WebUrl"] = oSPWeb.Url;
                    dr["WebImageUrl"] = oSPWeb.GetImageUrl();
                    dr["RoleName"] = "";
                    dr["Status"] = "";
                    dr["Message"] = "";
                    table.Rows.Add(dr);
                }
            }
            return table;
        }

        /// <summary>
        /// Deletes the chosen permission level from each site's permission levels.
        /// </summary>
        public void Process(ApplicationManager oAppManager)
        {
            foreach (DataRow dr in SitesDataTable.Rows)
            {
                string roleName = dr.GetStringValue("RoleName");

                try
                {
                    if (roleName.Length == 0 || roleName == NoChoice || roleName == Skip)
                    {
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridWarning;
                        dr["Message"] = "No permission level selected; site skipped.";
                        continue;
                    }

                    SPWeb oSPWeb = oAppManager.GetCacheWeb(dr.GetGuidValue("SiteGuid"), dr.GetGuidValue("WebGuid"));
                    oSPWeb.AllowUnsafeUpdates = true;
                    oSPWeb.RoleDefinitions.Delete(roleName);
                    oSPWeb.Update();

                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted;
                    dr["Message"] = string.Format("Permission level '{0}' removed.", roleName);
                }
                catch (Exception ex)
                {
                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                    dr["Message"] = ex.Message;
                }
            }

            Completed = true;
        }

        #endregion Public Methods
    }
}
