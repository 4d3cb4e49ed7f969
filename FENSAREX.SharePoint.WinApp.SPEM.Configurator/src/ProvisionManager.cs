/*
 * Holds the configurator's installation settings in one lazily created shared instance and carries
 * out provisioning of the enterprise manager database, IIS application, farm properties, user
 * rights, license data and shortcuts. On construction it reads two farm properties. When both are
 * present and non-empty, it treats the run as an upgrade, parses the stored connection string and
 * resolves the web application from the stored URL; otherwise it collects the farm's web
 * applications for selection. Callers fill the properties, run VerifyWebAppProps and
 * VerifyDatabaseProps, then call Provision. Provision runs its steps in a fixed order and skips
 * every later step once one has reported an error through ErrorManager; steps that swallow
 * failures or only show a message box do not stop the chain.
 */
#region Using Directives
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Principal;
using System.DirectoryServices;
using System.EnterpriseServices.Internal;
using System.Net;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Threading;
#endregion

namespace FENSAREX.SharePoint.WinApp.SPEM.Configurator
{
    /// <summary>
    /// Settings are plain read/write properties whose setters do no checks. The verify methods and
    /// Provision read them at the moment they run, so values set after verification are the ones
    /// provisioning uses.
    /// </summary>
    public class ProvisionManager
    {
        #region Enums
        #endregion

        #region Properties
        private int propCurrentStep = 1;
        public int CurrentStep
        {
            get { return propCurrentStep; }
            set { propCurrentStep = value; }
        }

        /// <summary>
        /// Starts true and is recomputed by the constructor. Provision branches on it: true runs
        /// the full install path, false runs the upgrade path, which skips database creation, user
        /// insertion, the trial license and the farm property writes.
        /// </summary>
        private bool propIsNew = true;
        public bool IsNew
        {
            get { return propIsNew; }
            set { propIsNew = value; }
        }

        private string propSPDatabaseConnectionString = "";
        public string SPDatabaseConnectionString
        {
            get { return this.propSPDatabaseConnectionString; }
            set { this.propSPDatabaseConnectionString = value; }
        }

        /// <summary>
        /// Loaded from the farm property for existing installs. It is rebuilt from server, name and
        /// credential fields by VerifyDatabaseProps, CreateOrUpdateDatabase, CreateDatabase and
        /// UpdateDatabase. Every SQL helper below opens its connection with this value, so those
        /// helpers give wrong results or errors until it has been built for the current database.
        /// </summary>
        private string propSPEMDatabaseConnectionString = "";
        public string SPEMDatabaseConnectionString
        {
            get { return this.propSPEMDatabaseConnectionString; }
            set { this.propSPEMDatabaseConnectionString = value; }
        }

        /// <summary>
        /// For existing installs this comes from the farm property. Otherwise SetSPEMApplicationUrl
        /// derives it from the selected web application. AddFarmProperties stores it, and both
        /// shortcut writers use it as the link target.
        /// </summary>
        private string propSPEMApplicationUrl = "";
        public string SPEMApplicationUrl
        {
            get { return this.propSPEMApplicationUrl; }
            set { this.propSPEMApplicationUrl = value; }
        }

        /// <summary>
        /// On a fresh database Provision inserts this login as an admin user. At the end of
        /// Provision it receives Read rights on the root site whenever it is not an empty string.
        /// </summary>
        private string propSPEMAdminUser = "";
        public string SPEMAdminUser
        {
            get { return this.propSPEMAdminUser; }
            set { this.propSPEMAdminUser = value; }
        }

        /// <summary>
        /// For existing installs this is parsed from the DataSource of the stored connection
        /// string. SetSQLAuthProps compares it, ignoring case, with the server of the central
        /// administration content database.
        /// </summary>
        private string propSPEMDatabaseServer = "";
        public string SPEMDatabaseServer
        {
            get { return this.propSPEMDatabaseServer; }
            set { this.propSPEMDatabaseServer = value; }
        }

        /// <summary>
        /// Serves as the database name until the user or the stored connection string's Initial
        /// Catalog replaces it. VerifyDatabaseProps rejects names that contain characters invalid
        /// in file names.
        /// </summary>
        private string propSPEMDatabaseName = "Melretro_SPEM";
        public string SPEMDatabaseName
        {
            get { return this.propSPEMDatabaseName; }
            set { this.propSPEMDatabaseName = value; }
        }

        /// <summary>
        /// True means SQL Server authentication with the user name and password below; false means
        /// integrated security. SetSQLAuthProps resets this to false and only turns it on when the
        /// central administration content database has SQL credentials on the same server. Any
        /// value set before VerifyDatabaseProps or a new-install Provision is therefore replaced.
        /// </summary>
        private bool propSPEMDatabaseSqlAuth = false;
        public bool SPEMDatabaseSqlAuth
        {
            get { return this.propSPEMDatabaseSqlAuth; }
            set { this.propSPEMDatabaseSqlAuth = value; }
        }

        private string propSPEMDatabaseSqlUserName = "";
        public string SPEMDatabaseSqlUserName
        {
            get { return this.propSPEMDatabaseSqlUserName; }
            set { this.propSPEMDatabaseSqlUserName = value; }
        }

        private string propSPEMDatabaseSqlPassword = "";
        public string SPEMDatabaseSqlPassword
        {
            get { return this.propSPEMDatabaseSqlPassword; }
            set { this.propSPEMDatabaseSqlPassword = value; }
        }

        /// <summary>
        /// Target web application. GetAppPoolLoginName, CreateIisApplicationDirectory,
        /// SetSPEMApplicationUrl, ValidateWebApplications and GiveSPEMAdminReadPermissions all
        /// dereference it, so it must be set before Provision runs. VerifyWebAppProps rejects a
        /// null value.
        /// </summary>
        private SPWebApplication propSelectedWebApplication;

        public SPWebApplication SelectedWebApplication
        {
            get { return this.propSelectedWebApplication; }
            set { this.propSelectedWebApplication = value; }
        }

        // Sets the expected scheduler job action
        public TimerJobActionType TimerJobAction { get; set; }

        public string InstalledOnServerName { get; set; }

        /// <summary>
        /// Set only by the constructor's web application scan on new installs. When it stays null,
        /// SetSQLAuthProps throws internally, catches it, and leaves integrated security selected.
        /// </summary>
        private SPWebApplication propCentralAdminWebApplication;

        public SPWebApplication CentralAdminWebApplication
        {
            get { return this.propCentralAdminWebApplication; }
            set { this.propCentralAdminWebApplication = value; }
        }

        /// <summary>
        /// Non-administration web applications found by the constructor on new installs. The list
        /// stays empty on existing installs, because the scan is skipped there.
        /// </summary>
        private List<SPWebApplication> propWebApplications = new List<SPWebApplication>(0);

        public List<SPWebApplication> WebApplications
        {
            get { return this.propWebApplications; }
            set { this.propWebApplications = value; }
        }

        /// <summary>
        /// Filled by ValidateWebApplications with the selected web application's pool account name.
        /// </summary>
        private string propApplicationPoolUsername = "";
        public string SelectedApplicationPoolUsername
        {
            get { return this.propApplicationPoolUsername; }
            set { this.propApplicationPoolUsername = value; }
        }

        /// <summary>
        /// Web applications where adding the Full Control policy for the selected pool account
        /// threw. These failures are collected here instead of going to ErrorManager, so they never
        /// stop Provision.
        /// </summary>
        private List<SPWebApplication> propErrorWebApplications = new List<SPWebApplication>(0);

        public List<SPWebApplication> ErrorValidateWebApplications
        {
            get { return this.propErrorWebApplications; }
            set { this.propErrorWebApplications = value; }
        }

        /// <summary>
        /// Captured once as SPFarm.Local at construction. AddFarmProperties writes through this
        /// object, while the license helpers fetch SPFarm.Local again.
        /// </summary>
        private SPFarm propLocalFarm;
        public SPFarm LocalFarm
        {
            get { return this.propLocalFarm; }
            set { this.propLocalFarm = value; }
        }
        #endregion

        #region Singleton
        /// <summary>
        /// Keys of the two farm properties. Both must hold non-empty values for the constructor to
        /// treat the installation as existing.
        /// </summary>
        private readonly string KEY_SPEM_DB_CONNECION_STRING = FENSAREX.SharePoint.Core.SPEM.StaticStrings.SPEMDBConnectionString;
        private readonly string KEY_SPEM_APPLICATION_URL = FENSAREX.SharePoint.Core.SPEM.StaticStrings.SPEMApplicationUrl;

        /// <summary>
        /// Decides between new and existing install and preloads matching state. A missing farm
        /// property comes back null from the property table, so calling ToString on it throws and
        /// the catch marks the install as new.
        /// </summary>
        private ProvisionManager()
        {
            propLocalFarm = SPFarm.Local;
            try
            {
                SPEMDatabaseConnectionString = propLocalFarm.Properties[KEY_SPEM_DB_CONNECION_STRING].ToString();
                SPEMApplicationUrl = propLocalFarm.Properties[KEY_SPEM_APPLICATION_URL].ToString();

                // Example: a stored connection string with an empty URL gives lengths of, say, 60
                // and 0, so the install is still treated as new.
                if (SPEMDatabaseConnectionString.Length > 0 && SPEMApplicationUrl.Length > 0)
                {
                    IsNew = false;
                }
                else
                {
                    IsNew = true;
                }
            }
            catch
            {
                IsNew = true;
            }

            if (IsNew)
            {
                try
                {
                    // Any exception during the scan ends it silently, which can leave
                    // WebApplications partly filled and CentralAdminWebApplication unset.
                    foreach (SPService oService in propLocalFarm.Services)
                    {
                        if (oService is SPWebService)
                        {
                            SPWebService oWebService = (SPWebService)oService;
                            foreach (SPWebApplication oWebApp in oWebService.WebApplications)
                            {
                                if (oWebApp.IsAdministrationWebApplication == false)
                                {
                                    WebApplications.Add(oWebApp);
                                }
                                else
                                {
                                    CentralAdminWebApplication = oWebApp;
                                    // SPEMDatabaseServer is still empty here, so SetSQLAuthProps
                                    // only matches a content database whose server name is also
                                    // empty. Provision and VerifyDatabaseProps call it again once
                                    // a server is known.
                                    SetSQLAuthProps();
                                }

                            }
                        }
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // The connection is constructed but never opened; it only parses Database and
                    // DataSource out of the stored string.
                    SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString);
                    SPEMDatabaseName = conn.Database;
                    SPEMDatabaseServer = conn.DataSource;
                    SqlConnectionStringBuilder oBuilder = new SqlConnectionStringBuilder(SPEMDatabaseConnectionString);
                    // Example: a stored string containing "Integrated Security=True" yields SQL
                    // auth false, with empty user and password. A string with User Id and Password
                    // yields SQL auth true with those values. Parse failures leave the field
                    // defaults.
                    SPEMDatabaseSqlAuth = !oBuilder.IntegratedSecurity;
                    SPEMDatabaseSqlUserName = oBuilder.UserID;
                    SPEMDatabaseSqlPassword = oBuilder.Password;
                }
                catch
                {
                }

                try
                {
                    // Opening a site at the stored URL is how the owning web application is found.
                    // If it fails, SelectedWebApplication stays null and the steps that need it
                    // report errors later.
                    SPSite site = new SPSite(SPEMApplicationUrl);
                    SelectedWebApplication = site.WebApplication;
                }
                catch
                {
                }
            }
        }

        private static ProvisionManager propInstance = null;
        /// <summary>
        /// Created on the first access and shared after that, so every wizard page reads and writes
        /// the same settings. The first access performs the farm reads in the constructor.
        /// </summary>
        public static ProvisionManager Instance
        {
            get
            {
                if (propInstance == null)
                {
                    propInstance = new ProvisionManager();
                }
                return propInstance;
            }
        }
        #endregion
        #region Methods
        #region Private Methods
        /// <summary>
        /// Opens the given connection, runs the command and closes the connection in finally,
        /// whether or not the command threw. Exceptions are rethrown to the caller. The connection
        /// must be closed on entry, or Open throws.
        /// </summary>
        private void ExecuteCommand(SqlCommand oCommand, SqlConnection oDataConnection)
        {
            try
            {
                oDataConnection.Open();
                oCommand.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                oDataConnection.Close();
            }
        }

        /// <summary>
        /// Counts online web service instances across all farm servers, excluding the
        /// administration instance. The runtime type name must equal the string exactly, so
        /// subclasses with other names are not counted. Example: two servers that each run one
        /// online content web service, plus the administration instance on one of them, give 2. The
        /// result goes into the trial license as the server count.
        /// </summary>
        private int GetServerCount(SPFarm oFarm)
        {
            int x = 0;
            SPServerCollection oServerCollection = oFarm.Servers;
            foreach (SPServer oServer in oServerCollection)
            {
                SPServiceInstanceCollection oServiceInstanceCollection = oServer.ServiceInstances;
                foreach (SPServiceInstance oServiceInstance in oServiceInstanceCollection)
                {
                    String strInstanceType = oServiceInstance.GetType().Name;
                    if (strInstanceType.Equals("SPWebServiceInstance") && !oServiceInstance.DisplayName.Equals("WSS_Administration") && oServiceInstance.Status == SPObjectStatus.Online)
                    {
                        x++;
                    }
                }
            }
            return x;
        }

        /// <summary>
        /// Points the script executor at the configured server and database, with creation enabled
        /// and the matching credentials. The connection string is rebuilt before Execute so later
        /// steps target the new database. Failures are reported through ErrorManager, which stops
        /// the remaining Provision steps.
        /// </summary>
        private void CreateDatabase()
        {
            try
            {
                using (ScriptExecutor oScriptExecutor = new ScriptExecutor())
                {
                    oScriptExecutor.ServerName = SPEMDatabaseServer;
                    oScriptExecutor.DatabaseName = SPEMDatabaseName;
                    oScriptExecutor.CreateDatabase = true;
                    if (SPEMDatabaseSqlAuth)
                    {
                        oScriptExecutor.IntegratedSecurity = false;
                        oScriptExecutor.UserName = SPEMDatabaseSqlUserName;
                        oScriptExecutor.Password = SPEMDatabaseSqlPassword;
                    }
                    else
                    {
                        oScriptExecutor.IntegratedSecurity = true;
                    }
                    SPEMDatabaseConnectionString = BuildDatabaseConnectionString(SPEMDatabaseServer, SPEMDatabaseName, SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);
                    oScriptExecutor.Execute();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        private void AddStaticDataToDatabase()
        {
            try
            {
                using (ScriptExecutor oScriptExecutor = new ScriptExecutor())
                {
                    oScriptExecutor.ServerName = SPEMDatabaseServer;
                    oScriptExecutor.DatabaseName = SPEMDatabaseName;
                    oScriptExecutor.CreateDatabase = true;
                    if (SPEMDatabaseSqlAuth)
                    {
                        oScriptExecutor.IntegratedSecurity = false;
                        oScriptExecutor.UserName = SPEMDatabaseSqlUserName;
                        oScriptExecutor.Password = SPEMDatabaseSqlPassword;
                    }
                    else
                    {
                        oScriptExecutor.IntegratedSecurity = true;
                    }
                    SPEMDatabaseConnectionString = BuildDatabaseConnectionString(SPEMDatabaseServer, SPEMDatabaseName, SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);
                    oScriptExecutor.Execute();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        /// <summary>
        /// Counts FeatureSchedules rows for one fixed feature ID. Any failure, such as an
        /// unreachable server or a missing table, yields 0, which looks the same as having no rows.
        /// </summary>
        public int GetRemovedFeatureScheduledJobCount()
        {
            int jobCount = 0;
            using (SqlConnection conn = new SqlConnection(this.SPEMDatabaseConnectionString))
            {
                try
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand("SELECT COUNT(ScheduleID) FROM [FeatureSchedules] WHERE [FeatureId] = 33", conn))
                    {
                        jobCount = (int)cmd.ExecuteScalar();
                    }
                }
                catch
                {
                    jobCount = 0;
                }
                finally
                {
                    conn.Close();
                }
            }

            return jobCount;
        }

        /// <summary>
        /// Returns the schema version stored in the Properties table, or null. A null comes back
        /// with no error when no row exists or the value is empty. A null comes back with an error
        /// recorded through ErrorManager when the query fails, the value is a database null (the
        /// string cast throws), or the text is not a valid version. Callers check HasErrors to tell
        /// these cases apart and treat the first as a pre-4.0 database.
        /// </summary>
        private Version GetSchemaVersionFromDatabase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT [PropValue] FROM [Properties] WHERE [PropKey] = 'SchemaVersion'", conn))
                    {
                        string strValue = (string)cmd.ExecuteScalar();
                        if (!String.IsNullOrEmpty(strValue))
                        {
                            // Version needs at least major.minor: "5.3" parses, while "5" throws
                            // and lands in the catch.
                            return new Version(strValue);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }

            return null;
        }

        /// <summary>
        /// Triggers the license transfer only when the farm still holds the connection-string
        /// property of the older product. Every failure is swallowed, so this never affects
        /// HasErrors.
        /// </summary>
        private void CheckForSPSMInstance()
        {
            try
            {
                SPFarm oFarm = SPFarm.Local;
                if (oFarm.Properties.ContainsKey(Const.KEY_SPSMDBConnectionString))
                {
                    TransferSPSMLicense();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads every LicenseData row from the older database and returns the LicenseKey of the
        /// first row, or an empty string when the table is empty. The adapter opens and closes the
        /// connection itself. Exceptions propagate to TransferSPSMLicense.
        /// </summary>
        private string GetOldSPSMLicense(string strSPSMDatabaseConnectionString)
        {
            SqlConnection conn = new SqlConnection(strSPSMDatabaseConnectionString);
            string strSql = "SELECT * FROM LicenseData";
            DataTable dt = new DataTable("SPSMDataTable");
            SqlDataAdapter da = new SqlDataAdapter(strSql, conn);
            da.Fill(dt);

            if (dt.Rows.Count > 0)
            {
                DataRow oRow = dt.Rows[0];
                return (string)oRow["LicenseKey"];
            }
            return "";
        }

        /// <summary>
        /// Runs the license update procedure with the given key and the current time for both date
        /// parameters. ExecuteCommand opens and closes the passed connection, so the caller must
        /// pass it closed.
        /// </summary>
        internal protected void UpdateSPEMLicenseData(string strLicenseData, SqlConnection oDataConnection)
        {
            SqlCommand oCommand = new SqlCommand("spem_UpdateLicenseData", oDataConnection);
            oCommand.CommandType = CommandType.StoredProcedure;

            oCommand.Parameters.Add("@LicenseKey", SqlDbType.NVarChar);
            oCommand.Parameters.Add("@DateCreated", SqlDbType.DateTime);
            oCommand.Parameters.Add("@DateModified", SqlDbType.DateTime);

            oCommand.Parameters["@LicenseKey"].Value = strLicenseData;
            oCommand.Parameters["@DateCreated"].Value = DateTime.Now;
            oCommand.Parameters["@DateModified"].Value = DateTime.Now;

            ExecuteCommand(oCommand, oDataConnection);
        }

        /// <summary>
        /// Copies the older product's license key into the new database. The new connection string
        /// is read from the farm property rather than from this object. That is why Provision calls
        /// CheckForSPSMInstance only after AddFarmProperties has stored the property. Empty or null
        /// keys are skipped.
        /// </summary>
        private void TransferSPSMLicense()
        {
            try
            {
                SPFarm oFarm = SPFarm.Local;
                string strOldConnectionString = (string)oFarm.Properties[Const.KEY_SPSMDBConnectionString];
                string strNewConnectionString = (string)oFarm.Properties[FENSAREX.SharePoint.Core.SPEM.StaticStrings.SPEMDBConnectionString];

                SqlConnection conn = new SqlConnection(strNewConnectionString);
                string strLicenseData = GetOldSPSMLicense(strOldConnectionString);
                if (strLicenseData != null && strLicenseData.Length > 0)
                {
                    UpdateSPEMLicenseData(strLicenseData, conn);
                }
            }
            catch(Exception ex)
            {
                string strErrorMessage =
                    "Error transferring old security manager license. Please contact Melretro support to resolve this issue." +
                    "\n\n" + ex.Message;
                // Failures are shown only in a message box and never reach ErrorManager, so
                // Provision treats the transfer as successful either way.
                MessageBox.Show("Error transferring old security manager license. Please contact Melretro support to resolve this issue.", "***** Error *****", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Farm property key under which generated trial license data is kept between runs.
        /// </summary>
        private const string KEY_PROPS_TRIAL_LICENSE = "SharePointFarmSearchKey";
        /// <summary>
        /// Generates and stores trial license data the first time. On later runs it reinserts the
        /// stored data, so a repeat run uses the same data instead of creating a new 14-day period.
        /// Every failure is swallowed.
        /// </summary>
        private void CheckForTrialLicense()
        {
            try
            {
                SPFarm oFarm = SPFarm.Local;
                bool blCreateNew = !oFarm.Properties.ContainsKey(KEY_PROPS_TRIAL_LICENSE);
                if (blCreateNew)
                {
                    CreateTrialLicense(oFarm);
                }
                else
                {
                    String strLicenseData = (string)oFarm.Properties[KEY_PROPS_TRIAL_LICENSE];
                    InsertTrialLicense(strLicenseData);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Builds a farm identifier from the farm GUID in "B" format, upper-cased, with braces and
        /// hyphens removed. Example: {0f8fad5b-d9cb-469f-a165-70867728950e} becomes
        /// 0F8FAD5BD9CB469FA16570867728950E. Together with the online web server count and an
        /// expiry 14 days from now, this forms the license data.
        /// </summary>
        private void CreateTrialLicense(SPFarm oFarm)
        {
            try
            {
                String strID = oFarm.Id.ToString("B").ToUpper();
                strID = strID.Replace("{", "");
                strID = strID.Replace("}", "");
                strID = strID.Replace("-", "");
                int intServerCount = GetServerCount(oFarm);
                DateTime startDate = DateTime.Now;
                DateTime expireDate = startDate.AddDays(14);

                EnvFarmInfo envFarmInfo = new EnvFarmInfo(strID, intServerCount,
                                                                           "support@vendor.example", expireDate, System.DateTime.Now.AddDays(14));
                String strLicenseData = envFarmInfo.LicenseData;
                // The database insert runs before the farm property is written. InsertTrialLicense
                // swallows its own errors, so the property is still stored when the insert fails.
                // If the key already exists, Add throws and the catch below ends the method
                // silently.
                this.InsertTrialLicense(strLicenseData);
                oFarm.Properties.Add(KEY_PROPS_TRIAL_LICENSE, strLicenseData);
                oFarm.Update();
            }
            catch {
            }
        }

        /// <summary>
        /// Inserts the license only when the LicenseData table has no rows, so an existing license
        /// is never replaced. Every failure is swallowed, including a failed Open, after which
        /// ExecuteNonQuery throws on the closed connection and that is swallowed too.
        /// </summary>
        private void InsertTrialLicense(String strLicenseData)
        {
            try
            {
                SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString);
                string strSql = "SELECT * FROM LicenseData";
                SqlDataAdapter da = new SqlDataAdapter(strSql, conn);
                DataTable dt = new DataTable("DataTable");
                da.Fill(dt);
                if (dt.Rows.Count > 0)
                {
                    return;
                }

                String strInsert = "INSERT INTO LicenseData (LicenseKey, DateCreated, DateModified) VALUES (@LicenseKey, @DateCreated, @DateModified)";
                SqlCommand cmd = new SqlCommand(strInsert, conn);
                cmd.Parameters.Add("@LicenseKey", SqlDbType.Text);
                cmd.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                cmd.Parameters.Add("@DateModified", SqlDbType.DateTime);

                cmd.Parameters["@LicenseKey"].Value = strLicenseData;
                cmd.Parameters["@DateCreated"].Value = DateTime.Now;
                cmd.Parameters["@DateModified"].Value = DateTime.Now;
                try
                {
                    try
                    {
                        conn.Open();
                    }
                    catch
                    { }

                    cmd.ExecuteNonQuery();
                }
                catch
                { }
                finally
                {
                    try
                    {
                        conn.Close();
                    }
                    catch
                    { }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Inserts one user through the insert procedure, using the login as the display name,
        /// marked active, with tree expand level 0 and 25 grid rows per page. It then reads the new
        /// ID from the output parameter and runs the unassign and assign feature procedures for
        /// that ID on the same open connection. Failures are reported through ErrorManager, and the
        /// connection is closed in finally.
        /// </summary>
        private void InsertSpemUser(string username, bool isAdmin)
        {
            SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand("spem_InsertUser", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add("@Login", SqlDbType.NVarChar);
                cmd.Parameters.Add("@DisplayName", SqlDbType.NVarChar);
                cmd.Parameters.Add("@Admin", SqlDbType.Bit);
                cmd.Parameters.Add("@Active", SqlDbType.Bit);
                cmd.Parameters.Add("@DefaultTreeExpandLevel", SqlDbType.Int);
                cmd.Parameters.Add("@DefaultGridRowsPerPage", SqlDbType.Int);
                cmd.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                cmd.Parameters.Add("@DateModified", SqlDbType.DateTime);

                cmd.Parameters["@Login"].Value = username;
                cmd.Parameters["@DisplayName"].Value = username;
                cmd.Parameters["@Admin"].Value = isAdmin;
                cmd.Parameters["@Active"].Value = true;
                cmd.Parameters["@DefaultTreeExpandLevel"].Value = 0;
                cmd.Parameters["@DefaultGridRowsPerPage"].Value = 25;
                cmd.Parameters["@DateCreated"].Value = DateTime.Now;
                cmd.Parameters["@DateModified"].Value = DateTime.Now;

                SqlParameter outputIdParam = new SqlParameter();
                outputIdParam.ParameterName = "@UserID";
                outputIdParam.SqlDbType = System.Data.SqlDbType.Int;
                outputIdParam.Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add(outputIdParam);

                conn.Open();
                cmd.ExecuteNonQuery();

                // The output value is read only after ExecuteNonQuery has returned. If the
                // procedure leaves it as a database null, this cast throws and the error is
                // reported.
                int intUserID = (int)cmd.Parameters["@UserID"].Value;

                // The same unassign-then-assign pair of procedures is used per user in
                // AssignAllFeaturesToAdminUsersAndAppPoolUser.
                SqlCommand cmdFeature1 = new SqlCommand("spem_UnassignAllFeatures", conn);
                cmdFeature1.CommandType = CommandType.StoredProcedure;

                cmdFeature1.Parameters.Add("@UserID", SqlDbType.Int);
                cmdFeature1.Parameters["@UserID"].Value = intUserID;

                cmdFeature1.ExecuteNonQuery();

                SqlCommand cmdFeature2 = new SqlCommand("spem_AssignAllFeatures", conn);
                cmdFeature2.CommandType = CommandType.StoredProcedure;

                cmdFeature2.Parameters.Add("@UserID", SqlDbType.Int);
                cmdFeature2.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                cmdFeature2.Parameters.Add("@DateModified", SqlDbType.DateTime);

                cmdFeature2.Parameters["@UserID"].Value = intUserID;
                cmdFeature2.Parameters["@DateCreated"].Value = DateTime.Now;
                cmdFeature2.Parameters["@DateModified"].Value = DateTime.Now;

                cmdFeature2.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Reapplies the full feature set to every admin user and to the application pool account,
        /// using the unassign and then assign procedures for each matching Users row. It runs when
        /// the database already existed, instead of inserting users.
        /// </summary>
        private void AssignAllFeaturesToAdminUsersAndAppPoolUser()
        {
            SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString);

            try
            {
                conn.Open();

                // The string 'True' is converted by SQL Server when compared with a bit column, so
                // this matches rows whose Admin flag is 1.
                String strSql = "SELECT * FROM Users WHERE Admin = 'True' OR Login = @Login";
                SqlDataAdapter da = new SqlDataAdapter(strSql, conn);
                // A null login is replaced by an empty string, because a parameter given a null
                // value is not sent and the query would fail. GetAppPoolLoginName throws when no
                // web application is selected; that lands in the outer catch and is reported.
                da.SelectCommand.Parameters.AddWithValue("@Login", this.GetAppPoolLoginName() ?? string.Empty);
                DataTable dt = new DataTable("AdminUsers");
                da.Fill(dt);

                foreach (DataRow oRow in dt.Rows)
                {
                    // Each user has its own try block, so a failure for one row is swallowed and
                    // the loop continues with the rest.
                    try
                    {
                        int intUserID = (int)oRow["UserID"];

                        SqlCommand oCommand1 = new SqlCommand("spem_UnassignAllFeatures", conn);
                        oCommand1.CommandType = CommandType.StoredProcedure;

                        oCommand1.Parameters.Add("@UserID", SqlDbType.Int);
                        oCommand1.Parameters["@UserID"].Value = intUserID;

                        oCommand1.ExecuteNonQuery();

                        SqlCommand oCommand = new SqlCommand("spem_AssignAllFeatures", conn);
                        oCommand.CommandType = CommandType.StoredProcedure;

                        oCommand.Parameters.Add("@UserID", SqlDbType.Int);
                        oCommand.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                        oCommand.Parameters.Add("@DateModified", SqlDbType.DateTime);

                        oCommand.Parameters["@UserID"].Value = intUserID;
                        oCommand.Parameters["@DateCreated"].Value = DateTime.Now;
                        oCommand.Parameters["@DateModified"].Value = DateTime.Now;

                        oCommand.ExecuteNonQuery();
                    }
                    catch
                    {
                    }
                }

                dt.Dispose();
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// For the built-in LocalService, LocalSystem and NetworkService identities it returns the
        /// machine account form, built from the domain of the account running this process and the
        /// machine name. Example: domain CONTOSO and machine WEB01 give CONTOSO\WEB01$. For any
        /// other identity type it returns the pool's configured user name.
        /// </summary>
        private string GetAppPoolLoginName()
        {
            String strAppPoolLoginName;
            if (SelectedWebApplication.ApplicationPool.CurrentIdentityType == IdentityType.LocalService ||
                SelectedWebApplication.ApplicationPool.CurrentIdentityType == IdentityType.LocalSystem ||
                SelectedWebApplication.ApplicationPool.CurrentIdentityType == IdentityType.NetworkService)
            {
                strAppPoolLoginName = System.Environment.UserDomainName + @"\" + System.Environment.MachineName + "$";
            }
            else
            {
                strAppPoolLoginName = SelectedWebApplication.ApplicationPool.Username;
            }

            return strAppPoolLoginName;
        }

        /// <summary>
        /// Gives the pool account a Windows login, a database user and db_owner membership in the
        /// enterprise manager database. Only failures in opening the connection or resolving the
        /// login name are reported.
        /// </summary>
        private void AssignAppPoolDatabaseRights()
        {
            SqlConnection conn = new SqlConnection(SPEMDatabaseConnectionString);

            try
            {
                conn.Open();

                string strAppPoolLoginName = this.GetAppPoolLoginName();
                // Closing brackets are doubled for bracketed identifiers and single quotes for the
                // string literal. Example: login DOM\svc]a becomes [DOM\svc]]a] in the first two
                // statements.
                string strQuotedLoginName = (strAppPoolLoginName ?? "").Replace("]", "]]");
                string strQuotedDatabaseName = (SPEMDatabaseName ?? "").Replace("]", "]]");
                string strLiteralLoginName = (strAppPoolLoginName ?? "").Replace("'", "''");

                try
                {
                    // Each statement has its own try, so a login or user that already exists does
                    // not block the following statements. Failures of each one are swallowed.
                    SqlCommand cmd = new SqlCommand("CREATE LOGIN [" + strQuotedLoginName + "] FROM WINDOWS WITH DEFAULT_DATABASE=[" + strQuotedDatabaseName + "]", conn);                    
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }

                try
                {
                    SqlCommand cmd = new SqlCommand("CREATE USER [" + strQuotedLoginName + "] FOR LOGIN [" + strQuotedLoginName + "]", conn);
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }

                try
                {
                    // Role membership is keyed by the database user name, which the previous
                    // statement created with the same text as the login.
                    SqlCommand cmd = new SqlCommand("EXEC sp_addrolemember N'db_owner', '" + strLiteralLoginName + "'", conn);
                    cmd.ExecuteNonQuery();
                }
                catch
                {
                }
          }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Runs the update script executor against the existing database with creation disabled.
        /// The connection string is rebuilt first, the same way as in CreateDatabase.
        /// </summary>
        private void UpdateDatabase()
        {
            try
            {
                using (ScriptExecutorUpdate oScriptExecutor = new ScriptExecutorUpdate())
                {
                    oScriptExecutor.ServerName = SPEMDatabaseServer;
                    oScriptExecutor.DatabaseName = SPEMDatabaseName;
                    oScriptExecutor.CreateDatabase = false;
                    if (SPEMDatabaseSqlAuth)
                    {
                        oScriptExecutor.IntegratedSecurity = false;
                        oScriptExecutor.UserName = SPEMDatabaseSqlUserName;
                        oScriptExecutor.Password = SPEMDatabaseSqlPassword;
                    }
                    else
                    {
                        oScriptExecutor.IntegratedSecurity = true;
                    }
                    SPEMDatabaseConnectionString = BuildDatabaseConnectionString(SPEMDatabaseServer, SPEMDatabaseName, SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);                    
                    oScriptExecutor.Execute();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        /// <summary>
        /// Brings a database up to SCHEMA_VERSION by running each step script whose target is above
        /// the current version, in ascending order. Example: a 5.0 database runs the 5.0→5.1,
        /// 5.1→5.2 and 5.2→5.3 scripts; a 5.3 or newer database runs none.
        /// </summary>
        private void UpdateDatabaseSchema(Version schemaVersion)
        {
            try
            {
                // Update database from 3.x to 4.0
                if (schemaVersion == null)
                {
                    // A null version means no version row, so the older full update runs first and
                    // the database is then treated as 4.0. HasErrors is not checked after
                    // UpdateDatabase, so the step scripts run even when that update reported an
                    // error.
                    UpdateDatabase();
                    schemaVersion = new Version(4, 0);
                }

                using (ScriptExecutorUpdateSchema oScriptExecutor = new ScriptExecutorUpdateSchema(
                    SPEMDatabaseServer, SPEMDatabaseName, !SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword))
                {
                    // The checks are separate ifs, not else-ifs, so the steps run cumulatively. A
                    // newly added step script needs its own check here and a matching
                    // SCHEMA_VERSION bump.
                    if (schemaVersion < new Version(5, 0))
                    {
                        oScriptExecutor.Execute("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update4.0to5.0.sql");
                    }
                    if (schemaVersion < new Version(5, 1))
                    {
                        oScriptExecutor.Execute("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update5.0to5.1.sql");
                    }
                    if (schemaVersion < new Version(5, 2))
                    {
                        oScriptExecutor.Execute("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update5.1to5.2.sql");
                    }
                    if (schemaVersion < new Version(5, 3))
                    {
                        oScriptExecutor.Execute("FENSAREX.SharePoint.WinApp.SPEM.Configurator.Update5.2to5.3.sql");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        /// <summary>
        /// Runs the static data script against the configured database. Provision calls this on
        /// both the new and the existing path, so it is applied again on every run.
        /// </summary>
        private void AddStaticData()
        {
            try
            {
                using (ScriptExecutorUpdateSchema oScriptExecutor = new ScriptExecutorUpdateSchema(
                    SPEMDatabaseServer, SPEMDatabaseName, !SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword))
                {
                    oScriptExecutor.Execute("FENSAREX.SharePoint.WinApp.SPEM.Configurator.StaticData.sql");
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        /// <summary>
        /// Creates the application virtual directory under _layouts of the IIS site behind the
        /// selected web application's Default zone, using the IIS metabase path of that site's
        /// instance ID. It then sets the application name, AuthFlags, default documents and
        /// physical path on the new entry. Exceptions are reported through ErrorManager.
        /// </summary>
        private void CreateIisApplicationDirectory()
        {
            try
            {
                SPIisSettings oSettings = SelectedWebApplication.GetIisSettingsWithFallback(SPUrlZone.Default);
                string strError = "";
                IISVirtualRoot oIisVirtualRoot = new IISVirtualRoot();
                oIisVirtualRoot.Create("IIS://localhost/W3SVC/" + oSettings.PreferredInstanceId + "/Root/_layouts"
                    , InstallationUtils.InstallDir, InstallationUtils.VirtualDirectoryName, out strError);

                // A creation error is reported but the method goes on and tries to configure the
                // directory anyway. Either way the reported error stops later Provision steps.
                if (strError.Length > 0)
                {
                    ErrorManager.GetInstance().ShowError(strError);
                }


                DirectoryEntry de = new DirectoryEntry("IIS://localhost/W3SVC/" + oSettings.PreferredInstanceId + "/Root/_layouts/" + InstallationUtils.VirtualDirectoryName);

                int intAuthNtml = 4;
                de.Properties["AppFriendlyName"][0] = InstallationUtils.VirtualDirectoryName;
                de.Properties["AuthFlags"][0] = intAuthNtml;
                de.Properties["DefaultDoc"][0] = "default.htm,default.aspx,default.asp";
                de.Properties["Path"][0] = InstallationUtils.InstallDir;
                // Nothing above takes effect in the metabase until CommitChanges runs.
                de.CommitChanges();
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        /// <summary>
        /// Stores the application URL and then the connection string as farm properties, committing
        /// after each one. Add throws when a key is already present. Because the first property is
        /// committed before the second Add, a failure there leaves the URL stored alone. The
        /// exception detail is dropped and only a fixed message is reported.
        /// </summary>
        private void AddFarmProperties()
        {
            try
            {
                this.LocalFarm.Properties.Add(KEY_SPEM_APPLICATION_URL, SPEMApplicationUrl);
                this.LocalFarm.Update();
                this.LocalFarm.Properties.Add(KEY_SPEM_DB_CONNECION_STRING, SPEMDatabaseConnectionString);
                this.LocalFarm.Update();
            }
            catch
            {
                ErrorManager.GetInstance().ShowError("Error Updating Farm Properties");
            }
        }

        /// <summary>
        /// Deletes the first file on the current user's desktop named after the product with a .url
        /// extension. Nothing here catches exceptions, so an I/O failure propagates out of
        /// Provision.
        /// </summary>
        private void DeleteDesktopShortcut()
        {
            DirectoryInfo di = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            foreach (FileInfo fi in di.GetFiles())
            {
                if (fi.Name.Equals(String.Format("{0}.url", FENSAREX.SharePoint.Core.SPEM.StaticStrings.ProductName)))
                {
                    fi.Delete();
                    break;
                }
            }
        }

        /// <summary>
        /// Looks in the current user's Programs folder under company and application subfolders and
        /// deletes the first matching .url file. A missing folder or any other failure is
        /// swallowed.
        /// </summary>
        private void DeleteStartMenuShortcut()
        {
            try
            {
                string strDir = Environment.GetFolderPath(Environment.SpecialFolder.Programs);
                strDir = String.Format("{0}\\{1}\\{2}", strDir, FENSAREX.SharePoint.Core.SPEM.StaticStrings.CompanyName, FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName);
                DirectoryInfo di = new DirectoryInfo(strDir);
                foreach (FileInfo fi in di.GetFiles())
                {
                    if (fi.Name.Equals(String.Format("{0}.url", FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName)))
                    {
                        fi.Delete();
                        break;
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Writes an Internet shortcut in INI form, with the URL, an icon file named SPEM32.ICO
        /// next to the executable, and icon index 0. StreamWriter overwrites a file of the same
        /// name. Write failures are not caught here and escape Provision.
        /// </summary>
        private void CreateDesktopShortcut(string linkName, string linkUrl)
        {
            String strDesktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            String strApplicationIcon = Path.GetDirectoryName(Application.ExecutablePath) + "\\SPEM32.ICO";

            using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}.url", strDesktopPath, linkName)))
            {
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=" + linkUrl);
                writer.WriteLine("IconFile=" + strApplicationIcon);
                writer.WriteLine("IconIndex=0");
                writer.Flush();
            }
        }

        private void CreateStartMenuShortcut(string linkName, string linkUrl)
        {
            const int CSIDL_COMMON_PROGRAMS = 0X17;
            StringBuilder strb = new StringBuilder(260);
            // The returned success flag is ignored, and false for fCreate means the shell does not
            // create the folder itself. The buffer is given 260 characters of capacity for the
            // path.
            SHGetSpecialFolderPath(IntPtr.Zero, strb, CSIDL_COMMON_PROGRAMS, false);
            string strPath = strb.ToString();

            strPath = String.Format("{0}\\{1}\\{2}", strPath, FENSAREX.SharePoint.Core.SPEM.StaticStrings.CompanyName, FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName);

            String strApplicationIcon = Path.GetDirectoryName(Application.ExecutablePath) + "\\SPEM32.ICO";
            try
            {
                DirectoryInfo di = new DirectoryInfo(strPath);
                // The company and application subfolders are created when missing, and failures
                // are swallowed. If the folder is still missing, the write below throws out of
                // Provision.
                if (di.Exists == false)
                    di.Create();
            }
            catch
            { }

            using (StreamWriter writer = new StreamWriter(String.Format("{0}\\{1}.url", strPath, linkName)))
            {
                writer.WriteLine("[InternetShortcut]");
                writer.WriteLine("URL=" + linkUrl);
                writer.WriteLine("IconFile=" + strApplicationIcon);
                writer.WriteLine("IconIndex=0");
                writer.Flush();
            }
        }

        /// <summary>
        /// Fills lpszPath with the path of the special folder identified by nFolder. The final
        /// argument asks the shell to create the folder.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);

        /// <summary>
        /// Grants the selected pool account a Full Control policy on every other non-administration
        /// web application that runs under a different pool account. Applications sharing the same
        /// account are skipped. The account comparison is case-sensitive, so DOM\svc and dom\svc
        /// count as different.
        /// </summary>
        private void ValidateWebApplications()
        {
            try
            {
                string strIdentity = propSelectedWebApplication.ApplicationPool.Username;
                propApplicationPoolUsername = propSelectedWebApplication.ApplicationPool.Username;

                foreach (SPService oService in propLocalFarm.Services)
                {
                    if (oService is SPWebService)
                    {
                        SPWebService oWebService = (SPWebService)oService;
                        foreach (SPWebApplication oWebApp in oWebService.WebApplications)
                        {
                            if (oWebApp.IsAdministrationWebApplication == false && oWebApp.ApplicationPool.Username.Equals(strIdentity) == false)
                            {
                                string strWebAppUrl = oWebApp.Name;

                                try
                                {
                                    //grant FC rights to specified user
                                    SPPolicyRole roleAdmin = oWebApp.PolicyRoles["Full Control"];

                                    // Adds a policy for the account, binds the Full Control role
                                    // to it, and saves the web application. When any of these
                                    // throws, the application is recorded in
                                    // ErrorValidateWebApplications and the loop continues.
                                    SPPolicy oPolicy = oWebApp.Policies.Add(strIdentity, strIdentity);
                                    oPolicy.PolicyRoleBindings.Add(roleAdmin);
                                    oWebApp.Update();


                                }
                                catch
                                {
                                    this.propErrorWebApplications.Add(oWebApp);
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        private void InstallTimerJob()
        {
            try
            {
                TimerJobActionType timerJobAction = this.TimerJobAction;
                // InstallNew and RemoveExistingAndInstall both add the scheduled reports monitor
                // job, KeepExisting calls Update, and any other value does nothing. Errors are
                // reported through ErrorManager.
                if (timerJobAction == TimerJobActionType.InstallNew ||
                    timerJobAction == TimerJobActionType.RemoveExistingAndInstall)
                {
                    TimerJobHelper.AddScheduledReportsMonitorTimerJob();
                }
                else if (timerJobAction == TimerJobActionType.KeepExisting)
                {
                    TimerJobHelper.Update();
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }
        }

        #endregion
        #region Public Methods

        
        /// <summary>
        /// Runs the provisioning steps for the current mode, checking HasErrors before each one.
        /// Steps that swallow errors or use message boxes do not stop the chain. Exceptions from
        /// the unguarded shortcut methods leave Provision entirely.
        /// </summary>
        public void Provision()
        {
            // Clearing first keeps errors left over from the verify methods from blocking every
            // step.
            ErrorManager.GetInstance().ClearErrors();

            if (IsNew)
            {           
                // Repeated here because SPEMDatabaseServer is set by now, so the central
                // administration credential match can succeed.
                SetSQLAuthProps();

                // Issue a webrequest to the selected application pool for SSL validation
                this.OpenWebRequestToWebApplication(this.SelectedWebApplication);

                // Returns whether the database existed before this run, even when its upgrade or
                // validation then reported an error. That value chooses between reassigning
                // features to existing users and inserting new ones.
                var recordExisted = CreateOrUpdateDatabase();               

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    AddStaticData();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    // Runs after the static data step, so the LicenseData table it checks and
                    // fills is in place.
                    CheckForTrialLicense();
                }

                if (recordExisted)
                {
                    if (!ErrorManager.GetInstance().HasErrors)
                    {
                        AssignAllFeaturesToAdminUsersAndAppPoolUser();
                    }
                   
                }
                else
                {
                    if (!ErrorManager.GetInstance().HasErrors)
                    {
                        // The pool account is inserted without admin rights first, then
                        // SPEMAdminUser with admin rights. Both get the full feature set inside
                        // InsertSpemUser.
                        InsertSpemUser(GetAppPoolLoginName(), false);
                    }
                    if (!ErrorManager.GetInstance().HasErrors)
                    {
                        InsertSpemUser(SPEMAdminUser, true);
                    }
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    AssignAppPoolDatabaseRights();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    CreateIisApplicationDirectory();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    // The URL must be derived before AddFarmProperties stores it and before the
                    // shortcuts point at it.
                    SetSPEMApplicationUrl();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    ValidateWebApplications();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    InstallTimerJob();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    // Stores the connection string in the farm properties, which
                    // CheckForSPSMInstance reads further down.
                    AddFarmProperties();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    DeleteDesktopShortcut();
                    CreateDesktopShortcut(FENSAREX.SharePoint.Core.SPEM.StaticStrings.ProductName, SPEMApplicationUrl);
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    DeleteStartMenuShortcut();
                    CreateStartMenuShortcut(FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName, SPEMApplicationUrl);
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    CheckForSPSMInstance();
                }
            }
            else
            {
                // The upgrade path reads the version through the connection string loaded from the
                // farm property, unless VerifyDatabaseProps rebuilt it since.
                var prevVersion = this.GetSchemaVersionFromDatabase();

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    // Called even when the version is already current, in which case no step
                    // script runs. Unlike CreateOrUpdateDatabase, a newer version raises no error
                    // here.
                    UpdateDatabaseSchema(prevVersion);
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    AddStaticData();                    
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    AssignAllFeaturesToAdminUsersAndAppPoolUser();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    AssignAppPoolDatabaseRights();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    CreateIisApplicationDirectory();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    ValidateWebApplications();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {
                    InstallTimerJob();
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {                  
                    DeleteDesktopShortcut();
                    CreateDesktopShortcut(FENSAREX.SharePoint.Core.SPEM.StaticStrings.ProductName, SPEMApplicationUrl);
                }

                if (!ErrorManager.GetInstance().HasErrors)
                {                  
                    DeleteStartMenuShortcut();
                    CreateStartMenuShortcut(FENSAREX.SharePoint.Core.SPEM.StaticStrings.ApplicationName, SPEMApplicationUrl);
                }
            }

            // A null admin user also passes this check; in that case EnsureUser fails inside the
            // method and a warning box is shown.
            if (!ErrorManager.GetInstance().HasErrors
                && SPEMAdminUser != "")
            {
                GiveSPEMAdminReadPermissions();
            }
        }

        /// <summary>
        /// Issue a webrequest to the selected application pool for SSL validation
        /// </summary>
        private void OpenWebRequestToWebApplication(SPWebApplication SelectedWebApplication)
        {
            // Queues one thread-pool request per site collection, passing the root web as state,
            // and requests its URL with the current Windows credentials. Provision does not wait
            // for these requests, their responses are discarded, and every failure is swallowed.
            try
            {
                foreach (SPSite oSite in SelectedWebApplication.Sites)
                {

                    ThreadPool.QueueUserWorkItem((state) =>
                    {
                        try
                        {
                            SPWeb siteUrl = (SPWeb)state;
                            WebRequest wRequest = WebRequest.Create(siteUrl.Url);
                            wRequest.UseDefaultCredentials = true;

                            wRequest.GetResponse();
                        }
                        catch
                        {
                        }
                    }, oSite.RootWeb);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns true when the database does not exist yet, or when it exists and the user
        /// answers Yes to the upgrade or reuse prompt. Empty fields, invalid names, a newer or
        /// invalid database and any exception return false with an error reported through
        /// ErrorManager.
        /// </summary>
        public bool VerifyDatabaseProps()
        {
            bool blReturnValue = false;
            try
            {
                ErrorManager.GetInstance().ClearErrors();

                if (string.IsNullOrEmpty(SPEMDatabaseServer))
                {
                    ErrorManager.GetInstance().ShowError("Please provide a database server.");
                }
                else if (string.IsNullOrEmpty(SPEMDatabaseName))
                {
                    ErrorManager.GetInstance().ShowError("Please provide a database name.");
                }
                else
                {
                    // security - [CWE-73] External Control of File Name or Path
                    bool hasInvalidFileNameChars = false;
                    // Example: a name such as "a:b" or "x/y" contains characters from the
                    // platform's invalid file name list and is rejected. The loop checks every
                    // character even after a match.
                    char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
                    foreach (char character in invalidFileNameChars)
                    {
                        if (SPEMDatabaseName.Contains(character.ToString()))
                        {
                            hasInvalidFileNameChars = true;
                        }
                    }

                    if (hasInvalidFileNameChars)
                    {
                        ErrorManager.GetInstance().ShowError("Database name contains invalid filename character(s)");
                    }
                    else
                    {
                        // Credentials are refreshed before the existence check, so master is
                        // queried with the same authentication the database will use.
                        SetSQLAuthProps();

                        bool dbExists = DoesDatabaseExist();

                        if (!ErrorManager.GetInstance().HasErrors)
                        {
                            // The connection string has to point at the chosen database before
                            // IsValidSPEMDatabase and GetSchemaVersionFromDatabase run, because
                            // both read it.
                            SPEMDatabaseConnectionString = BuildDatabaseConnectionString(SPEMDatabaseServer, SPEMDatabaseName, SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);
                            if (dbExists)
                            {
                                if (IsValidSPEMDatabase())
                                {
                                    var version = GetSchemaVersionFromDatabase();
                                    if(!ErrorManager.GetInstance().HasErrors)
                                    {
                                        string strMessage = null;
                                        // No version row counts as older, so the user is offered
                                        // an upgrade. Example: a stored version of 5.1 is below
                                        // 5.3 and gets the upgrade prompt; exactly 5.3 gets the
                                        // reuse prompt.
                                        if (version == null || version < SCHEMA_VERSION)
                                        {
                                            strMessage = string.Format("The '{0}' database already exists. Would you like to upgrade the database to the current version?", SPEMDatabaseName);
                                        }
                                        else if(version == SCHEMA_VERSION)
                                        {
                                            strMessage = string.Format(TEXT_EXISTING_DATABASE, SPEMDatabaseName, "a valid", "Would you like to use the existing database?");
                                        }
                                        else if (version > SCHEMA_VERSION)
                                        {
                                            // A newer schema reports an error and leaves the
                                            // return value false, and no prompt is shown.
                                            ErrorManager.GetInstance().ShowError(string.Format(TEXT_EXISTING_DATABASE, SPEMDatabaseName, "a newer", "Please specify a different database."));
                                        }

                                        if (!string.IsNullOrEmpty(strMessage))
                                        {
                                            DialogResult result = MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (result == DialogResult.Yes)
                                            {
                                                blReturnValue = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ErrorManager.GetInstance().ShowError(string.Format(TEXT_EXISTING_DATABASE, SPEMDatabaseName, "not a valid", "Please specify a different database."));
                                }
                            }
                            else
                            {
                                // A database that does not exist yet passes;
                                // CreateOrUpdateDatabase creates it during Provision.
                                blReturnValue = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorManager.GetInstance().ShowError("Error verifying database properties. " + ex.Message);
            }

            return blReturnValue;
        }

        /// <summary>
        /// Concatenates a connection string, or returns an empty string when the server or database
        /// is missing. Example: ("SQL01", "SPEM", false, …) gives "Data Source=SQL01;Initial
        /// Catalog=SPEM;Integrated Security=True". With SQL auth it ends with ";User
        /// Id=u;Password=p;".
        /// </summary>
        private string BuildDatabaseConnectionString(string serverName, string databaseName, bool useSQLAuth, string userName, string password)
        {
            if( !string.IsNullOrEmpty(serverName) && !string.IsNullOrEmpty(databaseName) )
            {
                if(useSQLAuth)
                {
                    return "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";User Id=" + userName + ";Password=" + password + ";";
                }
                else
                {
                    return "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=True";
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Selects SQL authentication only when the central administration web application's first
        /// content database is on the configured server and has both a user name and a password;
        /// its credentials are then copied. Otherwise, or on any exception such as a null central
        /// administration application or no content databases, it leaves integrated security with
        /// null credentials. Example: server "sql01" matches a content database on "SQL01", because
        /// the comparison ignores case.
        /// </summary>
        private void SetSQLAuthProps()
        {
            try
            {
                this.SPEMDatabaseSqlAuth = false;
                this.SPEMDatabaseSqlUserName = null;
                this.SPEMDatabaseSqlPassword = null;

                SPContentDatabase oDatabase = this.CentralAdminWebApplication.ContentDatabases[0];
                if (oDatabase != null && string.Compare(oDatabase.Server, this.SPEMDatabaseServer, true) == 0 &&
                    string.IsNullOrEmpty(oDatabase.Username) == false && string.IsNullOrEmpty(oDatabase.Password) == false)
                {
                    this.SPEMDatabaseSqlAuth = true;
                    this.SPEMDatabaseSqlUserName = oDatabase.Username;
                    this.SPEMDatabaseSqlPassword = oDatabase.Password;
                }
            }
            catch { }
        }

        /// <summary>
        /// Treats the database as valid when a query on the Properties table succeeds; the returned
        /// value itself is ignored. Any failure, including a login failure, returns false and leads
        /// callers to report it as not a valid database.
        /// </summary>
        private bool IsValidSPEMDatabase()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(this.SPEMDatabaseConnectionString))
                {
                    conn.Open();
                    using (SqlCommand cmd = new SqlCommand("SELECT [PropValue] FROM [Properties]", conn))
                    {
                        cmd.ExecuteScalar();
                        return true; //no error so it's valid
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        private bool DoesDatabaseExist()
        {
            try
            {
                // Queries master on the same server with the same credentials, because the target
                // database may not exist yet.
                var connString = BuildDatabaseConnectionString(SPEMDatabaseServer, "master", SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);
                using (SqlConnection conn = new SqlConnection(connString))
                {
                    conn.Open();
                    using(SqlCommand cmd = new SqlCommand("SELECT name FROM sysdatabases WHERE name = @name", conn))
                    {
                        cmd.Parameters.AddWithValue("@name", SPEMDatabaseName ?? string.Empty);
                        // With no matching row ExecuteScalar returns null, which gives false. When
                        // an error occurs, it is reported and false is returned, so callers check
                        // HasErrors to tell that apart from "not found".
                        string strName = (string)cmd.ExecuteScalar();
                        return (!string.IsNullOrEmpty(strName));
                    }
                }

            }
            catch(Exception ex)
            {
                ErrorManager.GetInstance().ShowError(ex);
            }

            return false;
        }

        /// <summary>
        /// Checks the database and returns whether it existed. An existing valid database is
        /// upgraded when its version is missing or older, left unchanged when current, and reported
        /// as an error when newer. An invalid database is reported, and a missing one is created.
        /// If the existence check itself fails, nothing else runs and false is returned.
        /// </summary>
        private bool CreateOrUpdateDatabase()
        {
            bool dbExists = DoesDatabaseExist();
            if (!ErrorManager.GetInstance().HasErrors)
            {
                SPEMDatabaseConnectionString = BuildDatabaseConnectionString(SPEMDatabaseServer, SPEMDatabaseName, SPEMDatabaseSqlAuth, SPEMDatabaseSqlUserName, SPEMDatabaseSqlPassword);

                if (dbExists)
                {
                    if (IsValidSPEMDatabase())
                    {
                        var version = GetSchemaVersionFromDatabase();
                        if (!ErrorManager.GetInstance().HasErrors)
                        {
                            if (version == null || version < SCHEMA_VERSION)
                            {
                                UpdateDatabaseSchema(version);
                            }
                            else if (version > SCHEMA_VERSION)
                            {
                                ErrorManager.GetInstance().ShowError(string.Format(TEXT_EXISTING_DATABASE, SPEMDatabaseName, "a newer", ""));
                            }

                        }
                    }
                    else
                    {
                        ErrorManager.GetInstance().ShowError(string.Format(TEXT_EXISTING_DATABASE, SPEMDatabaseName, "not a valid", ""));
                    }
                }
                else
                {
                    CreateDatabase();
                }
            }

            return dbExists;
        }

        /// <summary>
        /// Highest schema version this configurator produces; it must equal the target of the last
        /// step script in UpdateDatabaseSchema. If it lags behind, databases at an older top
        /// version are treated as current and never upgraded.
        /// </summary>
        private readonly Version SCHEMA_VERSION = new Version(5, 3);
        /// <summary>
        /// Placeholders: {0} is the database name, {1} is "a valid", "a newer" or "not a valid",
        /// and {2} is a follow-up sentence, left empty by CreateOrUpdateDatabase so the message
        /// ends in a space.
        /// </summary>
        private const string TEXT_EXISTING_DATABASE =
            "The existing '{0}' database is {1} version of the SharePoint enterprise manager database. {2}";
        public void SetSPEMApplicationUrl()
        {
            try
            {
                string strUri = SelectedWebApplication.AlternateUrls[0].Uri.ToString();
                StringBuilder sb = new StringBuilder(strUri);
                if (strUri.EndsWith("/") == false)
                {
                    sb.Append("/");
                }
                sb.Append("_layouts/spem");
                SPEMApplicationUrl = sb.ToString();
            }
            catch
            { }
        }

        /// <summary>
        /// Requires a selected web application that has at least one site collection; a failure
        /// while counting the sites counts as zero. When these hold, it sets the application URL
        /// and returns true. Only a NetworkService pool identity triggers the confirmation prompt,
        /// and answering No returns false.
        /// </summary>
        public bool VerifyWebAppProps()
        {
            bool blReturnValue = false;
            if (SelectedWebApplication == null)
            {
                System.Windows.Forms.MessageBox.Show("You must select a Web Application for enterprise manager to be installed to.", "Select Web Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                int intSiteCount = 0;
                try
                {
                    intSiteCount = SelectedWebApplication.Sites.Count;
                }
                catch
                { }
                if (intSiteCount <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("You must select a Web Application that has an existing top-level site collection.", "Select Web Application", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (SelectedWebApplication.ApplicationPool.CurrentIdentityType == IdentityType.NetworkService)
                    {
                        String strMsg = "The selected web application is using the " +
                               "NT AUTHORITY\\NETWORK SERVICE account for the SharePoint application pool. This account may not be able to access the SharePoint enterprise manager database. " +
                               "You should use the SQL Server management tools to manually grant the " +
                               "NT AUTHORITY\\NETWORK SERVICE account access to the SharePoint enterprise manager database after finishing the installation. " +
                               System.Environment.NewLine + System.Environment.NewLine +
                               "Do you want to continue the installation?";
                        DialogResult result = System.Windows.Forms.MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            blReturnValue = true;
                        }
                    }
                    else
                    {
                        blReturnValue = true;
                    }

                    if (blReturnValue)
                    {
                        SetSPEMApplicationUrl();
                    }
                }
            }
            return blReturnValue;
        }

        /// <summary>
        /// Gives SPEMAdminUser the Read role on the web opened from the web application's first
        /// alternate URL. Failures are shown in warning boxes and not through ErrorManager, so they
        /// do not change HasErrors.
        /// </summary>
        public void GiveSPEMAdminReadPermissions()
        {
            try
            {
                // Set default read permission for the the SPEM administrator
                string strUrl = SelectedWebApplication.AlternateUrls[0].Uri.ToString();
                using (SPSite site = new SPSite(strUrl))
                {
                    using (SPWeb web = site.OpenWeb())
                    {
                        SPRoleDefinition roleDef = web.RoleDefinitions["Read"];
                        if (roleDef != null)
                        {
                            try
                            {
                                // Unsafe updates are enabled only around EnsureUser and the role
                                // assignment, and the finally block turns them off again whether
                                // or not they throw.
                                web.AllowUnsafeUpdates = true;
                                // EnsureUser resolves the login and adds it to the web when
                                // needed. A null result skips the assignment without any message.
                                SPUser user = web.EnsureUser(SPEMAdminUser);
                                if (user != null)
                                {
                                    SPRoleAssignment roleAssignment = new SPRoleAssignment(user);
                                    roleAssignment.RoleDefinitionBindings.Add(roleDef);
                                    web.RoleAssignments.Add(roleAssignment);
                                }
                            }
                            catch (Exception ex)
                            {
                                string strMessage = "The SharePoint enterprise manager configuration utility could not grant read permissions to the user "
                                    + SPEMAdminUser
                                    + "\n\nThe configuration utility assigns read access to the top-level Site Collection in the Web Application where you installed SharePoint enterprise manager."
                                    + "\n\nThe user must have read access to use SharePoint enterprise manager."
                                    + "\n\nYou must be a Site Collection Administrator in the top-level Site Collection to assign this permission."
                                    + "\n\nError - " + ex.Message;

                                MessageBox.Show(
                                    strMessage, "Error granting read permissions", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            finally
                            {
                                web.AllowUnsafeUpdates = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer handler covers failures before the inner try, such as no selected web
                // application or a site URL that cannot be opened. It shows the same warning text
                // as the inner handler.
                string strMessage = "The SharePoint enterprise manager configuration utility could not grant read permissions to the user "
                                    + SPEMAdminUser
                                    + "\n\nThe configuration utility assigns read access to the top-level Site Collection in the Web Application where you installed SharePoint enterprise manager."
                                    + "\n\nThe user must have read access to use SharePoint enterprise manager."
                                    + "\n\nYou must be a Site Collection Administrator in the top-level Site Collection to assign this permission."
                                    + "\n\nError - " + ex.Message;

                MessageBox.Show(strMessage, "Error granting read permissions", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #endregion
    }
}
