using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using Microsoft.SharePoint;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Session state for resetting selected lists and libraries to inherit permissions from their site.
    /// </summary>
    [Serializable]
    public class ListSecurityResetData : BaseSessionData
    {
        #region Public Properties

        public List<NodeData> SelectedSites { get; set; }

        /// <summary>
        /// The rows of CurrentDataTable marked Active, which the reset works on.
        /// </summary>
        public DataTable ActiveDataTable { get; set; }

        #endregion Public Properties

        #region Constructors

#pragma warning disable 628

        protected internal ListSecurityResetData() : base()
        {
            this.SelectedSites = new List<NodeData>(0);
        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Lists the lists and libraries of every selected site; no row starts Active.
        /// </summary>
        public void CreateDataTable(string featureUrl, ApplicationManager oAppManager)
        {
            CurrentDataTable = null;

            foreach (NodeData oSelWeb in SelectedSites)
            {
                SPWeb oSPWeb = oAppManager.GetCacheWeb(oSelWeb.SiteGuid, oSelWeb.WebGuid);

                if (oSPWeb != null)
                {
                    DataTable siteLists = oSPWeb.GetDataTableSiteLists(featureUrl, oAppManager.DatabaseManager);
                    siteLists.Columns.Add("Active", typeof(Boolean));
                    siteLists.Columns.Add("SiteGuid", typeof(System.Guid));
                    siteLists.Columns.Add("WebGuid", typeof(System.Guid));
                    siteLists.Columns.Add("WebTitle", typeof(string));
                    siteLists.Columns.Add("WebUrl", typeof(string));
                    siteLists.Columns.Add("Status", typeof(string));
                    siteLists.Columns.Add("Message", typeof(string));

                    foreach (DataRow dr in siteLists.Rows)
                    {
                        dr["Active"] = false;
                        dr["SiteGuid"] = oSelWeb.SiteGuid;
                        dr["WebGuid"] = oSelWeb.WebGuid;
                        dr["WebTitle"] = oSPWeb.Title;
                        dr["WebUrl"] = oSPWeb.Url;
                        dr["Status"] = "";
                        dr["Message"] = "";
                    }

                    if (CurrentDataTable == null)
                    {
                        CurrentDataTable = siteLists;
                    }
                    else
                    {
                        CurrentDataTable.Merge(siteLists);
                    }
                }
            }

            if (CurrentDataTable == null)
            {
                CurrentDataTable = new DataTable();
                CurrentDataTable.Columns.Add("ListGuid", typeof(System.Guid));
                CurrentDataTable.Columns.Add("Active", typeof(Boolean));
            }
        }

        /// <summary>
        /// Copies the Active rows of CurrentDataTable into ActiveDataTable.
        /// </summary>
        public void CreateActiveDataTable(ApplicationManager oAppManager)
        {
            ActiveDataTable = CurrentDataTable.Clone();

            foreach (DataRow dr in CurrentDataTable.Rows)
            {
                if (dr.GetBoolValue("Active", false))
                {
                    ActiveDataTable.ImportRow(dr);
                }
            }
        }

        public void Process(ApplicationManager oAppManager, XmlElement xmlParent)
        {
            foreach (DataRow dr in this.ActiveDataTable.Rows)
            {
                XmlElement xmlAction = xmlParent.OwnerDocument.CreateElement("Action");
                xmlParent.AppendChild(xmlAction);

                try
                {
                    SPWeb oSPWeb = oAppManager.GetCacheWeb(dr.GetGuidValue("SiteGuid"), dr.GetGuidValue("WebGuid"));
                    SPList oList = oSPWeb == null ? null : oSPWeb.Lists[dr.GetGuidValue("ListGuid")];

                    if (oList != null)
                    {
                        xmlAction.AddTextNode("Name", "Reset List Security Inheritance");
                        xmlAction.AddTextNode("Site", oSPWeb.Title);
                        xmlAction.AddTextNode("List", oList.Title);

                        oSPWeb.AllowUnsafeUpdates = true;
                        oList.ResetRoleInheritance();
                        oList.Update();

                        dr["HasUniqueRoleAssignments"] = oList.HasUniqueRoleAssignments;
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted;
                        dr["Message"] = "Reset List Permissions to inherit from parent site.";
                    }
                    else
                    {
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridWarning;
                        dr["Message"] = "List not found.";
                    }
                }
                catch (Exception ex)
                {
                    xmlAction.AddTextNode("Error", ex.Message);

                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                    dr["Message"] = ex.Message;
                }
            }

            Completed = true;
        }

        #endregion Public Methods
    }
}
