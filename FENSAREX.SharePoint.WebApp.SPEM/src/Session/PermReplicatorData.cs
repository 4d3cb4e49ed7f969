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
    /// Session state for copying a permission level of a source site to target sites. Each target row's
    /// RoleName says what to do: "&lt;&lt; New &gt;&gt;" adds the level, "&lt;&lt; Skip &gt;&gt;" leaves
    /// the site alone, and an existing level's name gets the source level's permissions.
    /// </summary>
    [Serializable]
    public class PermReplicatorData : BaseSessionData
    {
        private const string NewRole = "<< New >>";
        private const string Skip = "<< Skip >>";

        #region Public Properties

        public NodeData SourceNodeData { get; set; }
        public string SourceWebTitle { get { return SourceNodeData == null ? "" : SourceNodeData.Title; } }
        public string SourceWebUrl { get { return SourceNodeData == null ? "" : SourceNodeData.WebUrl; } }
        public string SourceRoleName { get; set; }
        public string SourceRoleDescription { get; set; }
        public DataTable SourceRolesDataTable { get; set; }
        public List<NodeData> TargetSites { get; set; }
        public DataTable ResultsDataTable { get; set; }

        #endregion Public Properties

        #region Constructors

#pragma warning disable 628

        protected internal PermReplicatorData() : base()
        {
            this.SourceRoleName = "";
            this.SourceRoleDescription = "";
            this.TargetSites = new List<NodeData>(0);
        }

#pragma warning restore

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// The permission levels of the source site, keyed by RoleID.
        /// </summary>
        public void CreateSourceRolesDataTable(ApplicationManager oAppManager)
        {
            SPWeb oSPWeb = oAppManager.GetCacheWeb(SourceNodeData.SiteGuid, SourceNodeData.WebGuid);
            SourceRolesDataTable = oSPWeb.GetDataTableSiteRoles();
        }

        public DataRow GetDataRowSourceRoleByID(int roleID)
        {
            foreach (DataRow dr in SourceRolesDataTable.Rows)
            {
                if (dr.GetIntValue("RoleID") == roleID)
                {
                    return dr;
                }
            }
            return null;
        }

        /// <summary>
        /// One row per target site; RoleName starts empty so the page proposes the source level's name.
        /// </summary>
        public void CreateResultsDataTable(ApplicationManager oAppManager)
        {
            ResultsDataTable = PermRemoverData.CreateSiteRolesDataTable(TargetSites, oAppManager);
        }

        public void Process(ApplicationManager oAppManager)
        {
            SPWeb oSourceWeb = oAppManager.GetCacheWeb(SourceNodeData.SiteGuid, SourceNodeData.WebGuid);
            SPRoleDefinition oSourceRole = oSourceWeb.RoleDefinitions[SourceRoleName];

            foreach (DataRow dr in ResultsDataTable.Rows)
            {
                string roleName = dr.GetStringValue("RoleName");

                try
                {
                    if (roleName == Skip)
                    {
                        dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridWarning;
                        dr["Message"] = "Site skipped.";
                        continue;
                    }

                    SPWeb oSPWeb = oAppManager.GetCacheWeb(dr.GetGuidValue("SiteGuid"), dr.GetGuidValue("WebGuid"));
                    oSPWeb.AllowUnsafeUpdates = true;

                    if (roleName == NewRole || roleName.Length == 0)
                    {
                        SPRoleDefinition oNewRole = new SPRoleDefinition();
                        oNewRole.Name = oSourceRole.Name;
                        oNewRole.Description = oSourceRole.Description;
                        oNewRole.BasePermissions = oSourceRole.BasePermissions;
                        oSPWeb.RoleDefinitions.Add(oNewRole);
                        dr["Message"] = string.Format("Permission level '{0}' added.", oSourceRole.Name);
                    }
                    else
                    {
                        SPRoleDefinition oTargetRole = oSPWeb.RoleDefinitions[roleName];
                        oTargetRole.BasePermissions = oSourceRole.BasePermissions;
                        oTargetRole.Update();
                        dr["Message"] = string.Format("Permission level '{0}' given the permissions of '{1}'.", roleName, oSourceRole.Name);
                    }

                    oSPWeb.Update();
                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted;
                }
                catch (Exception ex)
                {
                    dr["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                    dr["Message"] = ex.Message;
                }
            }
        }

        #endregion Public Methods
    }
}
