/*
 * Provides a test page for a people editor control. On load, the editor is set to search by
 * display name, account name, title and e-mail. When the button is clicked, the page goes through
 * the editor's resolved entities and writes the picker data of each claim entity into a text box,
 * using GetPickerColumn to read each value. For each claim entity it also looks up the web
 * application under elevated privileges. A callback queries distinct users by three filter strings
 * and removes duplicate rows from the result.
 */
using System;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.PeoplePicker.SPEM;
using DevExpress.Web.ASPxClasses;
using DevExpress.Web.ASPxGridView;
using DevExpress.XtraReports.UI;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.WebControls;
using System.Data;
using System.Web.UI;

namespace FENSAREX.SharePoint.WebApp.SPEM
{
    public partial class TestSPEMPeoplePicker : FeatureBasePage
    {
        public TestSPEMPeoplePicker()
            : base(true, true, false)
        {
        }

        public override string FeatureKey
        {
            get { return "TestSPEMPeoplePicker"; }
        }

        public override void BasePageLoad()
        {
            // Each |= adds one flag and keeps any search options already set, so together they
            // make a combined mask of four search kinds.
            spemPeopleEditor.SearchOption |= SearchOption.ByDisplayName;
            spemPeopleEditor.SearchOption |= SearchOption.ByAccountName;
            spemPeopleEditor.SearchOption |= SearchOption.ByTitle;
            spemPeopleEditor.SearchOption |= SearchOption.ByEMail;
        }

        protected void DxCallbackPanelUserSearch_Callback(object sender, CallbackEventArgsBase e)
        {
            string dpto = string.Empty;
            string proyecto = string.Empty;
            string email = string.Empty;

            // When all three filters are empty, the database is not queried.
            if (dpto.Length == 0 && proyecto.Length == 0 && email.Length == 0)
            {
                return;
            }

            DataTable users = this.CurrentAppManager.DatabaseManager.GetDatabaseDistinctUsers(dpto, proyecto, email);

            DataTable cleanUsers = DatabaseManager.CleanDuplicateUsersDataTable(users);

            // When more than 1000 distinct users remain, the handler returns without going
            // further.
            if (cleanUsers.Rows.Count > 1000)
            {
                return;
            }

            int registros = cleanUsers.Rows.Count;
        }

        protected void btnSPEMResolve_OnClick(object sender, EventArgs e)
        {
            // Clearing first means each click lists only the entities resolved at that moment,
            // with nothing left over from earlier clicks.
            tbSPEMResolved.Text = string.Empty;
            foreach (PickerEntity pe in spemPeopleEditor.ResolvedEntities)
            {
                // The ContainsKey check skips entities with no IsClaim entry. The cast throws if
                // the stored value is not a bool.
                if (pe.EntityData.ContainsKey("IsClaim") && (bool)pe.EntityData["IsClaim"] == true)
                {
                    tbSPEMResolved.Text += "Details for " + pe.DisplayText + "\r\n";
                    tbSPEMResolved.Text += string.Format("Key: {0} \r\nDisplayName: {1}\r\nTitle: {2}\r\nDepartment: {3}\r\nEMail: {4}\r\nMobilePhone: {5}\r\nAccountName: {6}\r\nSIPAddress: {7}\r\nPrincipalType: {8}\r\nIsSearchResult: {9}\r\nIsClaim: {10}\r\nLoginName: {11}\r\nWebApplicationId: {12}\r\n   Zone: {13}\r\n"
                        , pe.Key
                        , GetPickerColumn(pe, "DisplayName")
                        , GetPickerColumn(pe, "Title")
                        , GetPickerColumn(pe, "Department")
                        , GetPickerColumn(pe, "EMail")
                        , GetPickerColumn(pe, "MobilePhone")
                        , GetPickerColumn(pe, "AccountName")
                        , GetPickerColumn(pe, "SIPAddress")
                        , GetPickerColumn(pe, "PrincipalType")
                        , GetPickerColumn(pe, "IsSearchResult")
                        , GetPickerColumn(pe, "IsClaim")
                        , GetPickerColumn(pe, "LoginName")
                        , GetPickerColumn(pe, "WebApplicationId")
                        , GetPickerColumn(pe, "Zone")
                        );

                    tbSPEMResolved.Text += "==============================================\r\n";

                    // This fails if the WebApplicationId entry is missing or is not in GUID
                    // format.
                    Guid webAppId = new Guid(pe.EntityData["WebApplicationId"].ToString());
                    string zone = pe.EntityData["Zone"].ToString();

                    // The web application is looked up under elevated privileges, running as the
                    // application pool identity.
                    SPSecurity.RunWithElevatedPrivileges(delegate
                    {
                        var wa = SPWebService.ContentService.WebApplications[webAppId];
                    });
                }
            }
        }

        /// <summary>
        /// Returns the entity's value for the given column as a string. If the key is missing or
        /// the value is null it returns an empty string, so the report shows a blank field instead
        /// of throwing.
        /// </summary>
        private string GetPickerColumn(PickerEntity pe, string col )
        {
            string retVal = string.Empty;
            if (pe.EntityData.ContainsKey(col) && pe.EntityData[col] != null)
            {
                retVal = pe.EntityData[col].ToString();
            }
            return retVal;
        }
    }
}
