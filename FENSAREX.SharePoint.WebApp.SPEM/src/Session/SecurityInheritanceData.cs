using System;
using System.Data;

using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// This class serves the storage purposes of our Security Inheritance pop-up window.
    /// </summary>
    [Serializable]
    public class SecurityInheritanceData : BaseSessionData
    {
        /// <summary>
        /// Stores the available data from the database related to any items with broken inheritance.
        /// </summary>
        protected internal DataTable CurrentItemsDataTable { get; set; }

        /// <summary>
        /// Stores the available data from the database related to any lists with broken inheritance.
        /// </summary>
        protected internal DataTable CurrentListsDataTable { get; set; }

        /// <summary>
        /// Stores the available data from the database related to any sites with broken inheritance.
        /// </summary>
        protected internal DataTable CurrentSitesDataTable { get; set; }

        /// <summary>
        /// This is an enumeration member with the value Unique or Inherit, based upon what they click.
        /// </summary>
        protected internal PermissionsType InheritanceType { get; set; }

        /// <summary>
        /// This is set to true or false so we know which result grids to populate on the Security Inheritance Results page.
        /// </summary>
        protected internal bool ShowItems { get; set; }

        /// <summary>
        /// This is set to true or false so we know which result grids to populate on the Security Inheritance Results page.
        /// </summary>
        protected internal bool ShowLists { get; set; }

        /// <summary>
        /// This is set to true or false so we know which result grids to populate on the Security Inheritance Results page.
        /// </summary>
        protected internal bool ShowSites { get; set; }

        /// <summary>
        /// After the security inheritance propagation method, this has data inside it that tells us how many sites were updated.
        /// </summary>
        protected internal DataTable SucceededDataTable { get; set; }

        /// <summary>
        /// After the security inheritance propagation method, this has data inside it that tells us how many sites were not updated.
        /// </summary>
        protected internal DataTable FailedDataTable { get; set; }

        /// <summary>
        /// This is set to true or false to indicate if we are supposed to reset or not.
        /// </summary>
        protected internal bool ResetRun { get; set; }

        /// <summary>
        /// This is set to true or false to indicate if we are supposed to include root webs in the reset or not.
        /// </summary>
        protected internal bool IncludeRootSites { get; set; }

        /// <summary>
        /// This is set to true or false to indicate if we are supposed to include special lists in the reset or not.
        /// </summary>
        protected internal bool IncludeSpecialLists { get; set; }

        /// <summary>
        /// Lists whose display URL contains one of these lowercase fragments are left out unless
        /// IncludeSpecialLists is set. The match is a plain substring test on the lowered URL, so
        /// each token keeps its slashes to avoid matching part of a longer name.
        /// </summary>
        private string[] specialListUrlTokens = { 
            "/cache profiles/",
            "/routingrules/", 
            "/contenttypesynclog/", 
            "/iwconvertedforms/", 
            "/holds/", 
            "/long running operation status/", 
            "/_catalogs/masterpage/forms/", 
            "/notification pages/", 
            "/quick deploy items/", 
            "/relationships list/", 
            "/style library/forms/", 
            "/publishedlinks/", 
            "/taxonomyhiddenlist/",
            "/_catalogs/users/",
            "/missing properties/",
            "/holdreports/",
            "/variation labels/"
        };


        /// <summary>
        /// This is the constructor for our Security Inheritance Pop-up Session State.
        /// </summary>
        protected internal SecurityInheritanceData()
        {
        }


        /// <summary>
        /// This method is run on the pop-up window after the user has clicked on the Display Broken Security Web Owners from the Security Overview Menu, Display Item Level Web Overviews from the Security Overview Menu, Break Inheritance from the Security Propagation Menu, or Restore Inheritance from the Security Propagation Menu.
        /// </summary>
        /// <param name="userFeature">The current user feature passed in to the method.</param>
        /// <param name="appManager">The application manager to use to communicate with SharePoint.</param>
        public void Process(UserFeature userFeature, ApplicationManager appManager)
        {
            // The table properties are not cleared at the start. If a Show flag is false, the
            // table from an earlier run stays and is still counted and merged below.
            ProcessTimeStart = DateTime.Now;

            //1: Get the lists of items that have unique/broken inheritance so we can deal with them
            if (InheritanceType == PermissionsType.Inherit)
            {
                if (ShowSites)
                {
                    CurrentSitesDataTable = appManager.DatabaseManager.GetSitesSecurityInherit(ProcessOptions);
                }

                if (ShowLists)
                {
                    CurrentListsDataTable = appManager.DatabaseManager.GetListsSecurityInherit(ProcessOptions);
                }

                if (ShowItems)
                {
                    // "nvarchar1" is passed as the title column name for item queries.
                    CurrentItemsDataTable = appManager.DatabaseManager.GetItemsSecurityInherit("nvarchar1", ProcessOptions);
                }
            }
            else if (InheritanceType == PermissionsType.Unique)
            {
                if (ShowSites)
                {
                    CurrentSitesDataTable = appManager.DatabaseManager.GetSitesSecurityUnique(ProcessOptions);
                }

                if (ShowLists)
                {
                    CurrentListsDataTable = appManager.DatabaseManager.GetListsSecurityUnique(ProcessOptions);
                }

                if (ShowItems)
                {
                    CurrentItemsDataTable = appManager.DatabaseManager.GetItemsSecurityUnique("nvarchar1", ProcessOptions);
                }
            }
            else //this is for our display events.  it doesn't want data, but we need to not pass in NULLs because our client side filtering stuff doesn't work
            {
                // For display-only requests, empty named tables are made instead of leaving them
                // null, so the client-side filtering always has a table to bind.
                if (ShowSites)
                {
                    CurrentSitesDataTable = new DataTable("SPEMDataTable");
                }

                if (ShowLists)
                {
                    CurrentListsDataTable = new DataTable("SPEMDataTable");
                }

                if (ShowItems)
                {
                    CurrentItemsDataTable = new DataTable("SPEMDataTable");
                }
            }

            int tableRows = 0;

            if (CurrentSitesDataTable != null)
            {
                // Clone copies only the schema. Rows that pass the check are imported into the new
                // table, which leaves the original rows in place while they are looped over.
                DataTable result = CurrentSitesDataTable.Clone();

                foreach (DataRow dr in CurrentSitesDataTable.Rows)
                {
                    dr["PermissionsLinkUrl"] = Common.GetPermissionsLinkUrl(dr["WebUrl"].ToString(), "", "");

                    //if the current row is the root web in a site and the resets do not include root webs, don't import it
                    bool isRootWeb = true;

                    if (!IncludeRootSites)
                    {
                        string siteGuid = dr["SiteGuid"].ToString();
                        string webGuid = dr["WebGuid"].ToString();

                        // One site and one web are opened and disposed for each row, so this check
                        // costs time for every returned site when root sites are left out.
                        using (SPSite oSite = new SPSite(new Guid(siteGuid)))
                        {
                            using (SPWeb oWeb = oSite.OpenWeb(new Guid(webGuid)))
                            {
                                if (oWeb.ID == oSite.RootWeb.ID)
                                {
                                    isRootWeb = false;
                                }
                            }
                        }
                    }

                    if (isRootWeb)
                    {
                        result.ImportRow(dr);
                    }
                }

                CurrentSitesDataTable = result;
                tableRows += CurrentSitesDataTable.Rows.Count;
            }

            if (CurrentListsDataTable != null)
            {
                DataTable result = CurrentListsDataTable.Clone();

                foreach (DataRow dr in CurrentListsDataTable.Rows)
                {
                    //if the current row is a list we don't want to reset, we will skip it
                    bool skipList = false;

                    // If the list can't be resolved, the error is logged and the row is kept.
                    // DisplayUrl then holds the exception message, and that text is what the
                    // special-list tokens are checked against.
                    try
                    {
                        ListData oList = new ListData(new Guid(dr["SiteGuid"].ToString()),
                            new Guid(dr["WebGuid"].ToString()),
                            new Guid(dr["ListGuid"].ToString()));

                        dr["DisplayUrl"] = oList.ListUrl;
                        dr["PermissionsLinkUrl"] = oList.ListPermissionsUrl;
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error(string.Format("Error getting URL for list '{0}' from {1}", dr["DisplayText"], dr["WebUrl"]), ex);
                        dr["DisplayUrl"] = ex.Message;
                        dr["PermissionsLinkUrl"] = string.Empty;
                    }

                    // determine whether we should skip over this list before adding it
                    if (!IncludeSpecialLists)
                    {
                        // always skip over these lists as we can't modify security on them
                        if (dr["DisplayUrl"].ToString().ToLower().Contains("/_catalogs/users/"))
                        {
                            skipList = true;
                        }

                        // determine whether any of the tokens appear in the url
                        foreach (string token in specialListUrlTokens)
                        {
                            if (dr["DisplayUrl"].ToString().ToLower().Contains(token))
                            {
                                skipList = true;
                                break;
                            }
                        }
                    }

                    if (!skipList)
                    {
                        result.ImportRow(dr);
                    }
                }

                CurrentListsDataTable = result;
                tableRows += CurrentListsDataTable.Rows.Count;
            }

            // Item rows are counted before they are changed. Item rows are never filtered, so
            // every returned item counts toward the record limit.
            if (CurrentItemsDataTable != null)
            {
                tableRows += CurrentItemsDataTable.Rows.Count;

                foreach (DataRow dr in CurrentItemsDataTable.Rows)
                {
                    ItemData data = new ItemData(dr);

                    // The permissions link is set from the row's own data before the list lookup,
                    // so it is filled in even when that lookup fails.
                    dr["PermissionsLinkUrl"] = data.PermissionsLinkUrl;

                    try
                    {
                        ListData oList = new ListData(new Guid(dr["SiteGuid"].ToString()),
                            new Guid(dr["WebGuid"].ToString()),
                            new Guid(dr["ListGuid"].ToString()));

                        // The display form URL has to be set before ViewLinkUrl is read, because
                        // the view link is built from it.
                        data.ListDisplayFormUrl = oList.ListDisplayFormUrl;
                        dr["DisplayUrl"] = data.ViewLinkUrl;
                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error(string.Format("Error getting URL for item '{0}' from {1}", dr["DisplayText"], dr["WebUrl"]), ex);
                        dr["DisplayUrl"] = ex.Message;
                    }
                }
            }

            // The total counts only the rows left after filtering, so root webs and special lists
            // that were dropped do not count toward the limit.
            ResultsRecordCount = tableRows;

            // A total equal to MaxRecordCount is still allowed. Only a larger total sets the error
            // instead of a result.
            if (ResultsRecordCount <= appManager.MaxRecordCount)
            {
                // The combined table is rebuilt from nothing. Sites come first, then lists, then
                // items. The first non-empty table is cloned and the others are appended to it. If
                // every table is empty, CurrentDataTable stays null.
                CurrentDataTable = null;

                if (CurrentSitesDataTable != null && CurrentSitesDataTable.Rows.Count > 0)
                {
                    if (CurrentDataTable == null)
                    {
                        CurrentDataTable = CurrentSitesDataTable.CloneDataTable();
                    }
                    else
                    {
                        CurrentDataTable.AppendDataTable(CurrentSitesDataTable);
                    }
                }

                if (CurrentListsDataTable != null && CurrentListsDataTable.Rows.Count > 0)
                {
                    if (CurrentDataTable == null)
                    {
                        CurrentDataTable = CurrentListsDataTable.CloneDataTable();
                    }
                    else
                    {
                        CurrentDataTable.AppendDataTable(CurrentListsDataTable);
                    }
                }

                if (CurrentItemsDataTable != null && CurrentItemsDataTable.Rows.Count > 0)
                {
                    if (CurrentDataTable == null)
                    {
                        CurrentDataTable = CurrentItemsDataTable.CloneDataTable();
                    }
                    else
                    {
                        CurrentDataTable.AppendDataTable(CurrentItemsDataTable);
                    }
                }

                Completed = true;
                ProcessTimeEnd = DateTime.Now;
            }
            else
            {
                // When the limit is exceeded, Completed and ProcessTimeEnd are not set. The error
                // message shows both counts with thousands separators, for example "12,345" found
                // against a limit of "10,000".
                HasError = true;

                string errorMessage = string.Format(Assets.Resources.Global.TooManyItemsInSearchResultMessage, ResultsRecordCount.ToString("N0"), StaticStrings.ApplicationName, appManager.MaxRecordCount.ToString("N0"));
                MaxRecordCountExceeded = true;
                CurrentException = new Exception(errorMessage);
            }
        }
    }
}
