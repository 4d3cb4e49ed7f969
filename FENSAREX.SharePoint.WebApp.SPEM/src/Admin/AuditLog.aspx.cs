/*
 * Lists audit log entries in a filterable, paged grid and shows one entry's XML audit data as a
 * table. The filter choices (page size, user and feature) are kept in view state under the VS_
 * keys. The first load seeds them with 100 and -1, and every later change stores new values and
 * calls LoadData, which queries the database and rebinds the grid. Picking a row's delete command
 * swaps PanelGrid for PanelDetails, saves the entry's ID in view state and turns its AuditData
 * into a table with GetDataTable. The details pager and page-size list reload that entry by the
 * saved ID, and ButtonBack returns to the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

using Microsoft.SharePoint;


namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public class AuditLog : AdminBasePage
    {
        #region Controls

        protected System.Web.UI.WebControls.Panel PanelGrid;
        protected System.Web.UI.WebControls.Label LabelTotalCount;
        protected System.Web.UI.WebControls.DropDownList ListPageSize;
        protected System.Web.UI.WebControls.DropDownList ListUsers;
        protected System.Web.UI.WebControls.DropDownList ListFeatures;
        protected System.Web.UI.WebControls.Button ButtonGo;
        protected System.Web.UI.WebControls.GridView GridViewAudits;
        protected System.Web.UI.WebControls.Panel PanelDetails;
        protected System.Web.UI.WebControls.Label LabelAuditTime;
        protected System.Web.UI.WebControls.Label LabelAuditFeature;
        protected System.Web.UI.WebControls.Label LabelAuditLogin;
        protected System.Web.UI.WebControls.DropDownList ListDetailsPageSize;
        protected System.Web.UI.WebControls.Button ButtonBack;
        protected System.Web.UI.WebControls.GridView GridViewAuditLog;

        #endregion

        #region Members

        /// <summary>
        /// LoadData reads the filters from these keys, not from the lists, so paging the grid keeps
        /// the user and feature filter last applied with ButtonGo even if the lists have since been
        /// changed.
        /// </summary>
        private string VS_PAGE_SIZE = "VS_PAGE_SIZE";
        private string VS_USER_ID = "VS_USER_ID";
        private string VS_FEATURE_ID = "VS_FEATURE_ID";
        private string VS_AUDITLOG_ID = "VS_AUDITLOG_ID";

        #endregion

        #region Properties

        public override string FeatureKey
        {
            get
            {
                return "AuditLog";
            }
        }

        #endregion

        #region Methods

        public override void BasePageLoad()
        {            
            if (! IsPostBack)
            {
                // Seeded on the first request only; -1 matches the value of the "<< All >>" items
                // that LoadUsers and LoadFeatures add.
                ViewState.Add(VS_PAGE_SIZE, 100);
                ViewState.Add(VS_USER_ID, -1);
                ViewState.Add(VS_FEATURE_ID, -1);

                LoadUsers();
                LoadFeatures();
                LoadData();
            }
        }

        private void LoadUsers()
        {
            DataTable dtUsers = CurrentAppManager.SPEMDatabaseManager.GetAuditLogUsers();

            ListUsers.DataTextField = "Login";
            ListUsers.DataValueField = "UserID";
            ListUsers.DataSource = dtUsers;
            ListUsers.DataBind();

            // Inserted after DataBind, because binding replaces the list's items; its -1 value is
            // the same one seeded into view state for an unfiltered choice.
            ListUsers.Items.Insert(0, new ListItem("<< All >>", "-1"));
        }

        private void LoadFeatures()
        {
            DataTable dtFeatures = CurrentAppManager.SPEMDatabaseManager.GetAuditLogFeatures();

            ListFeatures.DataTextField = "Title";
            ListFeatures.DataValueField = "FeatureID";
            ListFeatures.DataSource = dtFeatures;
            ListFeatures.DataBind();

            ListFeatures.Items.Insert(0, new ListItem("<< All >>", "-1"));
        }

        private void LoadData()
        {
            int iPageSize = GetViewStateIntValue(VS_PAGE_SIZE);
            int iUserID = GetViewStateIntValue(VS_USER_ID);
            int iFeatureID = GetViewStateIntValue(VS_FEATURE_ID);
            
            DataTable dtAudits = CurrentAppManager.SPEMDatabaseManager.GetAllAudits(iUserID, iFeatureID); 
           
            // Datakeys...
            string[] sKeyNames = { "AuditLogID" };

            // The page size is set before binding; the whole DataTable is bound and the GridView
            // pages it in memory.
            GridViewAudits.PageSize = iPageSize;
            // AuditLogID is kept as the data key so that GridViewAudits_RowDeleting can read the
            // chosen entry's ID.
            GridViewAudits.DataKeyNames = sKeyNames;
            GridViewAudits.DataSource = dtAudits;
            GridViewAudits.DataBind();

            // Counts all returned rows, not only the current page; N0 adds group separators, e.g.
            // 12345 shows as "12,345" under an English culture.
            LabelTotalCount.Text = dtAudits.Rows.Count.ToString("N0");
        }

        /// <summary>
        /// Flattens audit XML into a table: each Action child of the root element becomes a row,
        /// and each child element of an Action becomes a string column named after that element.
        /// </summary>
        private DataTable GetDataTable(XmlDocument xmlDoc)
        {
            DataTable dt = new DataTable("DataTable");

            XmlElement documentElement = xmlDoc.DocumentElement;
            
            XmlNodeList xmlActionList = documentElement.SelectNodes("Action");

            // First workout the possible columns...
            foreach (XmlElement xmlAction in xmlActionList)
            {
                // The first pass collects the union of field names so that actions with different
                // fields share one table; e.g. one Action with A and another with B give columns A
                // and B, and each row leaves the other column null. The foreach casts every child
                // node to XmlElement, so an Action must contain elements only.
                foreach (XmlElement xmlField in xmlAction.ChildNodes)
                {
                    string strFieldName = xmlField.Name;

                    if (!dt.Columns.Contains(strFieldName))
                    {
                        // All columns are strings...
                        dt.Columns.Add(strFieldName, typeof(System.String));                        
                    }
                }
            }

            // Now walk thru again and populate...
            foreach (XmlElement xmlAction in xmlActionList)
            {
                // Create a new Row in the DataTable...
                DataRow dr = dt.NewRow();

                foreach (XmlElement xmlField in xmlAction.ChildNodes)                
                {
                    string strFieldName = xmlField.Name;
                    string strFieldValue = xmlField.GetTextValue();                    

                    // If one Action repeats a field name, the later element's text overwrites the
                    // earlier one in that row.
                    dr[strFieldName] = strFieldValue;
                }

                dt.Rows.Add(dr);
            }

            return dt;
        }

        #endregion

        #region Event Handlers

        protected void ButtonGo_Click(object sender, EventArgs e)
        {
            // All three lists are read and stored together; StateBag.Add replaces the value of a
            // key that already exists.
            int iPageSize = Convert.ToInt32(ListPageSize.SelectedItem.Value);
            int iUserID = Convert.ToInt32(ListUsers.SelectedItem.Value);
            int iFeatureID = Convert.ToInt32(ListFeatures.SelectedItem.Value);

            ViewState.Add(VS_PAGE_SIZE, iPageSize);
            ViewState.Add(VS_USER_ID, iUserID);
            ViewState.Add(VS_FEATURE_ID, iFeatureID);

            LoadData();
        }

        protected void ButtonBack_Click(object sender, EventArgs e)
        {
            // Clears the detail labels and shows the list panel again; the list grid is not
            // requeried here.
            LabelAuditTime.Text = "";
            LabelAuditFeature.Text = "";
            LabelAuditLogin.Text = "";
            
            PanelGrid.Visible = true;
            PanelDetails.Visible = false;
        }

        protected void ListPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new page size takes effect at once, without ButtonGo; the user and feature filters
            // stay as last stored.
            int iPageSize = Convert.ToInt32(ListPageSize.SelectedItem.Value);
            ViewState.Add(VS_PAGE_SIZE, iPageSize);

            LoadData();
        }

        #region Audit Log management

        protected void GridViewAudits_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {            
            // The index is set before LoadData, because the grid is bound to a DataTable by hand
            // and must be rebound to show the new page.
            GridViewAudits.PageIndex = e.NewPageIndex;
            LoadData();
        }

        /// <summary>
        /// The grid's delete command is used to open the entry's details; this handler deletes
        /// nothing.
        /// </summary>
        protected void GridViewAudits_RowDeleting(Object sender, GridViewDeleteEventArgs e)
        {
            // Get the datakey info attached to this particular row...
            int iAuditLogID = (int)GridViewAudits.DataKeys[e.RowIndex].Value;
            // Saved so that the details pager and page-size handlers, which run on later
            // postbacks, can fetch the same entry again.
            ViewState.Add(VS_AUDITLOG_ID, iAuditLogID);

            FENSAREX.SharePoint.Core.SPEM.Data.AuditLog oAuditLog = CurrentAppManager.SPEMDatabaseManager.GetAuditLog(iAuditLogID); 

            LabelAuditTime.Text = oAuditLog.DateCreated.ToShortDateString() + " " + oAuditLog.DateCreated.ToShortTimeString();
            LabelAuditFeature.Text = oAuditLog.Feature;
            LabelAuditLogin.Text = oAuditLog.Login;
            
            XmlDocument xmlDoc = new XmlDocument();
            // A null XmlResolver keeps LoadXml from resolving external resources, such as external
            // DTDs or entities, while it parses AuditData.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(oAuditLog.AuditData);
            // Normalize merges adjacent text nodes so each field element holds a single text node
            // before its value is read.
            xmlDoc.Normalize();

            // Opening an entry always starts its details on the first page.
            GridViewAuditLog.PageIndex = 0;

            DataTable dtAuditLogData = GetDataTable(xmlDoc);            

            GridViewAuditLog.PageSize = Convert.ToInt32(ListDetailsPageSize.SelectedItem.Value); 
            GridViewAuditLog.DataSource = dtAuditLogData;
            GridViewAuditLog.DataBind();            

            PanelGrid.Visible = false;
            PanelDetails.Visible = true;
        }

        protected void GridViewAuditLog_PageIndexChanging(Object sender, GridViewPageEventArgs e)
        {
            // The details table is not kept between postbacks, so the entry is reloaded by the ID
            // that GridViewAudits_RowDeleting saved; that key must already be in view state.
            int iAuditLogID = (int)ViewState[VS_AUDITLOG_ID];

            FENSAREX.SharePoint.Core.SPEM.Data.AuditLog oAuditLog = CurrentAppManager.SPEMDatabaseManager.GetAuditLog(iAuditLogID);

            LabelAuditTime.Text = oAuditLog.DateCreated.ToShortDateString() + " " + oAuditLog.DateCreated.ToShortTimeString();
            LabelAuditFeature.Text = oAuditLog.Feature;
            LabelAuditLogin.Text = oAuditLog.Login;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(oAuditLog.AuditData);
            xmlDoc.Normalize();

            GridViewAuditLog.PageIndex = e.NewPageIndex;

            DataTable dtAuditLogData = GetDataTable(xmlDoc);

            GridViewAuditLog.PageSize = Convert.ToInt32(ListDetailsPageSize.SelectedItem.Value);
            GridViewAuditLog.DataSource = dtAuditLogData;
            GridViewAuditLog.DataBind();       
        }

        protected void ListDetailsPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iAuditLogID = (int)ViewState[VS_AUDITLOG_ID];

            FENSAREX.SharePoint.Core.SPEM.Data.AuditLog oAuditLog = CurrentAppManager.SPEMDatabaseManager.GetAuditLog(iAuditLogID);

            LabelAuditTime.Text = oAuditLog.DateCreated.ToShortDateString() + " " + oAuditLog.DateCreated.ToShortTimeString();
            LabelAuditFeature.Text = oAuditLog.Feature;
            LabelAuditLogin.Text = oAuditLog.Login;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(oAuditLog.AuditData);
            xmlDoc.Normalize();

            // Same reload as the details pager, except that a new page size always returns to the
            // first page.
            GridViewAuditLog.PageIndex = 0;

            DataTable dtAuditLogData = GetDataTable(xmlDoc);

            GridViewAuditLog.PageSize = Convert.ToInt32(ListDetailsPageSize.SelectedItem.Value);
            GridViewAuditLog.DataSource = dtAuditLogData;
            GridViewAuditLog.DataBind();      
        }
        #endregion

        #endregion
    }
}
