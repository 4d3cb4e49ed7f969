using System.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using FENSAREX.SharePoint.Core.SPEM;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Table that displays the various permissions that the user has to the SharePoint site.
    /// </summary>
    public class PermissionsTable : BasicTable
    {
        #region Constructor(s)
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="userAccess">The user access.</param>
        public PermissionsTable(UserAccess userAccess)
        {
            // Initialize the table
            InitTable(userAccess);
        }
        #endregion

        #region Private Method(s)
        /// <summary>
        /// Initializes the table.
        /// </summary>
        /// <param name="userAccess">The user access.</param>
        private void InitTable(UserAccess userAccess)
        {
            // A site collection administrator gets a single fixed block showing admin rights in
            // every column, rather than one block per role.
            if (userAccess.IsSiteCollectionAdmin)
            {
                // Add one row with inner table
                AddRow(1);
                SetCellValue(0, 0, CreateSiteAdminInnerTable("Administrator"));
            }
            else
            {
                // Add rows with inner tables
                int counter = 0;
                // Loop through each user role
                foreach (UserRole userRole in userAccess.UserRoles)
                {
                    // Each role gets its own one-cell row, so the row index tracks the counter;
                    // with no roles the table stays empty.
                    AddRow(1);
                    // The counter must match the row just added, since cells are addressed by
                    // absolute row index.
                    SetCellValue(counter, 0, CreateUserRoleInnerTable(userRole));
                    counter++;
                }
            }
        }

        /// <summary>
        /// Creates inner table data for admin role.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private BasicTable CreateSiteAdminInnerTable(string name)
        {
            // Create temporary BasicTable
            BasicTable table = new BasicTable();
            {
                // Add empty dotted line row
                table.AddRow(1);
                // This first row holds a nested one-pixel image table that acts as a separator
                // line above each permission block.
                table.SetCellValue(0, 0, "<table class='idf-permissionstable' cellpadding='0' cellspacing='0'><tr><td><img src='/_layouts/spem/assets/images/Blank.png' width='100%' height='1' /></td></table>");
                // The separator spans all three permission columns so it runs the full width of
                // the block.
                table.SetCellColumnSpan(0, 0, 3);

                // Add permission row
                table.AddRow(1);
                // The level name is inserted without HTML encoding, so markup in the name reaches
                // the page as is.
                table.SetCellValue(1, 0, string.Format("<span class='idf-labelheader2'>Permission Level:</span> {0}", name));
                table.SetCellColumnSpan(1, 0, 3);

                // Add header row
                table.AddRow(3);
                table.SetCellValue(2, 0, "<span class='idf-labelheader'>List Permissions</span>");
                table.SetCellValue(2, 1, "<span class='idf-labelheader'>Site Permissions</span>");
                table.SetCellValue(2, 2, "<span class='idf-labelheader'>Personal Permissions</span>");

                // Add data row
                table.AddRow(3);
                // Admin rights appear as a single list item in all three columns, because no
                // per-category permissions are read for an administrator.
                table.SetCellValue(3, 0, GetSingleHtmlString("Admin Rights"));
                table.SetCellValue(3, 1, GetSingleHtmlString("Admin Rights"));
                table.SetCellValue(3, 2, GetSingleHtmlString("Admin Rights"));
                table.AddRow(1);
                // The empty trailing row spans all three columns and serves as spacing below the
                // block.
                table.SetCellValue(4, 0, "");
                table.SetCellColumnSpan(4, 0, 3);

                // Apply cell widths
                table.SetCellWidth(0, 0, Unit.Percentage(100));
                table.SetCellWidth(1, 0, Unit.Percentage(100));
                // Three columns at 33 percent each total 99 percent, not 100.
                table.SetCellWidth(2, 0, Unit.Percentage(33));
                table.SetCellWidth(2, 1, Unit.Percentage(33));
                table.SetCellWidth(2, 2, Unit.Percentage(33));
                table.SetCellWidth(3, 0, Unit.Percentage(33));
                table.SetCellWidth(3, 1, Unit.Percentage(33));
                table.SetCellWidth(3, 2, Unit.Percentage(33));
                table.SetCellWidth(4, 0, Unit.Percentage(100));

                // Return table as BasicTable
                return table;
            }
        }

        /// <summary>
        /// Creates inner table data for user role.
        /// </summary>
        /// <param name="userRole">The user role.</param>
        /// <returns></returns>
        private BasicTable CreateUserRoleInnerTable(UserRole userRole)
        {
            // Create temporary BasicTable
            BasicTable table = new BasicTable();
            {
                // Add empty dotted line row
                table.AddRow(1);
                // This separator row matches the administrator block, so both kinds of block look
                // the same.
                table.SetCellValue(0, 0, "<table class='idf-permissionstable' cellpadding='0' cellspacing='0'><tr><td><img src='/_layouts/spem/assets/images/Blank.png' width='100%' height='1' /></td></table>");
                table.SetCellColumnSpan(0, 0, 3);

                // Add permission row
                table.AddRow(1);
                // The role name is HTML encoded before it is inserted.
                table.SetCellValue(1, 0, string.Format("<span class='idf-labelheader2'>Permission Level:</span> {0}", System.Web.HttpUtility.HtmlEncode(userRole.Name)));
                table.SetCellColumnSpan(1, 0, 3);

                // Add header row
                table.AddRow(3);
                table.SetCellValue(2, 0, "<span class='idf-labelheader'>List Permissions</span>");
                table.SetCellValue(2, 1, "<span class='idf-labelheader'>Site Permissions</span>");
                table.SetCellValue(2, 2, "<span class='idf-labelheader'>Personal Permissions</span>");

                // Add data row
                table.AddRow(3);
                // Each column lists one permission category of the role, as list items without an
                // enclosing list element.
                table.SetCellValue(3, 0, GetUserRoleHtmlString(userRole.ListPermissions));
                table.SetCellValue(3, 1, GetUserRoleHtmlString(userRole.SitePermissions));
                table.SetCellValue(3, 2, GetUserRoleHtmlString(userRole.PersonalPermissions));
                table.AddRow(1);
                table.SetCellValue(4, 0, "");
                table.SetCellColumnSpan(4, 0, 3);

                // Apply cell widths
                table.SetCellWidth(0, 0, Unit.Percentage(100));
                table.SetCellWidth(1, 0, Unit.Percentage(100));
                table.SetCellWidth(2, 0, Unit.Percentage(33));
                table.SetCellWidth(2, 1, Unit.Percentage(33));
                table.SetCellWidth(2, 2, Unit.Percentage(33));
                table.SetCellWidth(3, 0, Unit.Percentage(33));
                table.SetCellWidth(3, 1, Unit.Percentage(33));
                table.SetCellWidth(3, 2, Unit.Percentage(33));
                table.SetCellWidth(4, 0, Unit.Percentage(100));
                
                // Return table as BasicTable
                return table;
            }
        }

        /// <summary>
        /// Gets the user role HTML string representation.
        /// </summary>
        /// <param name="listValues">The list values.</param>
        /// <returns></returns>
        private string GetUserRoleHtmlString(System.Collections.Generic.List<string> listValues)
        {
            // An empty list yields an empty string, which leaves the cell blank.
            string html = "";
            foreach (string value in listValues)
            {
                // Each value is wrapped in its own list item in input order, without encoding; for
                // example "Read", "Edit" becomes "<li>Read</li><li>Edit</li>".
                html = string.Format("{0}<li>{1}</li>", html, value);
            }
            return html;
        }

        /// <summary>
        /// Gets the single HTML string representation.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private string GetSingleHtmlString(string value)
        {
            string html = "";
            // This produces the same markup as a one-element list would in GetUserRoleHtmlString.
            html = string.Format("{0}<li>{1}</li>", html, value);
            return html;
        }
        #endregion
    }
}
