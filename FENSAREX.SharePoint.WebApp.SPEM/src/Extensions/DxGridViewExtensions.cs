/*
 * Extension methods for DevExpress grid views that read selected key values, show, hide, add and
 * remove columns, and copy the visible grid into a DataTable. The plural column helpers loop over
 * their single-column versions. Those versions swallow any exception, so a failing column is
 * skipped without stopping the rest. The table export first builds columns from the visible data
 * columns, then fills one row per visible row.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class DxGridViewExtensions
    {
        /// <summary>
        /// Values come only from the selected rows. Anything in the field that is not a Guid, null
        /// included, is dropped, so the result may be shorter than the selection or empty.
        /// </summary>
        public static List<Guid> GetSelectedGuidValues(this ASPxGridView gridView, string columnName) 
        {
            List<Guid> guids = new List<Guid>(0);
            List<object> rawDataItems = gridView.GetSelectedFieldValues(new string[] { columnName });

            foreach (object rawDataItem in rawDataItems) 
            {
                if (rawDataItem is Guid) 
                {
                    guids.Add((Guid)rawDataItem);
                }
            }

            return guids;
        }

        public static void HideGridViewColumn(this ASPxGridView gridView, string columnName) 
        {
            // Any exception from the lookup or the assignment is caught and ignored, so the call
            // then does nothing.
            try 
            {
                gridView.Columns[columnName].Visible = false;
            }
            catch 
            {
            
            }
        }

        public static void HideGridViewColumns(this ASPxGridView gridView, List<string> columnNames) 
        {
            // A null list is treated as empty, and each name is handled on its own by the
            // single-column method.
            if (columnNames != null) 
            {
                foreach (string columnName in columnNames) 
                {
                    gridView.HideGridViewColumn(columnName);
                }
            }
        }

        public static void ShowGridViewColumn(this ASPxGridView gridView, string columnName) 
        {
            try 
            {
                gridView.Columns[columnName].Visible = true;
            }
            catch 
            {
            
            }
        }

        public static void ShowGridViewColumns(this ASPxGridView gridView, List<string> columnNames) 
        {
            if (columnNames != null) 
            {
                foreach (string columnName in columnNames) 
                {
                    gridView.ShowGridViewColumn(columnName);
                }
            }
        }

        public static void AddGridViewColumn(this ASPxGridView gridView, GridViewDataColumn column) 
        {
            try 
            {
                gridView.Columns.Add(column);
            }
            catch 
            {
                
            }
        }

        public static void AddGridViewColumns(this ASPxGridView gridView, List<GridViewDataColumn> columns) 
        {
            if (columns != null) 
            {
                foreach (GridViewDataColumn column in columns) 
                {
                    gridView.AddGridViewColumn(column);
                }
            }
        }

        public static void RemoveGridViewColumn(this ASPxGridView gridView, GridViewDataColumn column) {
            try {
                gridView.Columns.Remove(column);
            }
            catch {
            
            }
        }

        public static void RemoveGridViewColumns(this ASPxGridView gridView, List<GridViewDataColumn> columns) {
            if (columns != null) {
                foreach (GridViewDataColumn column in columns) {
                    gridView.RemoveGridViewColumn(column);
                }
            }
        }

        public static DataTable ConvertGridViewToDataTable(this ASPxGridView gridView) 
        {
            if (gridView == null) 
            {
                throw new ArgumentNullException("gridView", "The GridView to be converted must not be null.");
            }

            // The grid title becomes the table name. The column pass must run before the row pass,
            // because rows are filled by iterating the table's columns.
            DataTable table = new DataTable(gridView.SettingsText.Title);

            foreach (GridViewColumn column in gridView.VisibleColumns)
            {
                // Command columns and other non-data columns fail this cast and get no table
                // column.
                GridViewDataColumn compareColumn = column as GridViewDataColumn;
                if (compareColumn != null)
                {
                    // Add() creates an auto-named column. It is then renamed to the column's Name,
                    // or to its FieldName when Name is empty. These names must be unique, since
                    // DataTable rejects a duplicate column name.
                    DataColumn extractColumn = table.Columns.Add();
                    if (!compareColumn.Name.IsNullOrEmpty())
                    {                      
                        extractColumn.ColumnName = column.Name;
                    }
                    else
                    {                     
                        extractColumn.ColumnName = compareColumn.FieldName;
                    }

                    // The field name and display format are kept in ExtendedProperties so the row
                    // pass can fetch and format values without going back to the grid columns.
                    extractColumn.ExtendedProperties.Add("fieldName", compareColumn.FieldName);
                    if (compareColumn.PropertiesEdit != null)
                    {
                        extractColumn.ExtendedProperties.Add("displayFormatString", compareColumn.PropertiesEdit.DisplayFormatString);
                    }

                    extractColumn.Caption = compareColumn.EditFormCaption;
                }
            }

            for (int i = 0; i < gridView.VisibleRowCount; i++)
            {
                DataRow row = table.Rows.Add();
                foreach (DataColumn column in table.Columns)
                {
                    object value = gridView.GetRowValues(i, new string[] { column.ExtendedProperties["fieldName"].ToString() });
                    // ExtendedProperties is a hashtable, so a column added without an editor gives
                    // null here and keeps its raw value.
                    if (column.ExtendedProperties["displayFormatString"] != null)
                    {
                        string tempFormat = column.ExtendedProperties["displayFormatString"].ToString().CleanFormatString();
                        if (!tempFormat.IsNullOrEmpty())
                        {
                            // For a format of N2 this builds "{0:N2}", which turns 1234.5 into
                            // "1,234.50" under an en-US culture. The cell then holds a string, not
                            // the raw value.
                            value = string.Format("{0:" + tempFormat + "}", value);
                        }
                    }

                    row[column.ColumnName] = value;
                }
            }

            return table;
        }
    }
}
