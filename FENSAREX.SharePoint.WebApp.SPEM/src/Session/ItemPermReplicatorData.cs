/*
 * Holds the session state for copying one permission set onto chosen items of a target list. The
 * Create methods resolve the source and target webs through ApplicationManager.GetCacheWeb and
 * load their lists and items into DataTables. CreateTargetItemsDataTable clears Active on every
 * target row, so only rows flagged after it reach CreateResultsItemsDataTable. That method gathers
 * the active rows together with their ancestor rows into ResultsItemsDataTable. Process then
 * applies the active assignments of CurrentPermissionSet to each active results row and writes
 * Status and Message back onto it.
 */
using System;
using System.Data;
using Microsoft.SharePoint;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Permissions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session {
    [Serializable()]
    public class ItemPermReplicatorData : BaseSessionData {
        #region Session Properties
        protected internal string SourceListDisplayFormUrl { get; set; }
        protected internal bool SourceListIsLibrary { get; set; }
        protected internal string SourceListTitle { get; set; }
        protected internal string SourceListTitleColumnName { get; set; }
        protected internal string SourceListUrl { get; set; }
        protected internal string TargetListDisplayFormUrl { get; set; }
        protected internal bool TargetListIsLibrary { get; set; }
        protected internal string TargetListTitle { get; set; }
        protected internal string TargetListTitleColumnName { get; set; }
        protected internal string TargetListUrl { get; set; }
        public string SourceType { get; set; }
        public NodeData SourceSite { get; set; }
        public Guid SourceListGuid { get; set; }
        public int SourceItemID { get; set; }
        public PermSet CurrentPermissionSet { get; set; }
        public NodeData TargetSite { get; set; }
        public Guid TargetListGuid { get; set; }
        public DataTable SourceListsDataTable { get; set; }
        public DataTable SourceItemsDataTable { get; set; }
        public DataTable TargetListsDataTable { get; set; }
        public DataTable TargetItemsDataTable { get; set; }
        public DataTable ResultsItemsDataTable { get; set; }
        protected internal Guid SourceSiteGuid { get; set; }
        protected internal Guid SourceWebGuid { get; set; }
        protected internal string SourceWebTitle { get; set; }
        protected internal string SourceWebUrl { get; set; }
        protected internal Guid TargetSiteGuid { get; set; }
        protected internal Guid TargetWebGuid { get; set; }
        protected internal string TargetWebTitle { get; set; }
        protected internal string TargetWebUrl { get; set; }
        #endregion
        #region Protected Internal Methods
        protected internal ItemPermReplicatorData() { }
        /// <summary>
        /// Walks upward from a parent DocGuid and sets ShowDataRow on each ancestor found in
        /// TargetItemsDataTable. Example: for an item in folder B inside folder A, B is marked,
        /// then A, then A's ParentGuid matches no row and the recursion stops. It also stops when
        /// more than one row matches.
        /// </summary>
        private void SetParentDataRow(Guid gParentGuid) {
            DataRow[] drsTarget = TargetItemsDataTable.Select(string.Format("DocGuid = '{0}'", gParentGuid));
            if (drsTarget.Length == 1) {
                DataRow drTarget = drsTarget[0];
                Guid gParentParentGuid = drTarget.GetGuidValue("ParentGuid");
                drTarget["ShowDataRow"] = true;
                SetParentDataRow(gParentParentGuid);
            }
        }
        /// <summary>
        /// Applies CurrentPermissionSet to each active row of ResultsItemsDataTable. Completed is
        /// set even when the target web cannot be resolved, in which case no item is touched.
        /// </summary>
        protected internal void Process(ApplicationManager appManager, XmlElement xmlRootNode) {
            int intRowTotal = TargetItemsDataTable.Rows.Count;
            SPWeb oSPWeb = appManager.GetCacheWeb(TargetSite.SiteGuid, TargetSite.WebGuid);
            if (oSPWeb != null) {
                // Lets the item permission changes below be written during this request after the
                // form digest check.
                oSPWeb.AllowUnsafeUpdates = true;
                oSPWeb.ValidateFormDigest();
                SPList oList = oSPWeb.Lists[TargetListGuid];
                foreach (DataRow dr in ResultsItemsDataTable.Rows) {
                    bool bActive = dr.GetBoolValue("Active", false);
                    int intItemID = dr.GetIntValue("ItemID");
                    if (bActive) {
                        SPListItem currentItem = oList.GetItemById(intItemID);
                        // An item with unique permissions is first reset to inherit and then
                        // broken again without copying. Either way, the item ends up with no
                        // copied assignments before the set is applied. Failures here are
                        // swallowed, and the icon URL is set only when the break succeeds.
                        if (currentItem.HasUniqueRoleAssignments) {
                            try {
                                currentItem.ResetRoleInheritance();
                                currentItem.BreakRoleInheritance(false);
                                dr["SecurityImageUrl"] = "/_layouts/spem/assets/images/unique.png";
                            } catch {
                            }
                        } else {
                            try {
                                currentItem.BreakRoleInheritance(false);
                                dr["SecurityImageUrl"] = "/_layouts/spem/assets/images/unique.png";
                            } catch {
                            }
                        }
                        // Records whether the running user was one of the principals assigned, so
                        // the cleanup below does not strip an assignment that the set asked for.
                        bool bCurrentUserCopied = false;
                        try {
                            foreach (PermAssignment permAssignment in CurrentPermissionSet.AssignmentsActive) {
                                SPPrincipal principal = null;
                                // SharePoint group members are looked up as site groups and all
                                // others as web users, both by MemberLogin. A null principal is
                                // skipped without any message.
                                if (permAssignment.MemberType == PermMemberTypes.SPGroup) {
                                    principal = oSPWeb.GetSiteGroup(permAssignment.MemberLogin);
                                } else {
                                    principal = oSPWeb.GetWebUser(permAssignment.MemberLogin);
                                }
                                if (principal != null) {
                                    SPRoleAssignment roleAssignment = new SPRoleAssignment(principal);
                                    foreach (PermRole permRole in permAssignment.Roles) {
                                        SPRoleDefinition spRoleDefinition = oSPWeb.GetSiteRoleByName(permRole.Name);
                                        // Role names that do not resolve to a definition are left
                                        // out, and the rest of the assignment is still added.
                                        if (spRoleDefinition != null)
                                            roleAssignment.RoleDefinitionBindings.Add(spRoleDefinition);
                                    }
                                    currentItem.RoleAssignments.Add(roleAssignment);
                                    if (principal is SPUser && oSPWeb.CurrentUser != null && principal.ID == oSPWeb.CurrentUser.ID)
                                        bCurrentUserCopied = true;
                                }
                            }
                            // Reached only when every assignment was added. An exception part way
                            // through leaves the assignments already added on the item and marks
                            // the row as an error with the exception text.
                            dr["Status"] = Common.GridCompleted;
                            dr["Message"] = "Item permissions copied.";
                        } catch (Exception ex) {
                            dr["Status"] = Common.GridError;
                            dr["Message"] = ex.Message;
                        }
                        // Removes the running user's assignment from the item unless it came from
                        // the copied set. Any failure, for example when there is nothing to
                        // remove, is ignored.
                        try {
                            if (!bCurrentUserCopied)
                                currentItem.RoleAssignments.Remove(oSPWeb.CurrentUser);
                        } catch {
                        }
                    } else {
                        // Inactive rows, such as ancestor folders added only for display, are not
                        // changed.
                        dr["Status"] = Common.GridSkipped;
                        dr["Message"] = "Item skipped.";
                    }
                }
            }
            Completed = true;
        }
        /// <summary>
        /// Records the source web's ids, URL and title and loads its lists. The sort by DisplayName
        /// runs even when the web is not found, in which case it applies to the table already held.
        /// </summary>
        public void CreateSourceListsDataTable(string strCurrentFeatureUrl, ApplicationManager oAppManager) {
            SPWeb oSPWeb = oAppManager.GetCacheWeb(SourceSite.SiteGuid, SourceSite.WebGuid);
            if (oSPWeb != null) {
                SourceSiteGuid = oSPWeb.Site.ID;
                SourceWebGuid = oSPWeb.ID;
                SourceWebUrl = oSPWeb.Url;
                SourceWebTitle = oSPWeb.Title;
                SourceListsDataTable = oSPWeb.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
            }
            SourceListsDataTable = SourceListsDataTable.SortDataTable("DisplayName");
        }
        /// <summary>
        /// Loads every item of the source list. It keeps only the items with their own permission
        /// scope and the folders that lead to them. Each kept row starts with Active and
        /// ShowDataRow false.
        /// </summary>
        public void CreateSourceItemsDataTable(ApplicationManager oAppManager) {
            SPWeb oSPWeb = oAppManager.GetCacheWeb(SourceSite.SiteGuid, SourceSite.WebGuid);
            SPList oList;
            if (oSPWeb != null) {
                oList = oSPWeb.Lists[SourceListGuid];
                SourceListTitleColumnName = oList.GetTitleColName();
                SourceListTitle = oList.Title;
                SourceListUrl = oList.DefaultViewUrl;
                SourceListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
                if (oList.BaseType == SPBaseType.DocumentLibrary) {
                    SourceListIsLibrary = true;
                } else {
                    SourceListIsLibrary = false;
                }
                SourceItemsDataTable = oAppManager.DatabaseManager.GetSiteListItemsAll(SourceListTitleColumnName, oList, SourceWebGuid, SourceSiteGuid);
            }
            // Helper columns: RemoveDataRow marks rows to drop, while ShowDataRow, Active, Status
            // and Message are for the grid.
            SourceItemsDataTable.Columns.Add("RemoveDataRow", typeof(bool));
            SourceItemsDataTable.Columns.Add("ShowDataRow", typeof(bool));
            SourceItemsDataTable.Columns.Add("Active", typeof(bool));
            SourceItemsDataTable.Columns.Add("Status", typeof(string));
            SourceItemsDataTable.Columns.Add("Message", typeof(string));
            foreach (DataRow dr in SourceItemsDataTable.Rows) {
                Guid docGuid = dr.GetGuidValue("DocGuid");
                Guid listScopeGuid = dr.GetGuidValue("DocScopeGuid");
                Guid parentListScopeGuid = dr.GetGuidValue("ParentDocScopeGuid");
                int intItemType = dr.GetIntValue("ItemType");
                string strLeafName = dr.GetStringValue("LeafName");
                dr["RemoveDataRow"] = false;
                dr["ShowDataRow"] = false;
                dr["Active"] = false;
                // A non-folder item whose scope equals its parent's scope shares the parent's
                // permissions, so it is dropped. Folders stay for now so the next pass can judge
                // them.
                if (listScopeGuid.Equals(parentListScopeGuid) && intItemType != (int)DocType.Folder) {
                    //force remove data rows from first batch
                    dr["RemoveDataRow"] = true;
                }
            }
            DataRow[] drss = SourceItemsDataTable.Select("RemoveDataRow = True");
            foreach (DataRow dr in drss) {
                SourceItemsDataTable.Rows.Remove(dr);
            }
            // DocPath descending puts deeper paths first, because "/A/B" sorts after its prefix
            // "/A". A child folder is therefore flagged before its parent is checked.
            drss = SourceItemsDataTable.Select("ItemType = 1", "DocPath DESC");
            foreach (DataRow dr in drss) {
                Guid docGuid = dr.GetGuidValue("DocGuid");
                Guid listScopeGuid = dr.GetGuidValue("DocScopeGuid");
                Guid parentListScopeGuid = dr.GetGuidValue("ParentDocScopeGuid");
                string docPath = dr.GetStringValue("DocPath");
                // Children flagged earlier in this same pass are excluded by RemoveDataRow =
                // False, so empty chains collapse upward. Example: if B in /A/B has no kept
                // children and shares A's scope, B is flagged; A then finds no kept children and,
                // if it shares its own parent's scope, is flagged too.
                DataRow[] drChildren = SourceItemsDataTable.Select(string.Format("ParentGuid = '{0}' AND RemoveDataRow = False", docGuid));
                if (drChildren.Length == 0 && listScopeGuid.Equals(parentListScopeGuid)) {
                    //force remove data rows from first batch
                    dr["RemoveDataRow"] = true;
                }
            }
            drss = SourceItemsDataTable.Select("RemoveDataRow = True");
            foreach (DataRow dr in drss) {
                SourceItemsDataTable.Rows.Remove(dr);
            }
        }
        /// <summary>
        /// Same as CreateSourceListsDataTable, applied to the target web and its list table.
        /// </summary>
        public void CreateTargetListsDataTable(string strCurrentFeatureUrl, ApplicationManager oAppManager) {
            SPWeb oSPWeb = oAppManager.GetCacheWeb(TargetSite.SiteGuid, TargetSite.WebGuid);
            if (oSPWeb != null) {
                TargetSiteGuid = oSPWeb.Site.ID;
                TargetWebGuid = oSPWeb.ID;
                TargetWebUrl = oSPWeb.Url;
                TargetWebTitle = oSPWeb.Title;
                TargetListsDataTable = oSPWeb.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
            }
            TargetListsDataTable = TargetListsDataTable.SortDataTable("DisplayName");
        }
        /// <summary>
        /// Loads every item of the target list and adds the grid columns. The loop below then sets
        /// ShowDataRow and Active to false on every row, so each selection starts empty.
        /// </summary>
        public void CreateTargetItemsDataTable(ApplicationManager oAppManager) {
            SPWeb oSPWeb = oAppManager.GetCacheWeb(TargetSite.SiteGuid, TargetSite.WebGuid);
            if (oSPWeb != null) {
                SPList oList = oSPWeb.Lists[TargetListGuid];
                TargetListTitleColumnName = oList.GetTitleColName();
                TargetListTitle = oList.Title;
                TargetListUrl = oList.DefaultViewUrl;
                TargetListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
                if (oList.BaseType == SPBaseType.DocumentLibrary) {
                    TargetListIsLibrary = true;
                } else {
                    TargetListIsLibrary = false;
                }
                TargetItemsDataTable = oAppManager.DatabaseManager.GetSiteListItemsAll(TargetListTitleColumnName, oList, TargetWebGuid, TargetSiteGuid);
                TargetItemsDataTable.Columns.Add("ShowDataRow", typeof(bool));
                TargetItemsDataTable.Columns.Add("Active", typeof(bool));
                TargetItemsDataTable.Columns.Add("Status", typeof(string));
                TargetItemsDataTable.Columns.Add("Message", typeof(string));
                string strTargetListURL = oList.ParentWeb.Site.Url.CleanUrl(oList.ParentWeb.ServerRelativeUrl);
            }
            foreach (System.Data.DataRow dr in TargetItemsDataTable.Rows) {
                Guid docGuid = dr.GetGuidValue("ListScopeId");
                Guid folderGuid = dr.GetGuidValue("DocScopeId");
                int itemID = dr.GetIntValue("ItemId");
                string itemName = dr.GetStringValue("LeafName");
                dr["ShowDataRow"] = false;
                dr["Active"] = false;
            }
        }
        /// <summary>
        /// Must run after the target rows' Active flags are set. It marks the ancestors of each
        /// active row as shown and copies the active and shown rows into a new table with the same
        /// columns.
        /// </summary>
        public void CreateResultsItemsDataTable(ApplicationManager oAppManager) {
            DataRow[] drs = TargetItemsDataTable.Select("Active = True");
            foreach (DataRow dr in drs) {
                Guid gParentGuid = dr.GetGuidValue("ParentGuid");
                SetParentDataRow(gParentGuid);
            }
            ResultsItemsDataTable = TargetItemsDataTable.CloneDataTableStructure();
            foreach (DataRow dr in TargetItemsDataTable.Rows) {
                bool bShowDataRow = dr.GetBoolValue("ShowDataRow", false);
                bool bActive = dr.GetBoolValue("Active", false);
                // A shown ancestor that was not picked is labelled GridNotSelected. Every other
                // row, including rows that are neither active nor shown and are not copied, is
                // labelled GridSelected.
                if (!bActive && bShowDataRow != false) {
                    dr["Status"] = Common.GridNotSelected;
                } else {
                    dr["Status"] = Common.GridSelected;
                }
                if (bActive || bShowDataRow) {
                    // Adds a new row built from the values, so later edits to
                    // ResultsItemsDataTable by Process do not change TargetItemsDataTable.
                    ResultsItemsDataTable.Rows.Add(dr.ItemArray);
                }
            }
        }
        #endregion
    }
}
