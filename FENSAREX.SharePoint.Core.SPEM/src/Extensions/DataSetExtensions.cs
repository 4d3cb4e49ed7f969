using System.Data;
using System.Linq.Expressions;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions
{
    /// <summary>
    /// DataSet helpers for relations and diagnostic output.
    /// </summary>
    public static class DataSetExtensions
    {
        /// <summary>
        /// Creates a Datarelation between two datatables in a dataset. Adds the Datarelation to the dataset.
        /// </summary>
        /// <param name="dataSet">The dataset we will add the data relationship to.</param>
        /// <param name="parentColName">The parent column.</param>
        /// <param name="childColName">The child column.</param>
        /// <param name="dataRelationName">The relationship name we want to display it as.</param>
        /// <param name="dataTableParent">The parent table.</param>
        /// <param name="dataTableChild">The child table.</param>
        public static void AddDataRelation(this DataSet dataSet, string parentColName, string childColName, string dataRelationName, DataTable dataTableParent, DataTable dataTableChild)
        {
            //Create a new relationship
            DataColumn[] parentCols = new DataColumn[] { dataTableParent.Columns[parentColName] };
            // The column indexers return null for an unknown name, so a wrong name fails only when
            // the DataRelation is built.
            DataColumn[] childCols = new DataColumn[] { dataTableChild.Columns[childColName] };
            // The last argument is false, so no unique or foreign key constraints are created and
            // orphaned child rows are allowed.
            DataRelation dataRelation = new DataRelation(dataRelationName, parentCols, childCols, false);
            // Adding a relation whose name already exists in the DataSet throws.
            dataSet.Relations.Add(dataRelation);
        }

        /// <summary>
        /// Creates a Datarelation between two datatables in a dataset. Adds the Datarelation to the dataset.
        /// </summary>
        /// <param name="dataSet">The dataset we will add the data relationship to.</param>
        /// <param name="parentColName1">The parent column 1.</param>
        /// <param name="parentColName2">The parent column 2.</param>
        /// <param name="childColName1">The child column 1.</param>
        /// <param name="childColName2">The child column 2.</param>
        /// <param name="dataRelationName">The relationship name we want to display it as.</param>
        /// <param name="dataTableParent">The parent table.</param>
        /// <param name="dataTableChild">The child table.</param>
        public static void AddDataRelation(this DataSet dataSet, string parentColName1, string parentColName2, string childColName1, string childColName2, string dataRelationName, DataTable dataTableParent, DataTable dataTableChild)
        {
            //Create a new relationship
            DataColumn[] parentCols = new DataColumn[] { dataTableParent.Columns[parentColName1], dataTableParent.Columns[parentColName2] };
            // The column order must match pairwise: parent column 1 pairs with child column 1, and
            // parent column 2 with child column 2.
            DataColumn[] childCols = new DataColumn[] { dataTableChild.Columns[childColName1], dataTableChild.Columns[childColName2] };
            DataRelation dataRelation = new DataRelation(dataRelationName, parentCols, childCols, false);
            dataSet.Relations.Add(dataRelation);
        }      

        /// <summary>
        /// Displays each table in the dataset.
        /// </summary>
        /// <param name="dataSet"></param>
        public static void DisplayResultsSetDataTables(this DataSet dataSet)
        {
            //Get a list of columns in the tables.
            DataTableCollection tableCollection = dataSet.Tables;
            
            //Display the columns of each table
            foreach (DataTable table in tableCollection)
            {
                // Relies on a DataTable extension defined elsewhere in this namespace.
                table.DisplayDataTableColumns();
            }
        }
    }
}
