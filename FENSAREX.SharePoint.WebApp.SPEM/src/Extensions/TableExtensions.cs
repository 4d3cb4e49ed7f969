/*
 * Replaces a cell's text with the given display name plus " (Source)" and shows it in green
 * italics, matching the tree-node source marker.
 */
using System.Web.UI.WebControls;
using System.Drawing;

namespace FENSAREX.SharePoint.WebApp.SPEM.Extensions
{
    public static class TableExtensions
    {
        public static void SetSourceTableCell(this TableCell tableCell, string displayName)
        {
            string title = tableCell.Text;

            tableCell.Text = string.Format("{0} (Source)", displayName);
            tableCell.Font.Italic = true;
            tableCell.ForeColor = Color.Green;
        }
    }
}
