/*
 * Copies each data row's selected drop-down value on the current grid page back into the matching
 * row of the DataTable.
 */
using System.Web.UI.WebControls;
using System.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class GridViewExtensions
    {
        public static void SetValuesFromGridViewDropDownList(this GridView gridView, string dataColumnName, string dropDownListName, DataTable dataTable)
        {
            int pageSize = gridView.PageSize;
            int pageIndex = gridView.PageIndex;
            int offset = pageIndex * pageSize;

            foreach (GridViewRow row in gridView.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    int rowIndex = row.RowIndex;
                    DropDownList ddl = (DropDownList)row.FindControl(dropDownListName);

                    // RowIndex counts from the top of the page, so the page offset is added to it.
                    // With PageSize 10 and PageIndex 2, grid row 3 writes table row 23. This
                    // relies on the table having the same order as the grid.
                    DataRow dataRow = dataTable.Rows[rowIndex + offset];

                    dataRow[dataColumnName] = ddl.SelectedItem.Value;
                }
            }
        }
    }
}
