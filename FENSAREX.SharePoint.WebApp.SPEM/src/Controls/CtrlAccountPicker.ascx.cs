/*
 * Builds a SharePoint people picker at run time inside PanelAccountPicker and exposes the accounts
 * it resolved through Accounts. One of SetNormal, SetSingle or SetUserOnly must run before
 * Accounts is read, because until then the editor field is null; the three differ only in the
 * editor settings they apply.
 */
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

using Microsoft.SharePoint.WebControls;

namespace FENSAREX.SharePoint.WebApp.SPEM.Controls
{
    public partial class CtrlAccountPicker : UserControl
    {
        private PeopleEditor _accountPicker;

        /// <summary>
        /// Throws if read before any Set method has run. After several Set calls it returns only
        /// the last editor's accounts, although every editor stays in the panel.
        /// </summary>
        public ArrayList Accounts
        {
            get { return _accountPicker.Accounts; }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
        }

        public void SetNormal()
        {
            _accountPicker = new PeopleEditor
            {
                AllowEmpty = false,
                SelectionSet = "User,SecGroup",
                ValidatorEnabled = true,
                Width = Unit.Percentage(100)
            };

            PanelAccountPicker.Controls.Add(_accountPicker);
        }

        /// <summary>
        /// Unlike the other two, this leaves AllowEmpty at the editor's own setting and allows only
        /// one pick.
        /// </summary>
        public void SetSingle()
        {
            _accountPicker = new PeopleEditor
            {
                MultiSelect = false,
                SelectionSet = "User,SecGroup",
                ValidatorEnabled = true,
                Width = Unit.Percentage(100)
            };

            PanelAccountPicker.Controls.Add(_accountPicker);
        }

        public void SetUserOnly()
        {
            _accountPicker = new PeopleEditor
            {
                AllowEmpty = false,
                MultiSelect = true,
                SelectionSet = "User",
                ValidatorEnabled = true,
                Width = Unit.Percentage(100)
            };

            PanelAccountPicker.Controls.Add(_accountPicker);
        }
    }
}
