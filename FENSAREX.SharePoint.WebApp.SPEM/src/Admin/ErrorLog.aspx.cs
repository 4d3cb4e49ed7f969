/*
 * Shows the app's error log in a DevExpress grid, with a menu to clear or export it and a detail
 * view for one error. LoadErrors binds the grid on every request. DxMenuMain maps its Export item
 * names to a ReportExportFormat and passes the grid to XtraReportGenerator; its ErrorLogClear item
 * deletes all errors and rebinds. The ButtonViewDetails custom button loads one error by its
 * ErrorID into labels and swaps PanelGrid for PanelDetails. The details menu's ErrorLogBack item
 * clears those labels and swaps the panels back.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;

using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using FENSAREX.SharePoint.WebApp.SPEM.Controls;

using DevExpress.Utils;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxMenu;

using Microsoft.SharePoint;


namespace FENSAREX.SharePoint.WebApp.SPEM.Admin
{
    public class ErrorLog : AdminBasePage
    {
        #region Controls

        protected System.Web.UI.WebControls.Panel PanelGrid;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuMain;
        protected DevExpress.Web.ASPxGridView.ASPxGridView DxGridViewErrors;
        protected DevExpress.Web.ASPxGridView.GridViewCommandColumnCustomButton ButtonViewDetails;
        protected System.Web.UI.WebControls.Panel PanelDetails;
        protected DevExpress.Web.ASPxMenu.ASPxMenu DxMenuDetails;
        protected DevExpress.Web.ASPxRoundPanel.ASPxRoundPanel DxRoundPanelDetails;
        protected System.Web.UI.WebControls.Label LabelErrorTime;
        protected System.Web.UI.WebControls.Label LabelErrorSource;
        protected System.Web.UI.WebControls.Label LabelErrorLogin;
        protected System.Web.UI.WebControls.Label LabelErrorMessage;
        protected System.Web.UI.WebControls.Label LabelErrorStack;

        #endregion

        #region Properties

        public override string FeatureKey
        {
            get
            {
                return "ErrorLog";
            }
        }

        #endregion

        #region Methods

        public override void BasePageLoad()
        {
            // Bound on every request, postbacks and callbacks included, not only on the first
            // load.
            LoadErrors();
        }

        private void LoadErrors()
        {
            DataTable dtErrors = CurrentAppManager.SPEMDatabaseManager.GetAllErrors();
            DxGridViewErrors.DataSource = dtErrors;
            DxGridViewErrors.DataBind();
        }

        /// <summary>
        /// Accepts only CSV, PDF, RTF and XLS; any other ReportExportFormat value throws
        /// NotImplementedException with the value's name in the message.
        /// </summary>
        private void ExportReport(ReportExportFormat exportFormat)
        {
            if ((exportFormat == ReportExportFormat.CSV) ||
                (exportFormat == ReportExportFormat.PDF) ||
                (exportFormat == ReportExportFormat.RTF) ||
                (exportFormat == ReportExportFormat.XLS))
            {
                ExportXtraReport(exportFormat);
            }
            else
            {
                throw new NotImplementedException(string.Format("Unknown export format '{0}'", exportFormat.ToString()));
            }
        }

        private void ExportXtraReport(ReportExportFormat exportFormat)
        {
            // The grid itself is handed to the generator together with the title "Error Log" and
            // an empty fourth argument.
            var oReportGenerator = new XtraReportGenerator(DxGridViewErrors, exportFormat, "Error Log", string.Empty);

            // Only the Message column gets a custom width; the other columns keep whatever width
            // the generator uses.
            oReportGenerator.CustomColumnWidths.Add("Message", 250);

            oReportGenerator.Generate();
        }

        #endregion

        #region Event Handlers

        protected void DxMenuMain_ItemClick(object source, MenuItemEventArgs e)
        {
            var sItemName = e.Item.Name;

            if (sItemName.Equals("ErrorLogClear"))
            {
                // Deletes every stored error, then rebinds so the grid shows the emptied log in
                // the same response.
                CurrentAppManager.SPEMDatabaseManager.DeleteAllErrors();

                LoadErrors();
            }
            else if (sItemName.StartsWith("Export"))
            {
                ReportExportFormat oExportFormat;

                // A name that starts with "Export" but matches none of the four cases throws
                // NotImplementedException; a name that matches neither branch above is ignored.
                switch (sItemName)
                {
                    // Export button...
                    case "ExportCSV":
                        oExportFormat = ReportExportFormat.CSV;
                        break;
                    case "ExportPDF":
                        oExportFormat = ReportExportFormat.PDF;
                        break;
                    case "ExportRTF":
                        oExportFormat = ReportExportFormat.RTF;
                        break;
                    case "ExportXLS":
                        oExportFormat = ReportExportFormat.XLS;
                        break;
                    default:
                        throw new NotImplementedException();
                }

                ExportReport(oExportFormat);
            }
        }

        protected void DxGridViewErrors_CustomButtonCallback(object sender, DevExpress.Web.ASPxGridView.ASPxGridViewCustomButtonCallbackEventArgs e)
        {
            // Only the ButtonViewDetails custom button is handled; callbacks from any other button
            // ID do nothing.
            if (e.ButtonID.Equals("ButtonViewDetails"))
            {
                // VisibleIndex is the row's position among the grid's visible rows; ErrorID is
                // read from that row as a long and used to fetch the full error.
                DataRow row = DxGridViewErrors.GetDataRow(e.VisibleIndex);
                long lErrorID = row.GetLongValue("ErrorID");

                FENSAREX.SharePoint.Core.SPEM.Data.Error oError = CurrentAppManager.SPEMDatabaseManager.GetError(lErrorID);
                
                LabelErrorTime.Text = string.Format("{0} {1}", oError.DateCreated.ToShortDateString(), oError.DateCreated.ToShortTimeString());
                LabelErrorSource.Text = oError.Source;
                LabelErrorLogin.Text = oError.Login;
                LabelErrorMessage.Text = oError.Message;
                LabelErrorStack.Text = oError.StackTrace;

                PanelGrid.Visible = false;
                PanelDetails.Visible = true;
            }
        }

        protected void DxMenuDetails_ItemClick(object source, MenuItemEventArgs e)
        {
            var sItemName = e.Item.Name;

            // Any other details menu item is ignored.
            if (sItemName.Equals("ErrorLogBack"))
            {
                // Cleared so the labels are empty before the next error is shown.
                LabelErrorTime.Text = "";
                LabelErrorSource.Text = "";
                LabelErrorLogin.Text = "";
                LabelErrorMessage.Text = "";
                LabelErrorStack.Text = "";

                PanelGrid.Visible = true;
                PanelDetails.Visible = false;
            }
        }

        #endregion
    }
}
