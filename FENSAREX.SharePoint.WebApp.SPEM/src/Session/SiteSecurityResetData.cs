/*
 * Resets chosen webs to inherit their permissions from the parent and reports the outcome per web.
 * CreateDataTable builds one row for each selected site that can be opened, marks each row active,
 * records its current inheritance state and icon, and sorts the rows by title. Process then walks
 * the rows. For each row it appends an Action element to the given XML parent, resets inheritance
 * on the active rows, refreshes their icon and flags, and writes a status and message into the
 * row. Process reads CurrentDataTable, so CreateDataTable must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    [Serializable]
    public class SiteSecurityResetData : BaseSessionData
    {
        #region Public Properties

        /// <summary>
        /// Starts empty from the constructor; each NodeData supplies the site and web ids used to
        /// open the web.
        /// </summary>
        public List<NodeData> SelectedSites { get; set; }

        #endregion Public Properties

        #region Constructors

#pragma warning disable 628

        protected internal SiteSecurityResetData() : base()
        {
            this.SelectedSites = new List<NodeData>(0);
        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        public void CreateDataTable(ApplicationManager oAppManager)
        {
            CurrentDataTable = new System.Data.DataTable();

            // The Active column lets the user deselect rows between CreateDataTable and Process.
            // Process resets only the rows still marked true.
            CurrentDataTable.Columns.Add("Active", typeof(Boolean));
            CurrentDataTable.Columns.Add("SiteGuid", typeof(System.Guid));
            CurrentDataTable.Columns.Add("WebGuid", typeof(System.Guid));
            CurrentDataTable.Columns.Add("WebTitle", typeof(string));
            CurrentDataTable.Columns.Add("WebUrl", typeof(string));
            CurrentDataTable.Columns.Add("WebImageUrl", typeof(string));
            CurrentDataTable.Columns.Add("WebTemplateID", typeof(int));
            CurrentDataTable.Columns.Add("WebConfigID", typeof(int));
            CurrentDataTable.Columns.Add("WebHasUniqueRoleAssignments", typeof(Boolean));
            CurrentDataTable.Columns.Add("WebHasUniqueRoleDefinitions", typeof(Boolean));
            CurrentDataTable.Columns.Add("Status", typeof(string));
            CurrentDataTable.Columns.Add("Message", typeof(string));

            foreach (NodeData oSelWeb in SelectedSites)
            {
                SPWeb oSPWeb = oAppManager.GetCacheWeb(oSelWeb.SiteGuid, oSelWeb.WebGuid);

                if (oSPWeb != null)
                {
                    DataRow dr = this.CurrentDataTable.NewRow();

                    // Every row starts selected for reset.
                    dr["Active"] = true;
                    dr["SiteGuid"] = oSelWeb.SiteGuid;
                    dr["WebGuid"] = oSelWeb.WebGuid;
                    dr["WebTitle"] = oSPWeb.Title;
                    dr["WebUrl"] = oSPWeb.Url;
                    dr["WebTemplateID"] = oSPWeb.WebTemplateId;
                    // Configuration is stored as an int so it can be passed to the icon lookup
                    // along with the template id.
                    dr["WebConfigID"] = Convert.ToInt32(oSPWeb.Configuration);
                    dr["WebHasUniqueRoleAssignments"] = oSPWeb.HasUniqueRoleAssignments;
                    dr["WebHasUniqueRoleDefinitions"] = oSPWeb.HasUniqueRoleDefinitions;
                    dr["Status"] = "";
                    dr["Message"] = "";

                    // The icon shows whether the web currently has unique permissions or inherits
                    // them.
                    if (oSPWeb.HasUniqueRoleAssignments)
                    {   dr["WebImageUrl"] = oAppManager.GetIconUniqueUrl(oSPWeb.WebTemplateId, (int)oSPWeb.Configuration);   }
                    else
                    {   dr["WebImageUrl"] = oAppManager.GetIconInheritedUrl(oSPWeb.WebTemplateId, (int)oSPWeb.Configuration);   }

                    this.CurrentDataTable.Rows.Add(dr);
                }
            }

            // The sorted result replaces CurrentDataTable, so Process visits the rows in title
            // order.
            this.CurrentDataTable = this.CurrentDataTable.SortDataTable("WebTitle");
        }

        public void Process(ApplicationManager oAppManager, XmlElement xmlParent)
        {
            foreach (DataRow dr in this.CurrentDataTable.Rows)
            {
                // An Action element is appended for every row, including inactive ones and ones
                // that fail, so the XML has one child per row.
                XmlElement xmlAction = xmlParent.OwnerDocument.CreateElement("Action");
                xmlParent.AppendChild(xmlAction);

                try
                {
                    // A missing or null Active value reads as false, which treats the row as not
                    // selected.
                    bool bActive = dr.GetBoolValue("Active", false);
                    Guid siteGuid = dr.GetGuidValue("SiteGuid");
                    Guid webGuid = dr.GetGuidValue("WebGuid");

                    if (bActive == true)
                    {
                        SPWeb oSPWeb = oAppManager.GetCacheWeb(siteGuid, webGuid);

                        // A missing web is reported as an error; no reset is done and no details
                        // are logged.
                        if (oSPWeb != null)
                        {
                            xmlAction.AddTextNode("Name", "Reset Site Security Inheritance");
                            xmlAction.AddTextNode("Site", oSPWeb.Title);
                            xmlAction.AddTextNode("Url", oSPWeb.Url);

                            // Unsafe updates are allowed before the inheritance reset, and Update
                            // saves the web afterwards.
                            oSPWeb.AllowUnsafeUpdates = true;
                            oSPWeb.ResetRoleInheritance();
                            oSPWeb.Update();

                            // After the reset, the icon and both flags are read back from the web,
                            // so the grid shows its new state.
                            dr["WebImageUrl"] = oAppManager.GetIconInheritedUrl(oSPWeb);
                            dr["WebHasUniqueRoleAssignments"] = oSPWeb.HasUniqueRoleAssignments;
                            dr["WebHasUniqueRoleDefinitions"] = oSPWeb.HasUniqueRoleDefinitions;
                        }

                        dr["Status"] = oSPWeb != null ? FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted : FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                        dr["Message"] = oSPWeb != null ? "Reset Site Permissions to inherit from parent site." : "The site could not be opened.";
                    }
                    else
                    {
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridWarning;
                        dr["Message"] = "Site not selected for security inheritance reset.";
                    }
                }
                catch (Exception ex)
                {
                    // The exception text goes to both the XML and the row, and the loop continues
                    // with the next row.
                    xmlAction.AddTextNode("Error", ex.Message);

                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                    dr["Message"] = ex.Message;
                }
            }

            // Set to true even when some rows ended in error or warning; this method does not
            // record process times.
            Completed = true;
        }

        #endregion Public Methods
    }
}
