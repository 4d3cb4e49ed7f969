using System;
using System.Data;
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
    /// Data transfer object for the session bulk item security reset page data.
    /// </summary>
    [Serializable]
    public class ItemSecurityResetData : BaseSessionData
    {
        #region accessor methods
        /// <summary>The list display form URL.</summary>
        protected internal string ListDisplayFormUrl { get; set; }
        /// <summary>Indicates whether the list is a library.</summary>
        protected internal bool ListIsLibrary { get; set; } = false;
        /// <summary>The list title.</summary>
        protected internal string ListTitle { get; set; }
        /// <summary>The column name of the list title.</summary>
        protected internal string ListTitleColumnName { get; set; }
        /// <summary>The list URL.</summary>
        protected internal string ListUrl { get; set; }
        /// <summary>The selected site data.</summary>
        public NodeData SelectedSiteData { get; set; }
        /// <summary>The selected list identifier.</summary>
        public Guid SelectedListGuid { get; set; }
        /// <summary>The data table of lists within the selected site.</summary>
        public DataTable SiteListsDataTable { get; set; }
        /// <summary>The data table where Active = True</summary>
        public DataTable ActiveDataTable { get; set; }
        //-------------------------------------------------------------------
        // List data
        /// <summary>The site identifier of the selected list.</summary>
        protected internal Guid SiteGuid { get; set; }
        /// <summary>The web identifier of the selected list.</summary>
        protected internal Guid WebGuid { get; set; }
        /// <summary>The web title of the selected list.</summary>
        protected internal string WebTitle { get; set; }
        /// <summary>The web URL of the selected list.</summary>
        protected internal string WebUrl { get; set; }
        #endregion
        //-------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the ItemSecurityResetData class.
        /// </summary>
        protected internal ItemSecurityResetData()
        {
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Sets the hierarchy for the current node so it appears in the data table.
        /// </summary>
        /// <param name="gParentGuid">The parent identifier.</param>
        private void SetParentDataRow(Guid gParentGuid)
        {
            string strFilter;
            DataRow oRow;
            Guid gParent;

            // The Guid is formatted inside quotes so the DataTable expression compares it as a
            // string against the DocGuid column. A parent that is not in the table, such as the
            // list root or an empty Guid, matches no row and ends the recursion.
            strFilter = string.Format("DocGuid = '{0}'", gParentGuid);
            DataRow[] oRowList = CurrentDataTable.Select(strFilter);
            // Only one exact match is followed. If there are no matches or duplicates, the walk up
            // the hierarchy stops here and the rows above are not flagged.
            if (oRowList.Length == 1)
            {
                oRow = oRowList[0];
                gParent = oRow.GetGuidValue("ParentGuid");
                // Flagging each ancestor lets CreateActiveDataTable copy the folder chain above a
                // selected item, so the item keeps its place in the tree. Rows already flagged are
                // flagged again without harm.
                oRow["ShowDataRow"] = true;
                SetParentDataRow(gParent);
            }
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Creates the data table sites lists.
        /// </summary>
        /// <param name="strCurrentFeatureUrl">The current feature URL.</param>
        /// <param name="oAppManager">The application manager.</param>
        public void CreateSiteListsDataTable(string strCurrentFeatureUrl, ApplicationManager oAppManager)
        {
            SPWeb web;

            // If the cached web is not found, SiteListsDataTable keeps whatever value it had
            // before. When it was never set, the sort below runs on null.
            web = oAppManager.GetCacheWeb(SelectedSiteData.SiteGuid, SelectedSiteData.WebGuid);
            if (web != null)
            {
                //---------------------------------------
                // Set the class level variable
                SiteGuid = web.Site.ID;
                WebGuid = web.ID;
                WebUrl = web.Url;
                WebTitle = web.Title;
                //---------------------------------------
                SiteListsDataTable = web.GetDataTableSiteLists(strCurrentFeatureUrl, oAppManager.DatabaseManager);
            }

            // Sorting by web title and then display name groups the lists under their web.
            SiteListsDataTable = SiteListsDataTable.SortDataTable("WebTitle, DisplayName");
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Creates the list items data table.
        /// </summary>
        /// <param name="oAppManager">The o application manager.</param>
        public void CreateListItemsDataTable(ApplicationManager oAppManager)
        {
            SPWeb web;
            SPList oList;
            Guid gRowGuid, gDocScopeGuid, gParentDocScopeGuid;
            string strDocGuid, strLeafName;
            int intItemType;

            web = oAppManager.GetCacheWeb(SelectedSiteData.SiteGuid, SelectedSiteData.WebGuid);
            if (web != null)
            {
                // Indexing Lists by Guid is expected to throw when the selected list no longer
                // exists in the web. No check is made here.
                oList = web.Lists[SelectedListGuid];
                ListTitleColumnName = oList.GetTitleColName();
                ListTitle = oList.Title;
                ListUrl = oList.DefaultViewUrl;
                ListDisplayFormUrl = oList.Forms[PAGETYPE.PAGE_DISPLAYFORM].Url;
                if (oList.BaseType == SPBaseType.DocumentLibrary)
                {
                    ListIsLibrary = true;
                }
                else
                {
                    ListIsLibrary = false;
                }
                // If the web is not found, CurrentDataTable keeps its previous contents. The
                // column adds below then fail on a table that already has these columns.
                CurrentDataTable = oAppManager.DatabaseManager.GetSiteListItemsAll(ListTitleColumnName, oList, WebGuid, SiteGuid);
            }

            // Add the extra columns for processing
            CurrentDataTable.Columns.Add("RemoveDataRow", typeof(Boolean));
            CurrentDataTable.Columns.Add("ShowDataRow", typeof(Boolean));
            CurrentDataTable.Columns.Add("Active", typeof(Boolean));
            CurrentDataTable.Columns.Add("Status", typeof(string));
            CurrentDataTable.Columns.Add("Message", typeof(string));

            // Perform any other updates after loading the data table
            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                gRowGuid = oRow.GetGuidValue("DocGuid");
                gDocScopeGuid = oRow.GetGuidValue("DocScopeGuid");
                gParentDocScopeGuid = oRow.GetGuidValue("ParentDocScopeGuid");
                intItemType = oRow.GetIntValue("ItemType");
                strLeafName = oRow.GetStringValue("LeafName");

                // Initialize the column values
                oRow["RemoveDataRow"] = false;
                oRow["ShowDataRow"] = false;
                oRow["Active"] = false;

                // Scan for documents that inherit security from their parent
                if ((gDocScopeGuid.Equals(gParentDocScopeGuid)) && (intItemType != (int)DocType.Folder))
                {
                    // Remove the document
                    oRow["RemoveDataRow"] = true;
                }
            }
            //-----------------------------------
            // Clean up the data table
            DataRow[] oRowList;

            //-------------------------------
            // Remove all documents marked for removal
            oRowList = CurrentDataTable.Select("RemoveDataRow = True");
            // Rows are removed from a Select snapshot array. Removing them while enumerating Rows
            // directly would invalidate the enumerator.
            foreach (DataRow oRow in oRowList)
            {
                CurrentDataTable.Rows.Remove(oRow);
            }

            //-------------------------------
            // Find any empty folder and fix it
            oRowList = CurrentDataTable.Select("ItemType = 1", "DocPath DESC");
            foreach (DataRow oRow in oRowList)
            {
                Guid gDocGuid, gRowDocScopeGuid, gParentRowDocScopeGuid;
                string strDocPath;

                gDocGuid = oRow.GetGuidValue("DocGuid");
                gRowDocScopeGuid = oRow.GetGuidValue("DocScopeGuid");
                gParentRowDocScopeGuid = oRow.GetGuidValue("ParentDocScopeGuid");
                strDocPath = oRow.GetStringValue("DocPath");
                // This counts the children that are still kept. Children removed in the first pass
                // are already gone from the table, and child folders marked in this loop are
                // excluded by RemoveDataRow = False.
                DataRow[] oRemoveRowList = CurrentDataTable.Select(string.Format("ParentGuid = '{0}' AND RemoveDataRow = False", gDocGuid));
                // A folder is dropped only when it has no kept children and it inherits itself. A
                // folder with its own unique scope stays so that it can be reset.
                if ((oRemoveRowList.Length == 0) && (gRowDocScopeGuid.Equals(gParentRowDocScopeGuid)))
                {
                    // Mark it for removal
                    oRow["RemoveDataRow"] = true;
                }
            }

            //--------------------------------
            // Remove all rows marked for removal
            oRowList = CurrentDataTable.Select("RemoveDataRow = True");
            foreach (DataRow oRow in oRowList)
            {
                CurrentDataTable.Rows.Remove(oRow);
            }
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Creates the active data table.
        /// </summary>
        /// <param name="oAppManager">The o application manager.</param>
        public void CreateActiveDataTable(ApplicationManager oAppManager)
        {
            Guid gParent;
            bool blnRemove, blnShowDataRow, blnActive;

            // Set the parent data row
            DataRow[] oRowList = CurrentDataTable.Select("Active = True");
            foreach (DataRow oRow in oRowList)
            {
                // Set the hierarchy for all other nodes so they appear in the data table
                gParent = oRow.GetGuidValue("ParentGuid");
                SetParentDataRow(gParent);
            }

            // Create the data table
            ActiveDataTable = CurrentDataTable.CloneDataTableStructure();
            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                blnShowDataRow = oRow.GetBoolValue("ShowDataRow", false);
                blnActive = oRow.GetBoolValue("Active", false);

                // Set the status
                if ((!blnActive) && (blnShowDataRow != false))
                {
                    oRow["Status"] = Common.GridNotSelected;
                }
                else
                {
                    oRow["Status"] = Common.GridSelected;
                }

                // Let's check the items we want to keep
                if ((blnActive) || (blnShowDataRow))
                {
                    // ItemArray copies the values into a new row, so later status changes on
                    // ActiveDataTable rows do not reach CurrentDataTable.
                    ActiveDataTable.Rows.Add(oRow.ItemArray);
                }
            }
        }
        //-------------------------------------------------------------------
        /// <summary>
        /// Processes the specifed section of the bulk item security reset.
        /// </summary>
        /// <param name="oAppManager">The application manager.</param>
        /// <param name="xmlParent">The XML parent element.</param>
        public void Process(ApplicationManager oAppManager, XmlElement xmlParent)
        {
            SPWeb oWeb;
            SPList oList;
            bool blnActive;
            int intItemID;

            // Let's go get the list
            oWeb = oAppManager.GetCacheWeb(SelectedSiteData.SiteGuid, SelectedSiteData.WebGuid);
            // If the web is not found, no rows are processed, yet Completed is still set below.
            if (oWeb != null)
            {
                // Let's go get the list
                oWeb.AllowUnsafeUpdates = true;
                oList = oWeb.Lists[SelectedListGuid];

                //---------------------------------------------------
                // Process each row
                foreach (DataRow oRow in ActiveDataTable.Rows)
                {
                    // Create the base element
                    XmlElement oXmlBase = xmlParent.OwnerDocument.CreateElement("Action");
                    xmlParent.AppendChild(oXmlBase);
                    try
                    {
                        blnActive = oRow.GetBoolValue("Active", false);
                        intItemID = oRow.GetIntValue("ItemID");
                        if (blnActive)
                        {
                            // Reset permission on the item
                            SPListItem oItem = oList.GetItemById(intItemID);
                            oXmlBase.AddTextNode("Name", "Reset Item Security Inheritance");
                            oXmlBase.AddTextNode("Site", oWeb.Title);
                            oXmlBase.AddTextNode("Url", oWeb.Url);
                            oXmlBase.AddTextNode("List", oList.Title);
                            oXmlBase.AddTextNode("Item", oItem.DisplayName);
                            // This drops the item's unique role assignments so the item inherits
                            // again. Ancestor folder rows that are shown but not selected go to
                            // the else branch and are left unchanged.
                            oItem.ResetRoleInheritance();
                            oWeb.Update();
                            oRow["Status"] = Common.GridCompleted;
                            oRow["Message"] = "Item security reset to inherit from its parent list.";
                            // This assumes ActiveDataTable has a SecurityImageUrl column coming
                            // from GetSiteListItemsAll. Otherwise the assignment throws and the
                            // row is reported as an error.
                            oRow["SecurityImageUrl"] = "/_layouts/spem/assets/images/Inherit.png";
                        }
                        else
                        {
                            oRow["Status"] = Common.GridSkipped;
                            oRow["Message"] = "Item skipped.";
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is recorded on both the log element and the row, and the
                        // loop goes on with the next item.
                        oXmlBase.AddTextNode("Error", ex.Message);
                        oRow["Status"] = Common.GridError;
                        oRow["Message"] = ex.Message;
                    }
                }
            }

            // Clean up resources
            Completed = true;
        }
    }
}
