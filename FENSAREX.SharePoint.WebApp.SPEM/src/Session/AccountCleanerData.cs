/*
 * Holds the session state for an account check that runs in batches. CleanDataTable turns the raw
 * user rows in the inherited CurrentDataTable into one active row per login. Each call to Process
 * then resumes at CurrentProcessCount, asks the SecurityManager about each active login, and
 * writes the outcome into that row's Message. When CheckDeleted or CheckDisabled is set, Process
 * also adds a row to ErrorDataTable. The error and results tables need their schemas, from
 * CreateErrorDataTable and CreateResultsDataTable, before their Add methods are called. When every
 * row is done, Process sets WizardStep to 4, sets Completed and clears Running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session {
    [Serializable]
    public class AccountCleanerData : BaseSessionData {
        /// <summary>
        /// CheckDeleted and CheckDisabled only decide whether Process adds a row to ErrorDataTable;
        /// Process sets the row's Message either way.
        /// </summary>
        private bool propCheckDeleted = false;
        private bool propCheckDisabled = false;
        private int propCurrentWebDataRowIndex = 0;
        private bool propRunningRemove = false;
        private string propAccountEmail = string.Empty;
        private string propAccountHtmlString = string.Empty;
        private string propAccountLogin = string.Empty;
        private string propAccountName = string.Empty;
        private string propAccountsProcessingString = string.Empty;
        /// <summary>
        /// All three tables start with no columns. Setting a column that does not exist on a
        /// DataRow throws, so CreateErrorDataTable and CreateResultsDataTable must replace the
        /// error and results tables before AddErrorDataRow or AddResultsDataRow runs.
        /// </summary>
        private DataTable propErrorDataTable = new DataTable("SPEMDataTable");
        private DataTable propResultsDataTable = new DataTable("SPEMDataTable");
        private DataTable propSitesDataTable = new DataTable("SPEMDataTable");
        #region Properties
        public string AccountEmail {
            get { return propAccountEmail; }
            set { propAccountEmail = value; }
        }
        public string AccountHtmlString {
            get { return propAccountHtmlString; }
            set { propAccountHtmlString = value; }
        }
        public string AccountLogin {
            get { return propAccountLogin; }
            set { propAccountLogin = value; }
        }
        public string AccountName {
            get { return propAccountName; }
            set { propAccountName = value; }
        }
        public string AccountsProcessingString {
            get { return propAccountsProcessingString; }
            set { propAccountsProcessingString = value; }
        }
        public bool CheckDeleted {
            get { return propCheckDeleted; }
            set { propCheckDeleted = value; }
        }
        public bool CheckDisabled {
            get { return propCheckDisabled; }
            set { propCheckDisabled = value; }
        }
        public int CurrentWebDataRowIndex {
            get { return propCurrentWebDataRowIndex; }
            set { propCurrentWebDataRowIndex = value; }
        }
        public DataTable ErrorDataTable {
            get { return propErrorDataTable; }
            set { propErrorDataTable = value; }
        }
        public DataTable ResultsDataTable {
            get { return propResultsDataTable; }
            set { propResultsDataTable = value; }
        }
        public bool RunningRemove {
            get { return propRunningRemove; }
            set { propRunningRemove = value; }
        }
        public DataTable SitesDataTable {
            get { return propSitesDataTable; }
            set { propSitesDataTable = value; }
        }
        #endregion
        #region Public Methods
        protected internal AccountCleanerData() { }
        /// <summary>
        /// Adds the four columns that Process and the grid write to. Each Add has its own try
        /// because Columns.Add throws when the name already exists; a column that is already there
        /// is skipped and the remaining ones are still added.
        /// </summary>
        public void VerifyDataTable() {
            try {
                CurrentDataTable.Columns.Add("UserImageUrl", typeof(string));
            } catch { }
            try {
                CurrentDataTable.Columns.Add("Active", typeof(bool));
            } catch { }
            try {
                CurrentDataTable.Columns.Add("Status", typeof(string));
            } catch { }
            try {
                CurrentDataTable.Columns.Add("Message", typeof(string));
            } catch { }
        }
        /// <summary>
        /// Rebuilds CurrentDataTable with a fixed schema and one row per login. For example, if
        /// "DOM\ann" appears under web A and then under web B, only the web A row is kept, so its
        /// SiteGuid, WebGuid and UserID come from the first occurrence. Status and Message are left
        /// empty for Process to fill.
        /// </summary>
        public void CleanDataTable() {
            using (DataTable dtClean = new DataTable()) {
                dtClean.Columns.Add("Active", typeof(bool));
                dtClean.Columns.Add("SiteGuid", typeof(Guid));
                dtClean.Columns.Add("WebGuid", typeof(Guid));
                dtClean.Columns.Add("WebTitle", typeof(string));
                dtClean.Columns.Add("UserID", typeof(int));
                dtClean.Columns.Add("UserLogin", typeof(string));
                dtClean.Columns.Add("UserImageUrl", typeof(string));
                dtClean.Columns.Add("UserTitle", typeof(string));
                dtClean.Columns.Add("UserEmail", typeof(string));
                dtClean.Columns.Add("UserIsDomainGroup", typeof(bool));
                dtClean.Columns.Add("Status", typeof(string));
                dtClean.Columns.Add("Message", typeof(string));
                // Logins already copied. List.Contains compares exactly, so "DOM\Ann" and
                // "dom\ann" are kept as two rows.
                List<string> lstLogins = new List<string>(0);
                foreach (DataRow dr in CurrentDataTable.Rows) {
                    string strLogin = dr.GetStringValue("UserLogin");
                    string strTitle = dr.GetStringValue("UserTitle");
                    string strEmail = dr.GetStringValue("UserEmail");
                    bool bIsDomainGroup = dr.GetBoolValue("UserIsDomainGroup", false);
                    // Drops built-in accounts by a lower-cased substring match on the login, so a
                    // login anywhere containing one of these three phrases is left out whatever
                    // its case.
                    if (!strLogin.ToLower().Contains("authenticated users") && !strLogin.ToLower().Contains("local service") && !strLogin.ToLower().Contains("sharepoint\\system")) {
                        if (!lstLogins.Contains(strLogin)) {
                            DataRow drClean = dtClean.NewRow();
                            // Every kept row starts active; only rows whose Active is later
                            // cleared are marked Skipped by Process.
                            drClean["Active"] = true;
                            drClean["SiteGuid"] = dr.GetGuidValue("SiteGuid");
                            drClean["WebGuid"] = dr.GetGuidValue("WebGuid");
                            drClean["WebTitle"] = dr.GetStringValue("WebTitle");
                            drClean["UserID"] = dr.GetIntValue("UserID");
                            drClean["UserLogin"] = strLogin;
                            drClean["UserTitle"] = strTitle;
                            drClean["UserEmail"] = strEmail;
                            drClean["UserIsDomainGroup"] = bIsDomainGroup;
                            if (bIsDomainGroup) {
                                drClean["UserImageUrl"] = "/_layouts/spem/assets/images/adgroup.png";
                            } else {
                                drClean["UserImageUrl"] = "/_layouts/spem/assets/images/aduser.png";
                            }
                            dtClean.Rows.Add(drClean);
                            lstLogins.Add(strLogin);
                        }
                    }
                }
                // CurrentDataTable becomes the result of sorting the cleaned rows by UserLogin,
                // which is the order Process walks them in.
                CurrentDataTable = dtClean.SortDataTable("UserLogin");
            }
        }
        public void CreateErrorDataTable() {
            ErrorDataTable = new DataTable();
            ErrorDataTable.Columns.Add("Active", typeof(bool));
            ErrorDataTable.Columns.Add("UserImageUrl", typeof(string));
            ErrorDataTable.Columns.Add("UserLogin", typeof(string));
            ErrorDataTable.Columns.Add("UserTitle", typeof(string));
            ErrorDataTable.Columns.Add("UserEmail", typeof(string));
            ErrorDataTable.Columns.Add("UserIsDomainGroup", typeof(bool));
            ErrorDataTable.Columns.Add("Status", typeof(string));
            // Code holds 1 for an account that was not found and 2 for a disabled account, as
            // passed by Process.
            ErrorDataTable.Columns.Add("Code", typeof(int));
            ErrorDataTable.Columns.Add("Message", typeof(string));
        }
        public void CreateResultsDataTable() {
            ResultsDataTable = new DataTable();
            ResultsDataTable.Columns.Add("Active", typeof(bool));
            ResultsDataTable.Columns.Add("SiteGuid", typeof(Guid));
            ResultsDataTable.Columns.Add("WebGuid", typeof(Guid));
            ResultsDataTable.Columns.Add("WebTitle", typeof(string));
            ResultsDataTable.Columns.Add("WebUrl", typeof(string));
            ResultsDataTable.Columns.Add("WebImageUrl", typeof(string));
            ResultsDataTable.Columns.Add("UserImageUrl", typeof(string));
            ResultsDataTable.Columns.Add("UserLogin", typeof(string));
            ResultsDataTable.Columns.Add("UserTitle", typeof(string));
            ResultsDataTable.Columns.Add("UserEmail", typeof(string));
            ResultsDataTable.Columns.Add("UserIsDomainGroup", typeof(bool));
            ResultsDataTable.Columns.Add("Status", typeof(string));
            ResultsDataTable.Columns.Add("Message", typeof(string));
        }
        #endregion
        #region Protected Internal Methods
        /// <summary>
        /// Handles at most ThresholdProcessCount rows per call, starting at row
        /// CurrentProcessCount. A failed lookup is caught per row and recorded on that row, so one
        /// bad account does not stop the batch.
        /// </summary>
        protected internal void Process(SecurityManager securityManager, ApplicationManager appManager, XmlElement xmlRootNode) {
            try {
                int intChunkLoop = 0;
                // Example: with TotalProcessCount 250 and ThresholdProcessCount 100, the first
                // call covers rows 0–99, the second 100–199, and the third 200–249, after which
                // the completion flags are set. TotalProcessCount must not exceed the row count,
                // or Rows[...] throws.
                while (CurrentProcessCount < TotalProcessCount) {
                    DataRow dr = CurrentDataTable.Rows[CurrentProcessCount];
                    Guid gSiteGuid = dr.GetGuidValue("SiteGuid");
                    Guid gWebGuid = dr.GetGuidValue("WebGuid");
                    int intUserID = dr.GetIntValue("UserID");
                    string strUserImageUrl = dr.GetStringValue("UserImageUrl");
                    string strUserLogin = dr.GetStringValue("UserLogin");
                    string strUserTitle = dr.GetStringValue("UserTitle");
                    string strUserEmail = dr.GetStringValue("UserEmail");
                    bool bUserIsDomainGroup = dr.GetBoolValue("UserIsDomainGroup", false);
                    bool bActive = dr.GetBoolValue("Active", false);
                    if (bActive) {
                        try {
                            SecurityMember m = securityManager.GetMember(strUserLogin, false);
                            // A null member and a member with IsFound false are treated alike, as
                            // an account missing from Active Directory.
                            if (m == null || !m.IsFound) {
                                dr["Message"] = "Account was NOT found in Active Directory";
                                if (CheckDeleted) {
                                    AddErrorDataRow("/_layouts/spem/assets/images/adnotfound.png", strUserLogin,
                                        strUserTitle, strUserEmail, bUserIsDomainGroup,
                                        "Error Account Not Found", 1, "Account was NOT found in Active Directory");
                                }
                            } else {
                                // Only a SecurityUser whose Enabled holds the value false counts
                                // as disabled. A group member, or a user whose Enabled has no
                                // value, takes the else branch and has its Message cleared.
                                bool bIsDisabled = false;
                                if (m is SecurityUser) {
                                    SecurityUser u = (SecurityUser)m;
                                    if (u.Enabled.HasValue) {
                                        if (!u.Enabled.Value && u.Enabled.HasValue) {
                                            bIsDisabled = true;
                                        }
                                    }
                                }
                                if (bIsDisabled) {
                                    dr["Message"] = "Account was found in Active Directory but is Disabled";
                                    if (CheckDisabled) {
                                        AddErrorDataRow("/_layouts/spem/assets/images/addisabled.png", strUserLogin,
                                            strUserTitle, strUserEmail, bUserIsDomainGroup,
                                            "Error Account Disabled", 2, "Account was found in Active Directory but is Disabled");
                                    }
                                } else {
                                    dr["Message"] = string.Empty;
                                }
                            }
                        } catch (Exception ex) {
                            // The exception text goes into the row and processing moves on to the
                            // next row. No error row is added here, whatever CheckDeleted or
                            // CheckDisabled say.
                            dr["Status"] = "Error";
                            dr["Message"] = ex.Message;
                        }
                    } else {
                        // Inactive rows are still counted toward CurrentProcessCount and the batch
                        // limit.
                        dr["Status"] = "Skipped";
                        dr["Message"] = string.Empty;
                    }
                    CurrentProcessCount++;
                    intChunkLoop++;
                    // The row just handled counts first, so a ThresholdProcessCount of zero or
                    // less still handles exactly one row per call.
                    if (intChunkLoop >= ThresholdProcessCount) {
                        break;
                    }
                } // while
                // This test runs after the loop, so completion is only reported once the last row
                // has been handled; a call that stops at the batch limit leaves the flags
                // unchanged.
                if (CurrentProcessCount >= TotalProcessCount) {
                    WizardStep = 4;
                    Completed = true;
                    Running = false;
                }
            } catch {
                throw;
            }
        }
        /// <summary>
        /// Appends one error row that is always active. ErrorDataTable must already have the
        /// columns from CreateErrorDataTable.
        /// </summary>
        public void AddErrorDataRow(string userImageUrl, string userLogin, string userTitle, string userEmail, bool userIsDomainGroup,
                string status, int code, string message) {
            DataRow drNew = ErrorDataTable.NewRow();
            drNew["Active"] = true;
            drNew["UserImageUrl"] = userImageUrl;
            drNew["UserLogin"] = userLogin;
            drNew["UserTitle"] = userTitle;
            drNew["UserEmail"] = userEmail;
            drNew["UserIsDomainGroup"] = userIsDomainGroup;
            drNew["Status"] = status;
            drNew["Code"] = code;
            drNew["Message"] = message;
            ErrorDataTable.Rows.Add(drNew);
        }
        /// <summary>
        /// Fills every column created by CreateResultsDataTable except Active and UserImageUrl,
        /// which stay DBNull on the new row.
        /// </summary>
        public void AddResultsDataRow(Guid siteGuid, Guid webGuid, string webTitle, string webUrl, string webImageUrl,
                string login, string displayName, string email, bool isDomainGroup, string status, string message) {
            DataRow drNew = ResultsDataTable.NewRow();
            drNew["SiteGuid"] = siteGuid;
            drNew["WebGuid"] = webGuid;
            drNew["WebTitle"] = webTitle;
            drNew["WebUrl"] = webUrl;
            drNew["WebImageUrl"] = webImageUrl;
            drNew["UserLogin"] = login;
            drNew["UserTitle"] = displayName;
            drNew["UserEmail"] = email;
            drNew["UserIsDomainGroup"] = isDomainGroup;
            drNew["Status"] = status;
            drNew["Message"] = message;
            ResultsDataTable.Rows.Add(drNew);
        }
        #endregion
    }
}
