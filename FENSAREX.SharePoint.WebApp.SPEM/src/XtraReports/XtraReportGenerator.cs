using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Resources = FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Utils;
using DevExpress.Web.ASPxGridView;
using DevExpress.Web.ASPxTreeList;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace FENSAREX.SharePoint.WebApp.SPEM.XtraReports
{
    /// <summary>
    /// This class generates a multiple page report in a given format (which are assumed to be determined by a web user selection).
    /// </summary>
    /// <remarks>
    /// The caller calls the Generate method to generate the report.  The report is sent to the user, so no return value is required to be processed by the caller.
    /// </remarks>
    public class XtraReportGenerator
    {
        /// <summary>
        /// Gets or sets the export grid view.
        /// </summary>
        /// <value>The export grid view.</value>
        public DevExpress.Web.ASPxGridView.ASPxGridView ExportGridView { get; set; }

        /// <summary>
        /// Gets or sets the export format.
        /// </summary>
        /// <value>The export format.</value>
        public ReportExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Gets or sets the name of the feature.
        /// </summary>
        /// <value>The name of the feature.</value>
        public string FeatureName { get; set; }

        /// <summary>
        /// Gets or sets the report title.
        /// </summary>
        /// <value>The report title.</value>
        public string ReportTitle { get; set; }

        /// <summary>
        /// Gets the name of the export file.
        /// </summary>
        /// <value>The name of the export file.</value>
        public string ExportFileName
        {
            get
            {
                return GetExportFileName();
            }
        }

        /// <summary>
        /// Gets the export title.
        /// </summary>
        /// <value>The export title.</value>
        public string ExportTitle
        {
            get
            {
                string exportTitle = FeatureName;

                if (!ReportTitle.IsNullOrEmpty())
                {
                    exportTitle += Environment.NewLine + ReportTitle;
                }

                return exportTitle;
            }
        }

        /// <summary>
        /// Gets or sets the export file name custom element.
        /// </summary>
        /// <value>The export file name custom element.</value>
        public string ExportFileNameCustomElement { get; set; }

        /// <summary>
        /// Gets or sets the center header data.
        /// </summary>
        /// <value>The center header data.</value>
        public List<KeyValuePair<string, string>> CenterHeaderData { get; set; }

        /// <summary>
        /// Gets or sets the right header data.
        /// </summary>
        /// <value>The right header data.</value>
        public List<KeyValuePair<string, string>> RightHeaderData { get; set; }

        /// <summary>
        /// Gets or sets the hidden grid view column names.
        /// </summary>
        /// <value>The hidden grid view column names.</value>
        public List<string> HiddenGridViewColumnNames { get; set; }

        /// <summary>
        /// Gets or sets the shown grid view column names.
        /// </summary>
        /// <value>The shown grid view column names.</value>
        public List<string> ShownGridViewColumnNames { get; set; }

        /// <summary>
        /// Gets or sets the added grid view columns.
        /// </summary>
        /// <value>The added grid view columns.</value>
        public List<GridViewDataColumn> AddedGridViewColumns { get; set; }

        /// <summary>
        /// Gets or sets the added grid view table headers.
        /// </summary>
        /// <value>The added grid view table headers.</value>
        public List<DataRow> AddedGridViewTableHeaders { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is name value export.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is name value export; otherwise, <c>false</c>.
        /// </value>
        public bool IsNameValueExport { get; set; }

        /// <summary>
        /// Gets or sets the name of the XLS sheet.
        /// </summary>
        /// <value>The name of the XLS sheet.</value>
        public string XlsSheetName { get; set; }

        /// <summary>
        /// Gets or sets the number of columns per page.
        /// </summary>
        /// <value>
        /// The number of columns per page.
        /// </value>
        public int NumberOfColumnsPerPage { get; set; }

        /// <summary>
        /// Gets or sets the custom column widths.
        /// </summary>
        /// <value>
        /// The custom column widths.
        /// </value>
        public Dictionary<string, int> CustomColumnWidths { get; set; }

        /// <summary>
        /// Gets or sets the width of the custom table.
        /// </summary>
        /// <value>The width of the custom table.</value>
        public int CustomTableWidth { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportGenerator"/> class.
        /// </summary>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="reportTitle">The report title.</param>
        public XtraReportGenerator(ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.InitializeProperties(exportFormat, featureName, reportTitle);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportGenerator"/> class.
        /// </summary>
        /// <param name="exportGridView">The export grid view.</param>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="reportTitle">The report title.</param>
        public XtraReportGenerator(DevExpress.Web.ASPxGridView.ASPxGridView exportGridView, ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.InitializeProperties(exportFormat, featureName, reportTitle);
            this.SetExportGridView(exportGridView);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportGenerator"/> class.
        /// </summary>
        /// <param name="exportTreeList">The export tree list.</param>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="reportTitle">The report title.</param>
        public XtraReportGenerator(DevExpress.Web.ASPxTreeList.ASPxTreeList exportTreeList, ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.InitializeProperties(exportFormat, featureName, reportTitle);
            this.SetExportGridView(exportTreeList);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportGenerator"/> class.
        /// </summary>
        /// <param name="exportDataTable">The export data table.</param>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="reportTitle">The report title.</param>
        public XtraReportGenerator(DataTable exportDataTable, ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.InitializeProperties(exportFormat, featureName, reportTitle);
            this.SetExportGridView(exportDataTable);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XtraReportGenerator"/> class.
        /// </summary>
        /// <param name="exportKeyValuePairs">The export key value pairs.</param>
        /// <param name="exportFormat">The export format.</param>
        /// <param name="featureName">Name of the feature.</param>
        /// <param name="reportTitle">The report title.</param>
        public XtraReportGenerator(List<KeyValuePair<string, string>> exportKeyValuePairs, ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.InitializeProperties(exportFormat, featureName, reportTitle);
            this.SetExportGridView(exportKeyValuePairs);
        }

        /// <summary>
        /// Sets the export grid view.
        /// </summary>
        /// <param name="exportGridView">The export grid view.</param>
        public void SetExportGridView(DevExpress.Web.ASPxGridView.ASPxGridView exportGridView)
        {
            this.ExportGridView = exportGridView;
        }

        /// <summary>
        /// Sets the export grid view.
        /// </summary>
        /// <param name="exportTreeList">The export tree list.</param>
        public void SetExportGridView(DevExpress.Web.ASPxTreeList.ASPxTreeList exportTreeList)
        {
            // ExportTitle is read at this point, so FeatureName and ReportTitle must already be
            // set, as InitializeProperties does in every constructor.
            this.ExportGridView = CreateExportGridViewFromTreeList(exportTreeList, this.ExportTitle);
        }

        /// <summary>
        /// Sets the export grid view.
        /// </summary>
        /// <param name="exportDataTable">The export data table.</param>
        public void SetExportGridView(DataTable exportDataTable)
        {
            this.ExportGridView = CreateExportGridView(exportDataTable, this.ExportTitle);
        }

        /// <summary>
        /// Sets the export grid view.
        /// </summary>
        /// <param name="exportKeyValuePairs">The export key value pairs.</param>
        public void SetExportGridView(List<KeyValuePair<string, string>> exportKeyValuePairs)
        {
            this.ExportGridView = CreateExportGridViewFromKeyValuePairs(exportKeyValuePairs, this.ExportTitle);
        }

        private void InitializeProperties(ReportExportFormat exportFormat, string featureName, string reportTitle)
        {
            this.ExportFormat = exportFormat;
            this.FeatureName = featureName;
            this.ReportTitle = reportTitle;
            this.ExportFileNameCustomElement = string.Empty;
            this.CenterHeaderData = new List<KeyValuePair<string, string>>();
            this.RightHeaderData = new List<KeyValuePair<string, string>>();
            this.HiddenGridViewColumnNames = new List<string>();
            this.ShownGridViewColumnNames = new List<string>();
            this.AddedGridViewColumns = new List<GridViewDataColumn>();
            this.AddedGridViewTableHeaders = new List<DataRow>();
            this.IsNameValueExport = false;
            this.XlsSheetName = this.FeatureName;
            this.NumberOfColumnsPerPage = 0;
            this.CustomColumnWidths = new Dictionary<string, int>();
            this.CustomTableWidth = 0;
        }

        private DevExpress.Web.ASPxGridView.ASPxGridView CreateExportGridViewFromTreeList(DevExpress.Web.ASPxTreeList.ASPxTreeList exportTreeList, string exportTitle)
        {
            // The data source must be a List of ItemData. Each Title is replaced by its
            // DisplayText, which also changes the items the tree list itself is bound to.
            foreach (ItemData item in exportTreeList.DataSource as List<ItemData>)
            {
                item.Title = item.DisplayText;
            }

            DevExpress.Web.ASPxGridView.ASPxGridView exportGridViewTreeList = CreateExportGridView(exportTreeList.DataSource, exportTitle);

            // Every generated column is hidden first, then only those visible in the tree list are
            // shown again. Tree list column names must therefore match the generated grid column
            // names.
            foreach (GridViewColumn exportGridViewTreeListColumn in exportGridViewTreeList.Columns)
            {
                exportGridViewTreeListColumn.Visible = false;
            }

            foreach (TreeListColumn exportTreeListColumn in exportTreeList.Columns)
            {
                if (exportTreeListColumn.Visible == true)
                {
                    exportGridViewTreeList.Columns[exportTreeListColumn.Name].Visible = true;
                }
            }

            return exportGridViewTreeList;
        }

        private DevExpress.Web.ASPxGridView.ASPxGridView CreateExportGridViewFromKeyValuePairs(List<KeyValuePair<string, string>> exportKeyValuePairs, string exportTitle)
        {
            DataTable exportDataTable = new DataTable();

            DataColumn nameColumn = exportDataTable.Columns.Add("Name", typeof(string));
            nameColumn.Caption = "Name";

            DataColumn valueColumn = exportDataTable.Columns.Add("Value", typeof(string));
            valueColumn.Caption = "Value";

            foreach (KeyValuePair<string, string> exportKeyValuePair in exportKeyValuePairs)
            {
                exportDataTable.Rows.Add(exportKeyValuePair.Key, exportKeyValuePair.Value);
            }
            return CreateExportGridView(exportDataTable, exportTitle);
        }

        /// <summary>
        /// Columns are generated from the data source, and the grid is bound at once so
        /// VisibleRowCount is ready for Generate. The grid is hidden and never added to a page.
        /// </summary>
        private DevExpress.Web.ASPxGridView.ASPxGridView CreateExportGridView(object exportDataSource, string exportTitle)
        {
            DevExpress.Web.ASPxGridView.ASPxGridView exportGridView = new DevExpress.Web.ASPxGridView.ASPxGridView();
            exportGridView.SettingsText.Title = exportTitle;
            exportGridView.ID = "XtraReportsExportGridView";
            exportGridView.AutoGenerateColumns = true;
            exportGridView.Visible = false;
            exportGridView.Settings.ShowTitlePanel = false;
            exportGridView.DataSource = exportDataSource;
            exportGridView.DataBind();

            return exportGridView;
        }

        private string GetExportFileName()
        {
            // Default export file name is the feature name
            string exportFileName = this.FeatureName;
            
            // If custom element is set append it to the export file name
            if (!ExportFileNameCustomElement.IsNullOrEmpty())
            {
                exportFileName += " - " + this.ExportFileNameCustomElement;
            }
            // If custom element is not set, but report title is, append the report title to the export file name
            else if (!ReportTitle.IsNullOrEmpty())
            {
                exportFileName += " - " + this.ReportTitle;
            }

            return FENSAREX.SharePoint.Core.SPEM.Common.GetExportFileNameWithoutExtension(exportFileName);
        }

        /// <summary>
        /// Generates the report.
        /// </summary>
        public void Generate()
        {
            if (ExportGridView == null)
            {
                throw new ArgumentNullException("ExportGridView", Resources.XtraReports.ExportGridViewNullErrorMessage);
            }

            // Defaults apply to CSV and XLS: at most 25,000 rows in all. PDF and RTF allow at most
            // 5,000. maxTableRows only decides whether the export is buffered in memory or in a
            // temporary file.
            int maxTableRows = 1000;
            int totalReportRows = 25000;
            string exportFormatString = ExportFormat.ToString();

            switch (ExportFormat)
            {
                case ReportExportFormat.CSV:
                    maxTableRows = 5000;
                    break;

                case ReportExportFormat.PDF:
                    maxTableRows = 250;
                    totalReportRows = 5000;
                    break;

                case ReportExportFormat.RTF:
                    maxTableRows = 500;
                    totalReportRows = 5000;
                    break;

                case ReportExportFormat.XLS:
                    maxTableRows = 2000;
                    break;

                default:
                    throw new NotImplementedException(string.Format(Resources.XtraReports.ExportFormatUnknownErrorMessage, ExportFormat.ToString()));
            }

            int maxValue = this.ExportGridView.VisibleRowCount;

            // Reports over the limit for their format are refused before any stream is opened, for
            // example 6,000 rows in PDF.
            if (maxValue > totalReportRows)
            {
                throw new Exception(string.Format(Resources.Global.TooManyRowsInReportToExportMessage, maxValue.ToString("N0"), exportFormatString, totalReportRows.ToString("N0")));
            }

            string memoryFile = null;

            // Setup a stream to export the report data to
            Stream exportStream = null;
            // Below the threshold the export stays in memory, for example 200 rows in PDF. At or
            // above it, it goes to a temporary file, and to memory if that file cannot be created.
            if (maxValue < maxTableRows)
            {
                // Perform the report export in memory
                exportStream = new MemoryStream();
            }
            else
            {
                try
                {
                    // Get a temporary file and write it to disk
                    memoryFile = Path.GetTempFileName();
                    // GetTempFileName creates an empty file, and Truncate opens that existing file
                    // for writing.
                    exportStream = new FileStream(memoryFile, FileMode.Truncate, FileAccess.ReadWrite);
                }
                catch (IOException)
                {
                    // Perform the report export in memory
                    exportStream = new MemoryStream();
                }
            }

            DevExpress.XtraReports.UI.XtraReport currentReport = null;

            try
            {
                // Grid columns are changed only for the export; the finally block reverses these
                // three steps even when the export fails.
                ExportGridView.AddGridViewColumns(this.AddedGridViewColumns);
                ExportGridView.HideGridViewColumns(this.HiddenGridViewColumnNames);
                ExportGridView.ShowGridViewColumns(this.ShownGridViewColumnNames);

                switch (ExportFormat)
                {
                    case ReportExportFormat.CSV:
                        currentReport = new XtraReportXLS(this.ExportGridView, this.IsNameValueExport);
                        currentReport.ExportToCsv(exportStream);
                        break;

                    case ReportExportFormat.PDF:
                        currentReport = new XtraReportPDF(this.ExportGridView, this.ExportTitle, this.CenterHeaderData, this.RightHeaderData, this.AddedGridViewTableHeaders, this.IsNameValueExport, this.NumberOfColumnsPerPage, this.CustomColumnWidths, this.CustomTableWidth);
                        currentReport.ExportToPdf(exportStream);
                        break;

                    case ReportExportFormat.RTF:
                        currentReport = new XtraReportPDF(this.ExportGridView, this.ExportTitle, this.CenterHeaderData, this.RightHeaderData, this.AddedGridViewTableHeaders, this.IsNameValueExport, this.NumberOfColumnsPerPage, this.CustomColumnWidths, this.CustomTableWidth);
                        currentReport.ExportToRtf(exportStream);
                        break;

                    case ReportExportFormat.XLS:
                        currentReport = new XtraReportXLS(this.ExportGridView, this.IsNameValueExport);
                        XlsExportOptions xlsExportOption = new XlsExportOptions();
                        xlsExportOption.ExportHyperlinks = true;
                        xlsExportOption.SheetName = this.XlsSheetName;
                        currentReport.ExportToXls(exportStream, xlsExportOption);
                        break;

                    default:
                        throw new NotImplementedException(string.Format(Resources.XtraReports.ExportFormatUnknownErrorMessage, ExportFormat.ToString()));
                }

                // The page is taken from the current HTTP handler, so Generate must run during a
                // Page request.
                Page exportPage = HttpContext.Current.Handler as Page;

                exportPage.SendFileToClient(exportFormatString, this.ExportFileName, exportStream);
            }
            finally
            {
                // The undo is a fixed reversal: listed hidden columns are shown and listed shown
                // columns are hidden again, whatever their state was before the export.
                ExportGridView.ShowGridViewColumns(this.HiddenGridViewColumnNames);
                ExportGridView.HideGridViewColumns(this.ShownGridViewColumnNames);

                ExportGridView.RemoveGridViewColumns(this.AddedGridViewColumns);

                if (currentReport != null)
                {
                    currentReport.Dispose();
                }

                // When a file is opened by itself, the connection to the stream is closed, and calling methods throw an exception.  
                if (exportStream != null)
                {
                    // The stream is closed before the temporary file is deleted, since the file
                    // cannot be removed while it is still open.
                    exportStream.Close();
                }
                
                // Remove temporary file wrote to disk for processing by the report.
                if (memoryFile != null && File.Exists(memoryFile))
                {
                    File.Delete(memoryFile);
                }
            }
        }

        /// <summary>
        /// Gets the report date header element.
        /// </summary>
        /// <param name="startDate">The start date.</param>
        /// <param name="endDate">The end date.</param>
        /// <returns></returns>
        public static string GetDateHeaderElement(DateTime startDate, DateTime endDate)
        {
            string reportDateHeader = string.Empty;

            // An empty start or end date is left out. With both set the result reads "start -
            // end". A separator is also added when only one is set, giving for example "start - "
            // or " - end".
            if (!startDate.IsNullOrEmpty())
            {
                reportDateHeader = startDate.Date.ToShortDateString();
            }

            if (!startDate.IsNullOrEmpty() || !endDate.IsNullOrEmpty())
            {
                reportDateHeader += " - ";
            }

            if (!endDate.IsNullOrEmpty())
            {
                reportDateHeader += endDate.Date.ToShortDateString();
            }

            return reportDateHeader;
        }

        /// <summary>
        /// Gets the string header element.
        /// </summary>
        /// <param name="reportParameter">The report parameter.</param>
        /// <returns></returns>
        public static string GetStringHeaderElement(string reportParameter)
        {
            string reportStringHeader = string.Empty;

            // A null or empty parameter, or the wildcard "%", gives an empty header element.
            if (!reportParameter.IsNullOrEmpty() && reportParameter != "%")
            {
                reportStringHeader = reportParameter;
            }

            return reportStringHeader;
        }
    }
}
