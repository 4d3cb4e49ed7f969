/*
 * Copies one permission set onto lists chosen across several target webs, in a fixed order driven
 * by the page. CreateListsDataTable fills ListsDataTable from SelectedSite's lists that have
 * unique security. CreateTargetListsDataTable gathers the lists of every TargetSites web, leaving
 * out SelectedList. CreateResultsDataTable keeps only target rows marked Active. Process then
 * gives each kept list unique permissions and adds CurrentPermissionSet's assignments, recording
 * Status and Message on each result row. SelectedSite, TargetSites, SelectedList and
 * CurrentPermissionSet must be set before the calls that read them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.WebControls;
using Microsoft.SharePoint.Utilities;
using DevExpress.Web;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Permissions;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// Data transfer object for the list permissions replication page data.
    /// </summary>
    [Serializable]
    public class ListPermReplicatorData : BaseSessionData
    {
        #region accessor methods
        /// <summary>The source type.</summary>
        public string SourceType { get; set; }
        /// <summary>The site selected.</summary>
        protected internal NodeData SelectedSite { get; set; }
        /// <summary>The target sites selected.</summary>
        public List<NodeData> TargetSites { get; set; }
        /// <summary>The list selected.</summary>
        protected internal ListData SelectedList { get; set; }
        //---------------------------------
        /// <summary>The list of site lists with unique permissions.</summary>
        public DataTable ListsDataTable { get; set; }
        /// <summary>The target lists data table.</summary>
        public DataTable TargetListsDataTable { get; set; }
        /// <summary>The results data table.</summary>
        public DataTable ResultsDataTable { get; set; }
        /// <summary>The current permission set.</summary>
        public PermSet CurrentPermissionSet { get; set; }
        #endregion
        //---------------------------------------------------------------------

        /// <summary>
        /// Initializes a new instance of the ListPermReplicatorData class.
        /// </summary>
        protected internal ListPermReplicatorData()
        {
            // Starting with an empty list lets CreateTargetListsDataTable run its loop zero times
            // instead of throwing before any target site is picked.
            TargetSites = new List<NodeData>(0);
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Creates the lists data table.
        /// </summary>
        /// <param name="strCurrentFeatureUrl">The current feature URL.</param>
        /// <param name="oAppManager">The application manager.</param>
        public void CreateListsDataTable(string strCurrentFeatureUrl, ApplicationManager oAppManager)
        {
            // This hand-built schema survives only when the source web cannot be resolved;
            // otherwise the assignment below replaces the whole table, so these columns just give
            // an empty grid its shape.
            ListsDataTable = new DataTable("DataTable");
            ListsDataTable.Columns.Add("Active", typeof(Boolean));
            ListsDataTable.Columns.Add("SiteGuid", typeof(Guid));
            ListsDataTable.Columns.Add("WebGuid", typeof(Guid));
            ListsDataTable.Columns.Add("ListGuid", typeof(Guid));
            ListsDataTable.Columns.Add("SiteIconUrl", typeof(string));
            ListsDataTable.Columns.Add("WebTitle", typeof(string));
            ListsDataTable.Columns.Add("WebUrl", typeof(string));
            ListsDataTable.Columns.Add("DisplayName", typeof(string));
            ListsDataTable.Columns.Add("HasUniqueRoleAssignments", typeof(Boolean));
            ListsDataTable.Columns.Add("Permissions", typeof(string));
            ListsDataTable.Columns.Add("Hidden", typeof(Boolean));
            ListsDataTable.Columns.Add("ItemCount", typeof(int));
            ListsDataTable.Columns.Add("LastItemDeletedDate", typeof(DateTime));
            ListsDataTable.Columns.Add("LastItemModifiedDate", typeof(DateTime));
            ListsDataTable.Columns.Add("ImageUrl", typeof(string));
            ListsDataTable.Columns.Add("SecurityImageUrl", typeof(string));
            ListsDataTable.Columns.Add("ListUrl", typeof(string));
            ListsDataTable.Columns.Add("ListSettingsUrl", typeof(string));
            ListsDataTable.Columns.Add("Status", typeof(string));
            ListsDataTable.Columns.Add("Message", typeof(string));

            // SelectedSite must already be set, since its SiteGuid and WebGuid are read here.
            SPWeb web = oAppManager.GetCacheWeb(SelectedSite.SiteGuid, SelectedSite.WebGuid);
            if (web != null)
            {
                ListsDataTable = web.GetDataTableSiteListsUniqueSecurity(strCurrentFeatureUrl, oAppManager);
            }

            //-----------------------------------
            // Reset the values
            foreach (DataRow oRow in ListsDataTable.Rows)
            {
                // Every row starts unselected whatever the fetched table held, so the page opens
                // with no list chosen.
                oRow["Active"] = false;
            }
            // The sorted result is reassigned to the property, so rows come out ordered by
            // DisplayName and then WebTitle.
            ListsDataTable = ListsDataTable.SortDataTable("DisplayName, WebTitle");
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Creates the target lists data table.
        /// </summary>
        /// <param name="strCurrentFeatureUrl">The current feature URL.</param>
        /// <param name="oAppManager">The application manager.</param>
        public void CreateTargetListsDataTable(string strCurrentFeatureUrl, ApplicationManager oAppManager)
        {
            // The first web's table becomes the template, and later webs are appended to it. If no
            // target web is found, an empty table with the expected columns is used.
            TargetListsDataTable = null;
            foreach (NodeData oNodeData in TargetSites)
            {
                // A target web that cannot be resolved is skipped, so its lists simply don't
                // appear as candidates.
                SPWeb web = oAppManager.GetCacheWeb(oNodeData.SiteGuid, oNodeData.WebGuid);
                if (web != null)
                {
                    DataTable TempTable = web.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
                    if (TargetListsDataTable == null)
                    {
                        TargetListsDataTable = TempTable.CloneDataTable();
                    }
                    else
                    {
                        TargetListsDataTable.AppendDataTable(TempTable);
                    }
                }
            }

            if (TargetListsDataTable == null)
            {
                // This fallback holds only the columns the grid and later steps read (Active,
                // ListGuid, the GUIDs, titles, SecurityImageUrl, Status, Message), so
                // CreateResultsDataTable and Process still find them when no target web loaded.
                TargetListsDataTable = new DataTable("DataTable");
                TargetListsDataTable.Columns.Add("Active", typeof(Boolean));
                TargetListsDataTable.Columns.Add("SiteGuid", typeof(Guid));
                TargetListsDataTable.Columns.Add("WebGuid", typeof(Guid));
                TargetListsDataTable.Columns.Add("ListGuid", typeof(Guid));
                TargetListsDataTable.Columns.Add("WebTitle", typeof(string));
                TargetListsDataTable.Columns.Add("DisplayName", typeof(string));
                TargetListsDataTable.Columns.Add("SecurityImageUrl", typeof(string));
                TargetListsDataTable.Columns.Add("Status", typeof(string));
                TargetListsDataTable.Columns.Add("Message", typeof(string));
            }

            //--------------------------
            // Trim the data table
            Guid gListGuid;
            // intIndex records the position of the row for the selected source list so that list
            // isn't offered as its own target. The removal waits until after the loop, because
            // removing from Rows while enumerating it would break the foreach. For rows [A,
            // Source, B], intIndex ends at 1 and the table becomes [A, B].
            int intIndex = -1;
            int intRowPos = 0;
            foreach (DataRow oRow in TargetListsDataTable.Rows)
            {
                gListGuid = oRow.GetGuidValue("ListGuid");
                // SelectedList can be null, and then no row is excluded.
                if ((SelectedList != null) && (gListGuid == SelectedList.ListGuid))
                {
                    intIndex = intRowPos;
                }

                // All candidates start unselected, so only rows the user ticks afterwards reach
                // CreateResultsDataTable.
                oRow["Active"] = false;
                intRowPos += 1;
            }

            if (intIndex > -1)
            {
                TargetListsDataTable.Rows.RemoveAt(intIndex);
            }

            TargetListsDataTable = TargetListsDataTable.SortDataTable("WebTitle, DisplayName");
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Creates the results data table.
        /// </summary>
        /// <param name="oAppManager">The application manager.</param>
        public void CreateResultsDataTable(ApplicationManager oAppManager)
        {
            ResultsDataTable = null;

            //------------------------------------------
            // Create the results data table
            ResultsDataTable = TargetListsDataTable.CloneDataTableStructure();
            DataRow[] oRowList = TargetListsDataTable.Select("");
            foreach (DataRow oRow in oRowList)
            {
                // Only rows with Active true are added, through their ItemArray, to a table of the
                // same structure. The rows Process later updates are therefore ResultsDataTable's
                // own rows, not the ones in TargetListsDataTable.
                bool blnActive = oRow.GetBoolValue("Active", false);
                if (blnActive)
                {
                    ResultsDataTable.Rows.Add(oRow.ItemArray);
                }
            }
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// Processes the specified XML root node.
        /// </summary>
        /// <param name="oAppManager">The application manager.</param>
        /// <param name="xmlRootNode">The XML root node.</param>
        protected internal void Process(ApplicationManager oAppManager, XmlElement xmlRootNode)
        {
            int intTotal = this.ResultsDataTable.Rows.Count;

            //--------------------------------------------
            // Update each target list with the current permission set
            foreach (DataRow oRow in ResultsDataTable.Rows)
            {
                Guid gSiteGuid = oRow.GetGuidValue("SiteGuid");
                Guid gWebGuid = oRow.GetGuidValue("WebGuid");
                Guid gListGuid = oRow.GetGuidValue("ListGuid");

                // Each result row carries its own site and web identifiers, so target lists may
                // sit in different webs. A web that cannot be resolved leaves that row's Status
                // and Message as they were.
                SPWeb web = oAppManager.GetCacheWeb(gSiteGuid, gWebGuid);
                if (web != null)
                {
                    // Updates are enabled on this web and the request's form digest is checked
                    // before any permission is changed.
                    web.AllowUnsafeUpdates = true;
                    web.ValidateFormDigest();

                    SPList oList = web.Lists[gListGuid];

                    // Ensure the list has unique security
                    if (oList.HasUniqueRoleAssignments == false)
                    {
                        try
                        {
                            // Passing false gives the list unique permissions without copying the
                            // parent's assignments. If this throws, the copy step below still runs
                            // on whatever state the list was left in.
                            oList.BreakRoleInheritance(false);
                            oRow["SecurityImageUrl"] = "/_layouts/spem/assets/images/Unique.png";
                        }
                        catch
                        {
                            // Just ignore any exceptions thrown
                        }
                    }
                    else
                    {
                        // Insure the role assignments are correct
                        try
                        {
                            // For a list that already has unique permissions, resetting and then
                            // breaking with false clears its existing assignments, so the copied
                            // set replaces them rather than merging with them.
                            oList.ResetRoleInheritance();
                            oList.BreakRoleInheritance(false);
                            oRow["SecurityImageUrl"] = "/_layouts/spem/assets/images/Unique.png";
                        }
                        catch 
                        {
                            // Just ignore any exceptions thrown
                        }
                    }

                    // blnCurrentUserCopied records whether the copied set itself grants the
                    // current user access. blnRemoveCurrentUser becomes true only after the whole
                    // copy loop finishes.
                    bool blnCurrentUserCopied = false;
                    bool blnRemoveCurrentUser = false;
                    //------------------------------
                    // Now copy role assignment
                    try
                    { 
                        // Each active assignment is resolved by login on the target web, groups
                        // through GetSiteGroup and every other member type through GetWebUser.
                        // Logins that resolve to null are skipped without raising an error.
                        foreach (PermAssignment assignment in CurrentPermissionSet.AssignmentsActive)
                        {
                            SPPrincipal oPrincipal = null;
                            if (assignment.MemberType == PermMemberTypes.SPGroup)
                            {
                                oPrincipal = web.GetSiteGroup(assignment.MemberLogin);
                            }
                            else
                            {
                                oPrincipal = web.GetWebUser(assignment.MemberLogin);
                            }

                            if (oPrincipal != null)
                            {
                                // Only a user principal whose ID matches the current user counts.
                                // When CurrentUser is null nothing is flagged, so the current user
                                // is later removed.
                                if ((oPrincipal is SPUser) && (web.CurrentUser != null) && (oPrincipal.ID == web.CurrentUser.ID))
                                {
                                    blnCurrentUserCopied = true;
                                }
                                SPRoleAssignment oRoleAssignment = new SPRoleAssignment(oPrincipal);
                                foreach (PermRole oRole in assignment.Roles)
                                {
                                    // Roles are matched by name on the target web. A name not
                                    // defined there is dropped, so an assignment can be added with
                                    // fewer roles than the source had, or with none.
                                    SPRoleDefinition oRoleDefinition = web.GetSiteRoleByName(oRole.Name);
                                    if (oRoleDefinition != null)
                                    {
                                        oRoleAssignment.RoleDefinitionBindings.Add(oRoleDefinition);
                                    }
                                }
                                oList.RoleAssignments.Add(oRoleAssignment);
                            }
                        }

                        // For example, if the source set includes the current user,
                        // blnCurrentUserCopied is true and the user's access is left in place.
                        // Otherwise the user is removed below.
                        blnRemoveCurrentUser = !blnCurrentUserCopied;

                        // Completed is reported even when some principals or roles were not found,
                        // because those cases are skipped silently rather than thrown.
                        oRow["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridCompleted;
                        oRow["Message"] = "List permissions copied.";
                    }
                    catch (Exception ex)
                    {
                        // An exception stops the remaining assignments for this list. Assignments
                        // already added stay on the list, and the row shows the exception message.
                        oRow["Status"] = FENSAREX.SharePoint.Core.SPEM.Common.GridError;
                        oRow["Message"] = ex.Message;
                    }
                    
                    // Remove the current user from the lists permissions
                    try
                    {
                        // Breaking inheritance grants the current user access to the list.
                        // Removing that user afterwards leaves only the copied set. The user is kept
                        // when copied from the source or when the copy failed. Failures are ignored.
                        if (blnRemoveCurrentUser)
                        {
                            // The current user is removed by principal, which takes away that
                            // user's assignment on this list.
                            oList.RoleAssignments.Remove(web.CurrentUser);
                        }
                    }
                    catch 
                    {
                        // Just ignore any exceptions thrown
                    }
                }
            }

            // Clean up resources
            Completed = true;
        }
    }
}
