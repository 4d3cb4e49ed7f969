/*
 * Copies, sorts and appends DataTable rows by building new tables and moving each row's ItemArray
 * across. Columns are copied one DataColumn at a time from the source's name, type and a fixed set
 * of properties, and the three copying methods repeat that same block. Rows are taken from Select,
 * which returns an array of the source's current rows, so deleted rows are left out and the loop
 * never iterates over a collection it is changing.
 */
using System.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    public static class DataTableExtensions
    {
        /// <summary>
        /// Rows are added to the target by position, so the target needs at least as many columns
        /// as the source, in an order whose types accept the source values. A row with more values
        /// than the target has columns throws ArgumentException.
        /// </summary>
        public static DataTable AppendDataTable(this DataTable dataTableTarget, DataTable dataTableSource)
        {
            // Taking the rows as an array first keeps the loop valid even when target and source
            // are the same table.
            DataRow[] dataRows = dataTableSource.Select("", "");
            foreach (DataRow dataRow in dataRows)
            {
                dataTableTarget.Rows.Add(dataRow.ItemArray);
            }
            return dataTableTarget;
        }

        /// <summary>
        /// Returns a new table with a copy of the source's columns and all of its current rows.
        /// </summary>
        public static DataTable CloneDataTable(this DataTable dataTableSource)
        {
            using (DataTable dataTableTarget = new DataTable())
            {
                foreach (DataColumn dataColSource in dataTableSource.Columns)
                {
                    // Only the properties set below are carried over. Expression, AutoIncrement,
                    // the primary key and constraints other than Unique are not, so a computed
                    // column becomes a plain column of the same type.
                    DataColumn dataColTarget = new DataColumn(dataColSource.ColumnName, dataColSource.DataType);
                    dataColTarget.AllowDBNull = dataColSource.AllowDBNull;
                    dataColTarget.Caption = dataColSource.Caption;
                    dataColTarget.ColumnMapping = dataColSource.ColumnMapping;
                    dataColTarget.DefaultValue = dataColSource.DefaultValue;
                    dataColTarget.MaxLength = dataColSource.MaxLength;
                    dataColTarget.Namespace = dataColSource.Namespace;
                    dataColTarget.Prefix = dataColSource.Prefix;
                    dataColTarget.ReadOnly = dataColSource.ReadOnly;
                    // Unique adds a unique constraint to the new column, so the rows copied in
                    // afterward must keep that column's values distinct, as they already are in a
                    // source with the same setting.
                    dataColTarget.Unique = dataColSource.Unique;
                    dataTableTarget.Columns.Add(dataColTarget);
                }

                DataRow[] dataRows = dataTableSource.Select("", "");
                foreach (DataRow dataRow in dataRows)
                {
                    dataTableTarget.Rows.Add(dataRow.ItemArray);
                }

                return dataTableTarget;
            }
        }

        /// <summary>
        /// Uses the same column copy as CloneDataTable but adds no rows, giving an empty table with
        /// the source's schema.
        /// </summary>
        public static DataTable CloneDataTableStructure(this DataTable dataTableSource)
        {
            using (DataTable dataTableTarget = new DataTable())
            {
                foreach (DataColumn dataColSource in dataTableSource.Columns)
                {
                    DataColumn dataColTarget = new DataColumn(dataColSource.ColumnName, dataColSource.DataType);
                    dataColTarget.AllowDBNull = dataColSource.AllowDBNull;
                    dataColTarget.Caption = dataColSource.Caption;
                    dataColTarget.ColumnMapping = dataColSource.ColumnMapping;
                    dataColTarget.DefaultValue = dataColSource.DefaultValue;
                    dataColTarget.MaxLength = dataColSource.MaxLength;
                    dataColTarget.Namespace = dataColSource.Namespace;
                    dataColTarget.Prefix = dataColSource.Prefix;
                    dataColTarget.ReadOnly = dataColSource.ReadOnly;
                    dataColTarget.Unique = dataColSource.Unique;
                    dataTableTarget.Columns.Add(dataColTarget);
                }

                return dataTableTarget;
            }
        }

        public static void DisplayDataTableColumns(this DataTable dataTable)
        {
            DataColumnCollection dataCols = dataTable.Columns;
            foreach (DataColumn dataCol in dataCols)
            {
            }
        }

        public static void PrintColumns(this DataTable dataTable)
        {
            foreach (DataColumn dataCol in dataTable.Columns)
            {

            }
        }

        public static void PrintColumnsAndDataType(this DataTable dataTable)
        {
            foreach (DataColumn dataCol in dataTable.Columns)
            {

            }
        }

        /// <summary>
        /// Returns a copy of the table with its rows in the order given by sortExpression, which is
        /// written in DataView.Sort syntax such as "Title ASC, Created DESC".
        /// </summary>
        public static DataTable SortDataTable(this DataTable dataTableSource, string sortExpression)
        {
            // An empty source is returned as is, so the caller gets the same instance back rather
            // than a copy.
            if (dataTableSource.Rows.Count > 0)
            {
                using (DataTable dataTableTarget = new DataTable())
                {
                    foreach (DataColumn dataColSource in dataTableSource.Columns)
                    {
                        DataColumn dataColTarget = new DataColumn(dataColSource.ColumnName, dataColSource.DataType);
                        dataColTarget.AllowDBNull = dataColSource.AllowDBNull;
                        dataColTarget.Caption = dataColSource.Caption;
                        dataColTarget.ColumnMapping = dataColSource.ColumnMapping;
                        dataColTarget.DefaultValue = dataColSource.DefaultValue;
                        dataColTarget.MaxLength = dataColSource.MaxLength;
                        dataColTarget.Namespace = dataColSource.Namespace;
                        dataColTarget.Prefix = dataColSource.Prefix;
                        dataColTarget.ReadOnly = dataColSource.ReadOnly;
                        dataColTarget.Unique = dataColSource.Unique;
                        dataTableTarget.Columns.Add(dataColTarget);
                    }

                    // The empty filter keeps every current row, and only the order comes from
                    // sortExpression. A column name in it that the table lacks makes Select throw.
                    DataRow[] dataRows = dataTableSource.Select("", sortExpression);
                    foreach (DataRow dataRow in dataRows)
                    {
                        dataTableTarget.Rows.Add(dataRow.ItemArray);
                    }

                    return dataTableTarget;
                }
            }
            return dataTableSource;
        }
    }
}
