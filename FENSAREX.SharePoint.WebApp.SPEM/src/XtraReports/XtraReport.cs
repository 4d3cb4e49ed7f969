using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.XtraReports.UI;
using DevExpress.Web.ASPxGridView;
using FENSAREX.SharePoint.WebApp.SPEM.Assets.Resources;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using DevExpress.XtraPrinting;
using System.Drawing;

/// <summary>
/// Description: Static class that contains methods for the dynamic creation of DevExpress XtraReports.
/// </summary>

namespace FENSAREX.SharePoint.WebApp.SPEM.XtraReports
{
    public static class XtraReport
    {
        /// <summary>
        /// Method that adds header keyValuePairs to the provided XtraReport table depending on the number of items in the collection
        /// </summary>
        /// <param name="pageHeaderTable">The table object that is displayed in the PageHeader band of an export page.</param>
        /// <param name="centerHeaderData">Provide a List of type KeyValuePair (centerHeaderKey, centerHeaderValue) that will be placed in (only) the center of the page report header section</param>
        /// <param name="rightHeaderData">Provide a List of type KeyValuePair (rightHeaderKey, rightHeaderValue) that will be placed right of the first column in the page report header section</param>
        public static void PopulatePageHeaderTable(XRTable pageHeaderTable, List<KeyValuePair<string, string>> centerHeaderData, List<KeyValuePair<string, string>> rightHeaderData)
        {
            // Rows are cleared first so a table reused across exports never keeps cells from an
            // earlier run; a null centerHeaderData leaves it empty.
            pageHeaderTable.Rows.Clear();

            if (centerHeaderData != null)
            {
                int rowNumber = 0;
                // Default widths when both key/value column pairs are shown: 115 for each key cell
                // and 150 for each value cell.
                int centerColumnWidth = 115;
                int rightColumnWidth = 150;

                pageHeaderTable.BeginInit();
                // No information to be printed on the right page header
                if (rightHeaderData == null || rightHeaderData.Count == 0)
                {
                    // With no right-hand data, each row holds only one key/value pair, so both
                    // cells get wider: 150 for the key and 400 for the value.
                    centerColumnWidth = 150;
                    rightColumnWidth = 400;

                    foreach (var headerData in centerHeaderData)
                    {
                        // Rows.Add returns the new row's index, which the following calls use to
                        // find the row.
                        rowNumber = pageHeaderTable.Rows.Add(new XRTableRow());

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Key, true, centerColumnWidth);

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Value, false, rightColumnWidth);
                    }
                }
                else
                {
                    foreach (var headerData in centerHeaderData)
                    {
                        rowNumber = pageHeaderTable.Rows.Add(new XRTableRow());

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Key, true, centerColumnWidth);

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Value, false, rightColumnWidth);

                        // Create empty key/value cells for rows that have no right header data
                        if (rightHeaderData.Count <= rowNumber)
                        {
                            AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, string.Empty, true, centerColumnWidth);
                            AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, string.Empty, false, rightColumnWidth);
                        }
                    }

                    // The right-hand pass starts again at the first row and appends its pair after
                    // the center pair already in that row.
                    rowNumber = 0;

                    // Use same rows as operate on/do the same for the rightColumn
                    foreach (var headerData in rightHeaderData)
                    {
                        // Create new row(s) if necessary
                        if (pageHeaderTable.Rows.Count <= rowNumber)
                        {
                            rowNumber = pageHeaderTable.Rows.Add(new XRTableRow());

                            AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, string.Empty, true, centerColumnWidth);
                            AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, string.Empty, false, rightColumnWidth);
                        }

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Key, true, centerColumnWidth);

                        AddCellToPageHeaderTableRow(pageHeaderTable, rowNumber, headerData.Value, false, rightColumnWidth);
                        rowNumber = rowNumber + 1;
                    }
                }

                // EndInit pairs with BeginInit and must run after all rows and cells are added.
                pageHeaderTable.EndInit();
            }
        }

        /// <summary>
        /// Method that populates provided XtraReport tables with header and content and sets header appropriately.
        /// Logic constraints: 1. Maximum number of columns per page = result of (number of TableColumns/numberOfColumnsPerPage)
        ///                    2. If ItemsCount (number of TableColumns) gives a remainder when divided by the numberOfColumnsPerPage provided, add remainder to the next page
        ///                    3. If customColumnWidths == null (TableColumn width per page will be the exception), default column widths will be calculated
        /// </summary>
        /// <param name="headersTable">The table object that will contain table headers in the report's Detail band.</param>
        /// <param name="dataTable">The table object that will contain table data in the report's Detail band.</param>
        /// <param name="numberOfColumnsPerPage">Determines the number of columns that will be placed per page (manual page breaks are not supported).</param>
        /// <param name="customColumnWidths">Provide a Dictionary (string TableColumnCaption, int ColumnWidth) having the column width to be set for tableColumns (via the TableColumn.Caption).</param>
        /// <param name="exportGridView">ASPxGridView that will be used as the data source for the table to export.</param>
        /// <param name="addedGridViewTableHeaders">Add customized table headers via DataTable if necessary (multi section tables); additional header rows will always be added first.</param>
        public static void PopulateReportTable(XRTable headersTable, XRTable dataTable, int numberOfColumnsPerPage, Dictionary<string, int> customColumnWidths, ASPxGridView exportGridView, List<DataRow> addedGridViewTableHeaders, bool includeGridViewTitle, bool isNameValueExport)
        {
            // Check provided ASPxGridView's data properties
            if (exportGridView.VisibleRowCount > 0)
            {
                // Reached only when the grid has visible rows; the converted DataTable supplies
                // both the header and the data tables.
                DataTable gridViewDataTable = exportGridView.ConvertGridViewToDataTable();

                SetTableHeaders(headersTable, numberOfColumnsPerPage, customColumnWidths, gridViewDataTable, addedGridViewTableHeaders, includeGridViewTitle, isNameValueExport);
                SetTableData(dataTable, numberOfColumnsPerPage, customColumnWidths, gridViewDataTable, isNameValueExport);
            }
            else
            {
                // An empty grid produces a single header row holding the resource message, and the
                // data table is left untouched.
                int rowNumber = headersTable.Rows.Add(new XRTableRow());

                AddCellToTableRow(headersTable, rowNumber, Assets.Resources.XtraReports.ReportExportEmptyGridViewErrorMessage);
            }
        }

        /// <summary>
        /// Method that adds data to XtraReport table cells based on the GridView to export.
        /// </summary>
        /// <param name="tableData">The table object that will contain table data for the export.</param>
        /// <param name="numberOfColumnsPerPage">Determines the number of columns that will be placed per page (manual page breaks are not supported).</param>
        /// <param name="customColumnWidths">Provide a Dictionary (DataTable column name, int ColumnWidth) having the column width to be set for specific tableColumns.</param>
        /// <param name="gridViewDataTable">The datatable with which the grid view was exported.</param>
        private static void SetTableData(XRTable tableData, int numberOfColumnsPerPage, Dictionary<string, int> customColumnWidths, DataTable gridViewDataTable, bool isNameValueExport)
        {
            // BeginInit defers layout until every row is added; EndInit at the end of the method
            // completes it.
            tableData.BeginInit();

            // Set corresponding table settings
            tableData.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right | BorderSide.Bottom | BorderSide.Top)));
            tableData.BorderWidth = 1;

            // Calculate width of table so columns will have an average width in the result, unless specific column widths are provided
            tableData.WidthF = GetDataTableWidth((int)Math.Round(tableData.WidthF), numberOfColumnsPerPage, gridViewDataTable.Columns.Count);

            int rowNumber = 0;

            for (int i = 0; i < gridViewDataTable.Rows.Count; i++)
            {
                // Name/value exports expect a column called "Name". A value ending in ":" marks a
                // heading row.
                if (isNameValueExport)
                {
                    // Add an empty row before each new name that is not a heading
                    if (gridViewDataTable.Rows[i]["Name"].ToString().EndsWith(":") == false && i != 0)
                    {
                        rowNumber = tableData.Rows.Add(new XRTableRow());

                        foreach (DataColumn column in gridViewDataTable.Columns)
                        {
                            AddCellToTableDataRow(tableData, rowNumber, column.ColumnName, String.Empty, customColumnWidths, isNameValueExport);
                        }
                    }
                }

                rowNumber = tableData.Rows.Add(new XRTableRow());

                foreach (DataColumn column in gridViewDataTable.Columns)
                {
                    // Cells are added in DataTable column order, which matches the header cells in
                    // SetTableHeaders.
                    AddCellToTableDataRow(tableData, rowNumber, column.ColumnName, gridViewDataTable.Rows[i][column.ColumnName].ToString(), customColumnWidths, isNameValueExport);
                }
            }

            tableData.EndInit();
        }

        private static void AddCellToTableDataRow(XRTable tableData, int rowNumber, string columnName, string dataCellText, Dictionary<string, int> customColumnWidths, bool isNameValueExport)
        {
            // rowNumber is the index in the XRTable, so spacer rows also count toward the shading
            // below.
            XRTableCell tableCell = AddCellToTableRow(tableData, rowNumber, dataCellText);
			
			// manual set for NameValue exports!
            if (!isNameValueExport)
            {
                tableCell.CanShrink = true;
            }

            tableCell.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right | BorderSide.Bottom | BorderSide.Top)));

            // Shade every other row by setting the background to white smoke
            if (rowNumber % 2 == 0)
            {
                tableCell.BackColor = Color.WhiteSmoke;
            }

            // Check if the cell's text is numeric; if yes, align right
            if (tableCell.Text.IsNumeric())
            {
                tableCell.TextAlignment = TextAlignment.MiddleRight;
            }

            // A custom width overrides the evenly divided width for the matching column name.
            if (customColumnWidths != null && customColumnWidths.ContainsKey(columnName))
            {
                tableCell.WidthF = customColumnWidths[columnName];
            }

			// manual set for NameValue exports!
            if (isNameValueExport)
            {
                // In name/value exports, the "Name" cell uses the heading style by default. Text
                // ending in ":" has its last colon removed and switches to the name style.
                if (columnName == "Name")
                {
                    tableCell.StyleName = "xrTableDataHeadingStyle";

                    if (dataCellText.EndsWith(":"))
                    {
                        // Set text and heading style
                        tableCell.Text = dataCellText.Remove(dataCellText.LastIndexOf(":"));
                        tableCell.StyleName = "xrTableDataNameStyle";
                    }
                }
                else
                {
                    // Value cells in name/value exports are always right-aligned, whether or not
                    // the text is numeric.
                    tableCell.TextAlignment = TextAlignment.MiddleRight;
                }
            }
                
        }

        /// <summary>
        /// Method that adds header title(s) and corresponding header cells on each page of the report and sets additional headers on the first.
        /// </summary>
        /// <param name="tableHeaders">The table object that will contain table headers for the export.</param>
        /// <param name="numberOfColumnsPerPage">Determines the number of columns that will be placed per page (manual page breaks are not supported).</param>
        /// <param name="customColumnWidths">Provide a Dictionary (DataTable column name, int ColumnWidth) having the column width to be set for specific tableColumns.</param>
        /// <param name="gridViewDataTable">The datatable with which the grid view was exported.</param>
        /// <param name="addedGridViewTableHeaders">Add customized table headers via DataTable if necessary (multi section tables); additional header rows will always be added first.</param>
        private static void SetTableHeaders(XRTable tableHeaders, int numberOfColumnsPerPage, Dictionary<string, int> customColumnWidths, DataTable gridViewDataTable, List<DataRow> addedGridViewTableHeaders, bool includeGridViewTitle, bool isNameValueExport)
        {
            int rowNumber = 0;
            tableHeaders.BeginInit();

            // Set corresponding table settings
            tableHeaders.Borders = ((BorderSide)((BorderSide.Left | BorderSide.Right | BorderSide.Bottom | BorderSide.Top)));
            tableHeaders.BorderWidth = 1;

            // Calculate width of table so columns will have an average width in the result, unless specific column widths are provided
            tableHeaders.WidthF = GetDataTableWidth((int)Math.Round(tableHeaders.WidthF), numberOfColumnsPerPage, gridViewDataTable.Columns.Count);

            // The optional title row holds a single cell with the DataTable's TableName.
            if (includeGridViewTitle)
            {
                rowNumber = tableHeaders.Rows.Add(new XRTableRow());

                AddCellToTableRow(tableHeaders, rowNumber, gridViewDataTable.TableName);
            }

            // Create multi section row headers
            if (addedGridViewTableHeaders != null)
            {
                // Extra section rows are added before the caption row. Each item becomes one cell,
                // and the width is looked up by that section table's own column name.
                foreach (DataRow sectionRow in addedGridViewTableHeaders)
                {
                    rowNumber = tableHeaders.Rows.Add(new XRTableRow());

                    for (int i = 0; i < sectionRow.ItemArray.Length; i++)
                    {
                        XRTableCell cell = AddCellToTableRow(tableHeaders, rowNumber, sectionRow.ItemArray[i].ToString());

                        // Columns that should be bigger than others are provided via customColumnWidths
                        string columnName = sectionRow.Table.Columns[i].ColumnName;
                        if (customColumnWidths != null && customColumnWidths.ContainsKey(columnName))
                        {
                            cell.WidthF = customColumnWidths[columnName];
                        }
                    }
                }
            }

            // Manual set for NameValue exports!
            if (!isNameValueExport)
            {
                // Add header row which contains column captions
                rowNumber = tableHeaders.Rows.Add(new XRTableRow());

                foreach (DataColumn column in gridViewDataTable.Columns)
                {
                    XRTableCell columnCell = AddCellToTableRow(tableHeaders, rowNumber, column.Caption);

                    // Columns that should be bigger than others are provided via customColumnWidths
                    if (customColumnWidths != null && customColumnWidths.ContainsKey(column.ColumnName))
                    {
                        columnCell.WidthF = customColumnWidths[column.ColumnName];
                    }
                }
            }

            tableHeaders.EndInit();
        }

        /// <summary>
        /// keyCell chooses between the names style and the values style. The width is passed in
        /// rather than derived.
        /// </summary>
        private static XRTableCell AddCellToPageHeaderTableRow(XRTable table, int rowNumber, string text, bool keyCell, int cellWidth)
        {
            XRTableCell cell = new XRTableCell();
            cell.Text = text;
            cell.WidthF = cellWidth;
            cell.CanShrink = true;
            if (keyCell)
            {
                cell.StyleName = "xrPageHeaderNamesStyle";
            }
            else
            {
                cell.StyleName = "xrPageHeaderValuesStyle";
            }
            table.Rows[rowNumber].Cells.Add(cell);
            return cell;
        }

        // Method that creates a new cell with the provided text and adds it to the provided row
        private static XRTableCell AddCellToTableRow(XRTable table, int rowNumber, string text)
        {
            XRTableCell cell = new XRTableCell();
            cell.Text = text;

            table.Rows[rowNumber].Cells.Add(cell);

            return cell;
        }

        /// <summary>
        /// Method to calculate the table's width given width of the page, number of columns to export and overall number of columns in the export.
        /// </summary>
        /// <param name="pageWidth">Specific width of the report page where the tables are to be set.</param>
        /// <param name="numberOfColumnsPerPage">Determines the number of columns that will be placed per page (manual page breaks are not supported).</param>
        /// <param name="totalNumberOfColumns">Determines the number of columns that are provided for the export (specific column widths will override this calculation).</param>
        /// <returns>The calculated table width after specified number of columns was taken into account.</returns>
        private static int GetDataTableWidth(int pageWidth, int numberOfColumnsPerPage, int totalNumberOfColumns)
        {
            // The result is a total table width spread across pages. With one column per page (or
            // a value of zero or less), the page width is returned unchanged.
            int dataTableWidth = pageWidth;

            // If only one column per page is wished, width usage should be not changed
            if (numberOfColumnsPerPage > 1)
            {
                int pageWidthDivisibleBy = pageWidth % numberOfColumnsPerPage;

                // The page width is rounded up to a multiple of numberOfColumnsPerPage so the
                // division is exact. For example, 650 with 4 per page becomes 652, giving a column
                // width of 163.
                if (pageWidthDivisibleBy != 0)
                {
                    pageWidth = pageWidth + (numberOfColumnsPerPage - pageWidthDivisibleBy);
                }

                int columnWidth = pageWidth / numberOfColumnsPerPage;

                // For example, a column width of 163 with 10 columns gives 1630.
                dataTableWidth = columnWidth * totalNumberOfColumns;

                // If the columns fill whole pages, reduce the width slightly
                if (totalNumberOfColumns % numberOfColumnsPerPage == 0)
                {
                    dataTableWidth = dataTableWidth - 2;
                }
            }

            return dataTableWidth;
        }
    }
}
