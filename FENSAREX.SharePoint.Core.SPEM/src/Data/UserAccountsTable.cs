/*
 * Builds a four-column table of a user's group memberships: a header row showing the membership
 * count, then one row per account with a type icon and the full name. Each row is added before its
 * cells are set, and rowIndex follows the newest row.
 */
namespace FENSAREX.SharePoint.Core.SPEM.Data
{
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Microsoft.SharePoint.WebControls;

	/// <summary>
	/// For UserAccountsTable
	/// </summary>
	public class UserAccountsTable : BasicTable
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UserAccountsTable"/> class.
		/// </summary>
		/// <param name="userAccess">The user access.</param>
		public UserAccountsTable(UserAccess userAccess)
		{
			InitTable(userAccess);
		}

		/// <summary>
		/// Initializes the table.
		/// </summary>
		/// <param name="userAccess">The user access.</param>
		private void InitTable(UserAccess userAccess)
		{
			// The header has a single cell, spanned across the four columns used by the account
			// rows.
			this.AddRow(1);
			this.SetCellValue(0, 0, String.Format("&nbsp;<b>Group Memberships:</b> ({0})", userAccess.UserAccounts.Count));
			this.SetCellColumnSpan(0, 0, 4);

			// Row 0 is the header, so account rows start at 1.
			int rowIndex = 1;
			foreach (UserAccount userAccount in userAccess.UserAccounts)
			{
				this.AddRow(4);
				Image image = new Image()
				{
					ImageUrl = "/_layouts/spem/assets/images/blank.png"
				};

				try
				{
					// Types other than these three keep the blank image.
					if (userAccount.Type.Equals("ADUser"))
						image.ImageUrl = "/_layouts/spem/assets/images/ADUser.png";
					else if (userAccount.Type.Equals("ADGroup"))
						image.ImageUrl = "/_layouts/spem/assets/images/ADGroup.png";
					else if (userAccount.Type.Equals("SPGroup"))
						image.ImageUrl = "/_layouts/spem/assets/images/SPGroup.png";

					this.SetCellValue(rowIndex, 0, "");
					this.SetCellValue(rowIndex, 1, image);
				}
				finally
				{
					if (image != null)
						image.Dispose();

				}
				this.SetCellValue(rowIndex, 2, userAccount.FullName);
				this.SetCellValue(rowIndex, 3, "");
				// The empty last column takes 95% of the width, leaving the other nowrap columns
				// only the room their content needs.
				this.SetCellWidth(rowIndex, 3, Unit.Percentage(95));

				this.SetCellStyles(rowIndex, 0, "white-space: nowrap;");
				this.SetCellStyles(rowIndex, 1, "white-space: nowrap;");
				this.SetCellStyles(rowIndex, 2, "white-space: nowrap;");
				this.SetCellStyles(rowIndex, 3, "white-space: nowrap;");

				rowIndex++;
			}
		}
	}
}
