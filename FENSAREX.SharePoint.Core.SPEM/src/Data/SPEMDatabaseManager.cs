/*
 * Gives the rest of the program one object for reading and writing users, features, per-user
 * feature grants, audit logs, errors, properties, license data and serialized session and
 * view-state blobs in a SQL Server database. Every public method runs inside the same frame: it
 * calls UseAppPoolIdentity, does its work, and calls ReturnToImpersonatingCurrentUser in a finally
 * block, so the switch is undone whether the query succeeds or throws. Reads go through
 * SqlDataAdapter.Fill into a DataTable, which opens and closes the connection on its own, while
 * writes build a SqlCommand and pass it to ExecuteCommand, which opens and closes the shared
 * DataConnection explicitly. Most single-row lookups return null, -1 or an empty string when the
 * row count is not exactly one. Some writes also call Process to disable schedules, and a few
 * methods call other public methods of this class, nesting that method's identity switch inside
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Linq;


using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// All methods share the one DataConnection below. ExecuteCommand opens it on entry and needs
    /// it closed at that moment, so on a given instance each call must finish before the next one
    /// starts.
    /// </summary>
    public class SPEMDatabaseManager
    {
        /// <summary>
        /// Created closed by the constructor and left closed between calls. Assigning a different
        /// connection redirects every later call, and a replacement must also be closed whenever a
        /// write begins, or the Open in ExecuteCommand throws.
        /// </summary>
        public SqlConnection DataConnection { get; set; }

        /// <summary>
        /// Only builds the connection object; no round trip to the server happens until the first
        /// query or command. SqlConnection rejects a malformed connection string here with an
        /// ArgumentException.
        /// </summary>
        public SPEMDatabaseManager(string connectionString)
        {
            DataConnection = new SqlConnection(connectionString);
        }

        /// <summary>
        /// Leaves the whole job to the spem_AssignAllFeatures stored procedure and only supplies
        /// the user id and two timestamps. Both timestamps come from the web server's local clock
        /// through two separate DateTime.Now reads, so they can differ by a few ticks.
        /// </summary>
        public void AssignAllFeatures(int userID)
        {
            // The switch is made before the try, so if UseAppPoolIdentity itself throws, the
            // finally block does not run and no restore is attempted for a switch that never
            // happened. Every public method below follows this same order.
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_AssignAllFeatures", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    command.Parameters["@UserID"].Value = userID;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    command.Parameters["@DateModified"].Value = DateTime.Now;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on every exit, including when the procedure or ExecuteCommand throws, so
                // ReturnToImpersonatingCurrentUser always follows a successful UseAppPoolIdentity.
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Passes only the id to spem_DeactivateUser. Unlike UpdateUser saving an inactive user,
        /// this path makes no Process call, so the user's schedules are not disabled here.
        /// </summary>
        public void DeactivateUser(int userID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_DeactivateUser", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters["@UserID"].Value = userID;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Passes only the id to spem_DeleteUser. As with DeactivateUser, there is no Process call
        /// here, so schedules owned by the user are left as they are by this method.
        /// </summary>
        public void DeleteUser(int userID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_DeleteUser", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters["@UserID"].Value = userID;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Removes one user-feature grant in two separate steps: first the schedules tied to the
        /// grant are disabled, then spem_DeleteUserFeature deletes it. The steps share no
        /// transaction.
        /// </summary>
        public void DeleteUserFeature(int userFeatureID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                //Disable schedules that use this feature
                Process.DisableAllSchedulesByUserFeature(userFeatureID);

                // Runs only after the schedule disable has returned. If the disable throws, the
                // delete is never attempted and the grant stays; if this procedure fails instead,
                // the schedules stay disabled while the grant remains.
                using (SqlCommand command = new SqlCommand("spem_DeleteUserFeature", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserFeatureID", SqlDbType.Int);
                    command.Parameters["@UserFeatureID"].Value = userFeatureID;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Takes no parameters; spem_DeleteAllErrors decides which error rows go. GetErrorCount and
        /// GetAllErrors afterwards reflect whatever the procedure left behind.
        /// </summary>
        public void DeleteAllErrors()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_DeleteAllErrors", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// The single write path for every command in this class. Reads do not come here, because
        /// Fill opens a closed connection itself and returns it to the state it found it in.
        /// </summary>
        private void ExecuteCommand(SqlCommand command)
        {
            try
            {
                // SqlConnection.Open throws InvalidOperationException when the connection is
                // already open, so the shared connection must be closed each time a write begins.
                DataConnection.Open();

                // The affected-row count is discarded, so an UPDATE that matches no row returns
                // normally. Output parameters are filled in on the command once this returns,
                // which is what the Insert methods rely on.
                command.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closes even when ExecuteNonQuery throws, so the next call can open the
                // connection again.
                DataConnection.Close();
            }
        }

        /// <summary>
        /// Lists audit rows from vw_Audits, newest first. Either id can be set to -1 (or anything
        /// lower) to mean no filter on that column, so the WHERE clause holds zero, one or two
        /// conditions.
        /// </summary>
        public DataTable GetAllAudits(int userID, int featureID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_Audits";
                string whereClause = "";
                if (userID > -1) whereClause = string.Format(" WHERE UserID = {0}", userID);
                // Example: userID 5 and featureID 3 first give " WHERE UserID = 5", then " WHERE
                // UserID = 5 AND FeatureID = 3"; userID -1 and featureID 3 skip the first step and
                // give " WHERE FeatureID = 3". With both -1 the clause stays empty and every audit
                // row is returned.
                if (featureID > -1) { if (whereClause.Length > 0) { whereClause = string.Format("{0} AND FeatureID = {1}", whereClause, featureID); } else { whereClause = string.Format(" WHERE FeatureID = {0}", featureID); } }
                if (whereClause.Length > 0) cmdText += whereClause;
                // The ORDER BY is appended last, after any WHERE clause, so the final text reads
                // "SELECT * FROM vw_Audits WHERE UserID = 5 ORDER BY DateCreated DESC" for the
                // single-filter example.
                cmdText = string.Format("{0} ORDER BY DateCreated DESC", cmdText);

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    // This table is not wrapped in a using block; it is handed to the caller, who
                    // owns it from here.
                    DataTable dataTable = new DataTable("DataTable");

                    adapter.Fill(dataTable);

                    return dataTable;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Returns every Categories row in DisplayOrder. When there are no categories the result is
        /// an empty table with its columns, not null.
        /// </summary>
        public DataTable GetAllCategories()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Categories ORDER BY DisplayOrder";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// The LEFT OUTER JOIN keeps errors whose UserID matches no Users row; for those rows the
        /// Login column holds DBNull. Rows come newest first by Errors.DateCreated.
        /// </summary>
        public DataTable GetAllErrors()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT Errors.ErrorID, Errors.UserID, Users.Login, Errors.Source, Errors.Message, Errors.StackTrace, Errors.DateCreated FROM Errors LEFT OUTER JOIN Users ON Errors.UserID = Users.UserID ORDER BY Errors.DateCreated DESC";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Reads the vw_AllUsers view, most recently modified first, so the columns returned are
        /// whatever that view defines.
        /// </summary>
        public DataTable GetAllUsers()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_AllUsers ORDER BY DateModified DESC";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Reads the AltViewStateData blob of the Sessions row for the login and turns it back into
        /// an object with BinaryFormatter. The caller receives a plain object and must cast it to
        /// the type that was stored.
        /// </summary>
        public object GetAltViewState(string login)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Sessions WHERE Login = @Login";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    DataTable dataTable = new DataTable("DataTable");

                    adapter.Fill(dataTable);

                    // Exactly one row is required: a login with two Sessions rows is treated the
                    // same as a login with none, and both give null.
                    if (dataTable.Rows.Count != 1) return null;

                    DataRow dataRow = dataTable.Rows[0];

                    byte[] data = dataRow.GetBytesValue("AltViewStateData");
                    // A null blob and a zero-length blob both count as no saved state and give
                    // null rather than a deserialization attempt.
                    if (data == null || data.Length == 0) return null;

                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                        stream.Position = 0;

                        // BinaryFormatter throws SerializationException when the bytes are not a
                        // stream it can read, and that exception reaches the caller after the
                        // finally block runs.
                        return formatter.Deserialize(stream);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Fetches one audit entry by id from the same vw_Audits view that GetAllAudits lists, so
        /// the AuditLog is built from the same column set. Zero or several matching rows give null.
        /// </summary>
        public AuditLog GetAuditLog(int auditLogID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_Audits WHERE AuditLogID = @AuditLogID";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@AuditLogID", SqlDbType.Int);
                    adapter.SelectCommand.Parameters["@AuditLogID"].Value = auditLogID;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        return new AuditLog(dataRow);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Reads the view as it stands with no ORDER BY here, so the row order is whatever the
        /// server returns.
        /// </summary>
        public DataTable GetAuditLogFeatures()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_DistinctAuditLogFeatures";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Like GetAuditLogFeatures, there is no ORDER BY, so the order of the returned users is
        /// not fixed by this query.
        /// </summary>
        public DataTable GetAuditLogUsers()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_DistinctAuditLogUsers";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Lists the features of one category in that category's DisplayOrder, with the feature
        /// details joined in. The INNER JOIN drops FeatureCategories links whose FeatureID has no
        /// Features row.
        /// </summary>
        public DataTable GetCategoryFeatures(int categoryID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                // categoryID is written into the SQL text as a decimal number rather than bound as
                // a parameter; an id with no matching category simply returns an empty table.
                string cmdText = "SELECT FeatureCategories.CategoryID, FeatureCategories.FeatureID, FeatureCategories.DisplayOrder, Features.FeatureKey, Features.Title, Features.HoverText, Features.Description, Features.Compatibility, Features.Url, Features.FeatureType FROM FeatureCategories INNER JOIN Features ON FeatureCategories.FeatureID = Features.FeatureID " + "WHERE (FeatureCategories.CategoryID = " + categoryID + ") ORDER BY FeatureCategories.DisplayOrder";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        return dataTable;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Fetches one error by its id from vw_Errors. The id is bound as BigInt to match the Int64
        /// argument; zero or several matching rows give null.
        /// </summary>
        public Error GetError(Int64 errorID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM vw_Errors WHERE ErrorID = @ErrorID";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@ErrorID", SqlDbType.BigInt);
                    adapter.SelectCommand.Parameters["@ErrorID"].Value = errorID;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        return new Error(dataRow);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// COUNT(ErrorID) skips rows whose ErrorID is null. The -1 result is the signal for a
        /// result set that does not hold exactly one row.
        /// </summary>
        public int GetErrorCount()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT COUNT(ErrorID) AS ErrorCount FROM dbo.Errors";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return -1;

                        DataRow dataRow = dataTable.Rows[0];

                        int count = dataRow.GetIntValue("ErrorCount");

                        return count;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Counts only features whose FeatureType is 'Reporting' or 'Management'; rows of any other
        /// type are left out. Example: 4 Reporting, 3 Management and 2 Admin rows give 7.
        /// </summary>
        public int GetFeatureCount()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT COUNT(FeatureID) AS FeatureCount FROM dbo.Features WHERE FeatureType in ('Reporting', 'Management')";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return -1;

                        DataRow dataRow = dataTable.Rows[0];

                        int count = dataRow.GetIntValue("FeatureCount");

                        return count;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Turns the joined rows of GetFeatures() into one Feature per FeatureID. That query joins
        /// FeatureCategories, so a feature linked to two categories arrives twice; only the first
        /// row seen for each id is kept.
        /// </summary>
        public List<Feature> GetFeatureObjects()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                List<Feature> features = new List<Feature>();
                // GetFeatures runs its own identity switch and restore inside this method's. The
                // table it returns is disposed when this loop ends, after every Feature has been
                // built from its rows.
                using (DataTable dataTable = GetFeatures())
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        int featureId = dataRow.GetIntValue("FeatureID");

                        // Example: rows for feature 7 at DisplayOrder 2 and then at 9 arrive in
                        // that order, so the Feature is built from the DisplayOrder 2 row and the
                        // second is skipped. Find scans the list linearly, so the work grows with
                        // the square of the number of features.
                        Feature feature = features.Find(f => f.ID == featureId);

                        if (feature == null)
                        {
                            features.Add(new Feature(dataRow));
                        }
                        
                    }
                }
                return features;
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Returns one row per feature-category link, ordered by the link's DisplayOrder; features
        /// with no category link do not appear. SELECT * over the join brings both tables' columns,
        /// and the DataAdapter names the second FeatureID column FeatureID1 in the DataTable.
        /// </summary>
        public DataTable GetFeatures()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Features INNER JOIN FeatureCategories ON FeatureCategories.FeatureID = Features.FeatureID ORDER BY FeatureCategories.DisplayOrder";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    DataTable dataTable = new DataTable("DataTable");
                    adapter.Fill(dataTable);
                     
                    return dataTable;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// A null or empty featureType returns every feature; otherwise only rows whose FeatureType
        /// equals it. Unlike the parameterless overload there is no join and no ordering, so each
        /// Features row appears once.
        /// </summary>
        public List<Feature> GetFeatures(string featureType)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText;

                if (featureType.IsNullOrEmpty())
                {
                    cmdText = "SELECT * FROM Features";
                }
                else
                {
                    cmdText = "SELECT * FROM Features WHERE FeatureType = @FeatureType";
                }

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    // The parameter is added under the same test that chose the text: a query
                    // whose text names @FeatureType fails at the server if the parameter is not
                    // supplied.
                    if (!featureType.IsNullOrEmpty())
                    {
                        adapter.SelectCommand.Parameters.Add("@FeatureType", SqlDbType.NVarChar);
                        adapter.SelectCommand.Parameters["@FeatureType"].Value = featureType;
                    }

                    DataTable dataTable = new DataTable("DataTable");
                    adapter.Fill(dataTable);

                    // Builds a Feature from every row, with no removal of duplicates, and the list
                    // is complete before the identity is restored.
                    return dataTable.Rows.Cast<DataRow>().Select(dataRow => new Feature(dataRow)).ToList();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// TOP 1 without ORDER BY picks an unspecified row when LicenseData holds several. An empty
        /// table gives an empty string rather than null.
        /// </summary>
        public string GetLicenseData()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT TOP 1 LicenseKey, DateCreated, DateModified FROM LicenseData";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return "";

                        DataRow dataRow = dataTable.Rows[0];

                        string licenseKey = dataRow.GetStringValue("LicenseKey");

                        return licenseKey;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Loads one session blob by SessionId. The page name picks which half of the row is read:
        /// names ending in "rpt_aspx" read AltSessionData, all others read PriSessionData, the same
        /// split UpdateSession uses when writing. pageName must not be null, since EndsWith is
        /// called on it.
        /// </summary>
        public object GetSessionData(int sessionId, string pageName)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT PriSessionData, AltSessionData FROM Sessions WHERE SessionId = @SessionId";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    // Only the two GetSessionData overloads set a CommandTimeout, from
                    // Common.SqlCommandTimeout; every other query in this class keeps SqlCommand's
                    // default of 30 seconds.
                    adapter.SelectCommand.CommandTimeout = Common.SqlCommandTimeout;

                    adapter.SelectCommand.Parameters.Add("@SessionId", SqlDbType.Int);
                    adapter.SelectCommand.Parameters["@SessionId"].Value = sessionId;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        // Example: "Reports/rpt_aspx" reads AltSessionData, while "Default.aspx"
                        // reads PriSessionData because it ends in ".aspx", not "rpt_aspx".
                        // EndsWith(string) compares case-sensitively using the current culture.
                        if (pageName.EndsWith("rpt_aspx"))
                        {
                            byte[] data = dataRow.GetBytesValue("AltSessionData");
                            if (data == null || data.Length == 0) return null;

                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                stream.Position = 0;

                                // Returns the deserialized graph as a plain object;
                                // BinaryFormatter throws SerializationException if the bytes are
                                // not a stream it wrote.
                                return formatter.Deserialize(stream);
                            }
                        }
                        else
                        {
                            byte[] data = dataRow.GetBytesValue("PriSessionData");
                            if (data == null || data.Length == 0) return null;

                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                stream.Position = 0;

                                return formatter.Deserialize(stream);
                            }
                        }
                    }
                } 
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Same lookup as the SessionId overload but keyed by Login, with the same Alt/Pri split on
        /// pageName. A login with more than one Sessions row gives null, just as a login with none
        /// does.
        /// </summary>
        public object GetSessionData(string login, string pageName)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT PriSessionData, AltSessionData FROM Sessions WHERE Login = @Login";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.CommandTimeout = Common.SqlCommandTimeout;

                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        if (pageName.EndsWith("rpt_aspx"))
                        {
                            byte[] data = dataRow.GetBytesValue("AltSessionData");
                            if (data == null || data.Length == 0) return null;

                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                stream.Position = 0;

                                return formatter.Deserialize(stream);
                            }
                        }
                        else
                        {
                            byte[] data = dataRow.GetBytesValue("PriSessionData");
                            if (data == null || data.Length == 0) return null;

                            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                            {
                                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                                stream.Position = 0;

                                return formatter.Deserialize(stream);
                            }
                        }
                    }
                } 
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Same as GetAltViewState but reads the PriViewStateData column; a missing or duplicated
        /// login row, or a null or empty blob, gives null.
        /// </summary>
        public object GetPriViewState(string login)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Sessions WHERE Login = @Login";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    DataTable dataTable = new DataTable("DataTable");

                    adapter.Fill(dataTable);

                    if (dataTable.Rows.Count != 1) return null;

                    DataRow dataRow = dataTable.Rows[0];

                    byte[] data = dataRow.GetBytesValue("PriViewStateData");
                    if (data == null || data.Length == 0) return null;

                    using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                        stream.Position = 0;

                        return formatter.Deserialize(stream);
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Unlike the other single-row lookups, several matching rows are accepted and the first
        /// one is returned; null only when the key is absent. The caller receives a DataRow rather
        /// than a value, so it picks the columns itself.
        /// </summary>
        public DataRow GetPropertyDataRow(string propKey)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Properties WHERE PropKey = @PropKey";
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@PropKey", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@PropKey"].Value = propKey;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count > 0) { return dataTable.Rows[0]; } else{ return null; }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Matches on Login alone, so inactive and deleted users are returned too; GetValidUser is
        /// the filtered form. After the User is built, LoadUserFeatures fills its UserFeatures list
        /// through a second query with its own nested identity switch.
        /// </summary>
        public User GetUser(string login, bool loadEmptyFeatures)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Users WHERE Login = @Login";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        User user = new User(dataRow);

                        LoadUserFeatures(loadEmptyFeatures, user);

                        return user;
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Same as GetUser but looks the user up by UserID; a missing id gives null and
        /// LoadUserFeatures is not called.
        /// </summary>
        public User GetUserByID(int userID, bool loadEmptyFeatures)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Users WHERE UserID = @UserID";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@UserID", SqlDbType.Int);
                    adapter.SelectCommand.Parameters["@UserID"].Value = userID;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        User user = new User(dataRow);

                        LoadUserFeatures(loadEmptyFeatures, user);

                        return user;
                    }
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Counts every Users row, whatever its Active and Deleted flags say.
        /// </summary>
        public int GetUserCount()
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT COUNT(UserID) AS UserCount FROM dbo.Users";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    DataTable dataTable = new DataTable("DataTable");

                    adapter.Fill(dataTable);

                    if (dataTable.Rows.Count != 1) return -1;

                    DataRow dataRow = dataTable.Rows[0];

                    int count = dataRow.GetIntValue("UserCount");

                    return count;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Returns -1 for a login that is missing, inactive or deleted, and also when more than one
        /// active, undeleted row has that login.
        /// </summary>
        public int GetUserID(string login)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT * FROM Users WHERE Login = @Login AND Active = 1 AND Deleted = 0";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return -1;

                        DataRow dataRow = dataTable.Rows[0];

                        return dataRow.GetIntValue("UserID");
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Only rows with Active = 1 and Deleted = 0 qualify, and the User is built from the listed
        /// columns rather than from SELECT * as in GetUser. An inactive or deleted login gives
        /// null, so LoadUserFeatures is not reached.
        /// </summary>
        public User GetValidUser(string login, bool loadEmptyFeatures)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "SELECT UserID, Login, DisplayName, Admin, Active, Deleted, DefaultTreeExpandLevel, DefaultGridRowsPerPage, DateCreated, DateModified FROM Users WHERE Login = @Login AND Active = 1 AND Deleted = 0";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters["@Login"].Value = login;

                    using (DataTable dataTable = new DataTable("DataTable"))
                    {
                        adapter.Fill(dataTable);

                        if (dataTable.Rows.Count != 1) return null;

                        DataRow dataRow = dataTable.Rows[0];

                        User user = new User(dataRow);

                        LoadUserFeatures(loadEmptyFeatures, user);

                        return user;
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        public int InsertError(int userID, string source, string message, string stackTrace)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_InsertError", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@Source", SqlDbType.NVarChar);
                    command.Parameters.Add("@Message", SqlDbType.NVarChar);
                    command.Parameters.Add("@StackTrace", SqlDbType.NVarChar);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);

                    // Declared as Output so that the procedure can hand back the new id; the other
                    // parameters are input only.
                    SqlParameter param = new SqlParameter() { ParameterName = "@ErrorID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
                    command.Parameters.Add(param);

                    command.Parameters["@UserID"].Value = userID;
                    command.Parameters["@Source"].Value = source;
                    command.Parameters["@Message"].Value = message;
                    command.Parameters["@StackTrace"].Value = stackTrace;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    // The value set here is only what the parameter holds before the procedure
                    // runs; the returned id is read after execution.
                    command.Parameters["@ErrorID"].Value = -1;

                    ExecuteCommand(command);

                    // Output parameters are populated when ExecuteNonQuery completes, so reading
                    // the value after ExecuteCommand, even with the connection already closed,
                    // sees what the procedure returned.
                    return (int)command.Parameters["@ErrorID"].Value;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Creates a user through spem_InsertUser and returns the new UserID from the output
        /// parameter, the value GetUserByID and the other id-based methods expect. DateCreated and
        /// DateModified are both set to now.
        /// </summary>
        public int InsertUser(string login, string displayName, bool admin, bool active, int defaultTreeExpandLevel, int defaultGridRowsPerPage)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_InsertUser", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@Login", SqlDbType.NVarChar);
                    command.Parameters.Add("@DisplayName", SqlDbType.NVarChar);
                    command.Parameters.Add("@Admin", SqlDbType.Bit);
                    command.Parameters.Add("@Active", SqlDbType.Bit);
                    command.Parameters.Add("@DefaultTreeExpandLevel", SqlDbType.Int);
                    command.Parameters.Add("@DefaultGridRowsPerPage", SqlDbType.Int);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    SqlParameter param = new SqlParameter() { ParameterName = "@UserID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
                    command.Parameters.Add(param);

                    command.Parameters["@Login"].Value = login;
                    command.Parameters["@DisplayName"].Value = displayName;
                    command.Parameters["@Admin"].Value = admin;
                    command.Parameters["@Active"].Value = active;
                    command.Parameters["@DefaultTreeExpandLevel"].Value = defaultTreeExpandLevel;
                    command.Parameters["@DefaultGridRowsPerPage"].Value = defaultGridRowsPerPage;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    command.Parameters["@DateModified"].Value = DateTime.Now;
                    command.Parameters["@UserID"].Value = -1;

                    ExecuteCommand(command);

                    return (int)command.Parameters["@UserID"].Value;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Creates one user-feature grant and returns its UserFeatureID, the id that
        /// DeleteUserFeature takes and UpdateUserFeature reads from UserFeature.ID. executeXml is
        /// passed as NVarChar.
        /// </summary>
        public int InsertUserFeature(int userID, int featureID, bool fullExecute, string executeXml)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_InsertUserFeature", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@FeatureID", SqlDbType.Int);
                    command.Parameters.Add("@FullExecute", SqlDbType.Bit);
                    command.Parameters.Add("@ExecuteXml", SqlDbType.NVarChar);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    SqlParameter param = new SqlParameter() { ParameterName = "@UserFeatureID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
                    command.Parameters.Add(param);

                    command.Parameters["@UserID"].Value = userID;
                    command.Parameters["@FeatureID"].Value = featureID;
                    command.Parameters["@FullExecute"].Value = fullExecute;
                    command.Parameters["@ExecuteXml"].Value = executeXml;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    command.Parameters["@DateModified"].Value = DateTime.Now;
                    command.Parameters["@UserFeatureID"].Value = -1;

                    ExecuteCommand(command);

                    return (int)command.Parameters["@UserFeatureID"].Value;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Writes one audit entry through spem_InsertAuditLog and returns the new AuditLogID from
        /// the output parameter, stamped with the web server's current time.
        /// </summary>
        public int InsertAuditLog(int userID, int featureID, string auditData)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_InsertAuditLog", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@FeatureID", SqlDbType.Int);
                    command.Parameters.Add("@AuditData", SqlDbType.NVarChar);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);

                    SqlParameter param = new SqlParameter() { ParameterName = "@AuditLogID", SqlDbType = SqlDbType.Int, Direction = ParameterDirection.Output };
                    command.Parameters.Add(param);

                    command.Parameters["@UserID"].Value = userID;
                    command.Parameters["@FeatureID"].Value = featureID;
                    command.Parameters["@AuditData"].Value = auditData;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    command.Parameters["@AuditLogID"].Value = -1;

                    ExecuteCommand(command);

                    return (int)command.Parameters["@AuditLogID"].Value;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Replaces the user's UserFeatures list with the grants stored for user.ID, joined with
        /// their feature details, then filters them according to loadEmptyFeatures. GetUser,
        /// GetUserByID and GetValidUser call it with their own loadEmptyFeatures argument.
        /// </summary>
        public void LoadUserFeatures(bool loadEmptyFeatures, User user)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                // Cleared first so that calling this again on the same User replaces the list
                // instead of appending duplicates; if the query then throws, the user is left with
                // an empty list.
                user.UserFeatures.Clear();

                // Features.DateCreated and DateModified are aliased because UserFeatures has
                // columns of the same names; without the aliases the DataTable would hold two
                // DateCreated columns and name the second DateCreated1.
                string cmdText = "SELECT UserFeatures.UserFeatureID, UserFeatures.UserID, UserFeatures.FeatureID, UserFeatures.FullExecute, UserFeatures.ExecuteXml, UserFeatures.DateCreated, UserFeatures.DateModified, Features.FeatureKey, Features.Title, Features.Description, Features.Compatibility, " + "Features.Url, Features.ReportUrl, Features.HelpUrl, Features.FeatureType, Features.QuickLinkUrl, Features.QuickLinkOrderNumber, Features.DateCreated AS DateFeatureCreated, Features.DateModified AS DateFeatureModified " + "FROM UserFeatures INNER JOIN Features ON UserFeatures.FeatureID = Features.FeatureID " + "WHERE (UserFeatures.UserID = @UserID)";

                using (SqlDataAdapter adapter = new SqlDataAdapter(cmdText, DataConnection))
                {
                    adapter.SelectCommand.Parameters.Add("@UserID", SqlDbType.Int);
                    adapter.SelectCommand.Parameters["@UserID"].Value = user.ID;

                    DataTable dataTable = new DataTable("DataTable");
                    adapter.Fill(dataTable);

                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        UserFeature userFeature = new UserFeature(dataRow);

                        // With loadEmptyFeatures true every stored grant is kept. When false,
                        // Admin-type features are kept only for admin users, and any other feature
                        // only if FullExecute is set or ExecuteWebApps has at least one entry.
                        // Example: a non-admin holding an Admin feature, a Reporting feature with
                        // FullExecute true, and a Management feature with FullExecute false and no
                        // web apps ends up with just the Reporting one.
                        if (loadEmptyFeatures)
                        {
                            user.UserFeatures.Add(userFeature);
                        }
                        else
                        {
                            // FeatureType is compared as a string against the enum name, so the
                            // stored text must match FeatureType.Admin.ToString() exactly, case
                            // included.
                            if (userFeature.FeatureType == FeatureType.Admin.ToString())
                            {
                                if (user.Admin)
                                {
                                    user.UserFeatures.Add(userFeature);
                                }
                            }
                            else
                            {
                                if (userFeature.FullExecute)
                                {
                                    user.UserFeatures.Add(userFeature);
                                }
                                else if (userFeature.ExecuteWebApps.Count > 0)
                                {
                                    user.UserFeatures.Add(userFeature);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Removes all of the user's grants through spem_UnassignAllFeatures, then disables
        /// schedules owned by that user id. The disable runs only after the procedure returns, so
        /// if it throws the grants are already gone while the schedules stay active.
        /// </summary>
        public void UnassignAllFeatures(int userID)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_UnassignAllFeatures", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters["@UserID"].Value = userID;

                    ExecuteCommand(command);

                    //Disable schedules the user owns
                    Process.DisableAllSchedulesByOwner(userID);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Sends the raw bytes and their length to spem_UpdateAltViewState. bytes must not be null,
        /// because Length is read before the command runs. Unlike UpdatePriViewState, any choice
        /// between insert and update is left to the procedure.
        /// </summary>
        public void UpdateAltViewState(string login, byte[] bytes)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_UpdateAltViewState", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@Login", SqlDbType.NVarChar);
                    command.Parameters.Add("@ViewStateDate", SqlDbType.DateTime);
                    command.Parameters.Add("@ViewStateSize", SqlDbType.BigInt);
                    command.Parameters.Add("@ViewStateData", SqlDbType.Image);

                    command.Parameters["@Login"].Value = login;
                    command.Parameters["@ViewStateDate"].Value = DateTime.Now;
                    command.Parameters["@ViewStateSize"].Value = bytes.Length;
                    command.Parameters["@ViewStateData"].Value = bytes;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        public void UpdateLicenseData(string licenseData)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (SqlCommand command = new SqlCommand("spem_UpdateLicenseData", DataConnection) { CommandType = CommandType.StoredProcedure })
                {
                    command.Parameters.Add("@LicenseKey", SqlDbType.NVarChar);
                    command.Parameters.Add("@DateCreated", SqlDbType.DateTime);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    command.Parameters["@LicenseKey"].Value = licenseData;
                    command.Parameters["@DateCreated"].Value = DateTime.Now;
                    command.Parameters["@DateModified"].Value = DateTime.Now;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Rewrites only FullExecute and ExecuteXml, plus DateModified, for the row whose
        /// UserFeatureID equals userFeature.ID; UserID, FeatureID and DateCreated stay untouched.
        /// An id that matches no row writes nothing and raises no error.
        /// </summary>
        public void UpdateUserFeature(UserFeature userFeature)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "UPDATE UserFeatures SET " + "FullExecute = @FullExecute, " + "ExecuteXml = @ExecuteXml, " + "DateModified = @DateModified " + "WHERE UserFeatureID = @UserFeatureID";

                using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                {
                    command.Parameters.Add("@UserFeatureID", SqlDbType.Int);
                    command.Parameters.Add("@FullExecute", SqlDbType.Bit);
                    command.Parameters.Add("@ExecuteXml", SqlDbType.NVarChar);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    command.Parameters["@UserFeatureID"].Value = userFeature.ID;
                    command.Parameters["@FullExecute"].Value = userFeature.FullExecute;
                    command.Parameters["@ExecuteXml"].Value = userFeature.ExecuteXml;
                    command.Parameters["@DateModified"].Value = DateTime.Now;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Writes every editable column from the User object, so whatever the object holds
        /// overwrites what is stored. Once the update has run, a user left inactive or deleted has
        /// their schedules disabled by login.
        /// </summary>
        public void UpdateUser(User user)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "UPDATE Users Set " + "DisplayName = @DisplayName, " + "[Admin] = @Admin, " + "Active = @Active, " + "Deleted = @Deleted, " + "DefaultTreeExpandLevel = @DefaultTreeExpandLevel, " + "DefaultGridRowsPerPage = @DefaultGridRowsPerPage, " + "DateModified = @DateModified " + "WHERE UserID = @UserID";

                using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@DisplayName", SqlDbType.NVarChar);
                    command.Parameters.Add("@Admin", SqlDbType.Bit);
                    command.Parameters.Add("@Active", SqlDbType.Bit);
                    command.Parameters.Add("@Deleted", SqlDbType.Bit);
                    command.Parameters.Add("@DefaultTreeExpandLevel", SqlDbType.Int);
                    command.Parameters.Add("@DefaultGridRowsPerPage", SqlDbType.Int);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    command.Parameters["@UserID"].Value = user.ID;
                    command.Parameters["@DisplayName"].Value = user.DisplayName;
                    command.Parameters["@Admin"].Value = user.Admin;
                    command.Parameters["@Active"].Value = user.Active;
                    command.Parameters["@Deleted"].Value = user.Deleted;
                    command.Parameters["@DefaultTreeExpandLevel"].Value = user.DefaultTreeExpandLevel;
                    command.Parameters["@DefaultGridRowsPerPage"].Value = user.DefaultGridRowsPerPage;
                    command.Parameters["@DateModified"].Value = DateTime.Now;

                    ExecuteCommand(command);

                    // Checked against the object, not the database, so the schedule disable runs
                    // on every save of an inactive or deleted user, even when that state was
                    // already stored. If the update itself throws, this step is never reached.
                    if (user.Active == false || user.Deleted == true )
                    {
                        //Disable schedules the user owns
                        Process.DisableAllSchedulesByOwner(user.Login);
                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// A narrower form of UpdateUser: Admin, Active and Deleted are left as stored, and no
        /// schedule disable runs, whatever state the object holds.
        /// </summary>
        public void UpdateUserProfile(User user)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "UPDATE Users Set " + "DisplayName = @DisplayName, " + "DefaultTreeExpandLevel = @DefaultTreeExpandLevel, " + "DefaultGridRowsPerPage = @DefaultGridRowsPerPage, " + "DateModified = @DateModified " + "WHERE UserID = @UserID";

                using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                {
                    command.Parameters.Add("@UserID", SqlDbType.Int);
                    command.Parameters.Add("@DisplayName", SqlDbType.NVarChar);
                    command.Parameters.Add("@DefaultTreeExpandLevel", SqlDbType.Int);
                    command.Parameters.Add("@DefaultGridRowsPerPage", SqlDbType.Int);
                    command.Parameters.Add("@DateModified", SqlDbType.DateTime);

                    command.Parameters["@UserID"].Value = user.ID;
                    command.Parameters["@DisplayName"].Value = user.DisplayName;
                    command.Parameters["@DefaultTreeExpandLevel"].Value = user.DefaultTreeExpandLevel;
                    command.Parameters["@DefaultGridRowsPerPage"].Value = user.DefaultGridRowsPerPage;
                    command.Parameters["@DateModified"].Value = DateTime.Now;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Inserts or updates the Sessions row for the login in one batch: IF EXISTS picks UPDATE
        /// when a row is present, else INSERT sets only Login and the PriViewState columns, leaving
        /// the session columns null. bytes must be non-null since Length is read first.
        /// </summary>
        public void UpdatePriViewState(string login, byte[] bytes)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "IF EXISTS (SELECT * FROM Sessions WHERE Login = @Login) " + "UPDATE Sessions SET PriViewStateDate = @ViewStateDate, PriViewStateSize = @ViewStateSize, PriViewStateData = @ViewStateData WHERE Login = @Login " + "ELSE INSERT INTO Sessions(Login, PriViewStateDate, PriViewStateSize, PriViewStateData) VALUES(@Login, @ViewStateDate, @ViewStateSize, @ViewStateData)";

                using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                {
                    command.Parameters.Add("@Login", SqlDbType.NVarChar);
                    command.Parameters.Add("@ViewStateDate", SqlDbType.DateTime);
                    command.Parameters.Add("@ViewStateSize", SqlDbType.BigInt);
                    command.Parameters.Add("@ViewStateData", SqlDbType.Image);

                    command.Parameters["@Login"].Value = login;
                    command.Parameters["@ViewStateDate"].Value = DateTime.Now;
                    command.Parameters["@ViewStateSize"].Value = bytes.Length;
                    command.Parameters["@ViewStateData"].Value = bytes;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Upsert of one key-value pair: an existing PropKey has its PropValue replaced, a new one
        /// gets a fresh row. GetPropertyDataRow reads the row back by the same key, and the value
        /// is bound as NText.
        /// </summary>
        public void UpdateProperty(string name, string value)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                string cmdText = "IF EXISTS (SELECT * FROM Properties WHERE PropKey = @PropKey) " + "UPDATE Properties SET PropValue = @PropValue WHERE PropKey = @PropKey " + "ELSE INSERT INTO Properties(PropKey, PropValue) VALUES(@PropKey, @PropValue)";

                using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                {
                    command.Parameters.Add("@PropKey", SqlDbType.NVarChar);
                    command.Parameters.Add("@PropValue", SqlDbType.NText);

                    command.Parameters["@PropKey"].Value = name;
                    command.Parameters["@PropValue"].Value = value;

                    ExecuteCommand(command);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Serializes sessionData with BinaryFormatter, then upserts the Sessions row for the
        /// login. An object graph containing a type not marked serializable makes Serialize throw
        /// SerializationException before any database work.
        /// </summary>
        public void UpdateSession(string login, string pageName, object sessionData)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(stream, sessionData);

                    // ToArray copies only the bytes written, unlike GetBuffer, so bytes.Length is
                    // the exact serialized size stored in the Size column.
                    byte[] bytes = stream.ToArray();

                    // Same split as GetSessionData: names ending in "rpt_aspx" write the Alt
                    // columns, all others the Pri columns. A row created here has only that half
                    // filled, and the other half stays null until a page of the other kind saves.
                    if (pageName.EndsWith("rpt_aspx"))
                    {
                        string cmdText = "IF EXISTS (SELECT * FROM Sessions WHERE Login = @Login) " + "UPDATE Sessions SET AltSessionDate = @SessionDate, AltSessionSize = @SessionSize, AltSessionData = @SessionData WHERE Login = @Login " + "ELSE INSERT INTO Sessions(Login, AltSessionDate, AltSessionSize, AltSessionData) VALUES(@Login, @SessionDate, @SessionSize, @SessionData)";

                        using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                        {
                            command.Parameters.Add("@Login", SqlDbType.NVarChar);
                            command.Parameters.Add("@SessionDate", SqlDbType.DateTime);
                            command.Parameters.Add("@SessionSize", SqlDbType.BigInt);
                            command.Parameters.Add("@SessionData", SqlDbType.Image);

                            command.Parameters["@Login"].Value = login;
                            command.Parameters["@SessionDate"].Value = DateTime.Now;
                            command.Parameters["@SessionSize"].Value = bytes.Length;
                            command.Parameters["@SessionData"].Value = bytes;

                            ExecuteCommand(command);
                        }
                    }
                    else
                    {
                        string cmdText = "IF EXISTS (SELECT * FROM Sessions WHERE Login = @Login) " + "UPDATE Sessions SET PriSessionDate = @SessionDate, PriSessionSize = @SessionSize, PriSessionData = @SessionData WHERE Login = @Login " + "ELSE INSERT INTO Sessions(Login, PriSessionDate, PriSessionSize, PriSessionData) VALUES(@Login, @SessionDate, @SessionSize, @SessionData)";

                        using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                        {
                            command.Parameters.Add("@Login", SqlDbType.NVarChar);
                            command.Parameters.Add("@SessionDate", SqlDbType.DateTime);
                            command.Parameters.Add("@SessionSize", SqlDbType.BigInt);
                            command.Parameters.Add("@SessionData", SqlDbType.Image);

                            command.Parameters["@Login"].Value = login;
                            command.Parameters["@SessionDate"].Value = DateTime.Now;
                            command.Parameters["@SessionSize"].Value = bytes.Length;
                            command.Parameters["@SessionData"].Value = bytes;

                            ExecuteCommand(command);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Unlike the login overload this one only updates: a SessionId with no Sessions row writes
        /// nothing and raises no error, because ExecuteCommand ignores the affected-row count. The
        /// row must therefore already exist.
        /// </summary>
        public void UpdateSession(int sessionId, string pageName, object sessionData)
        {
            RevertToAppPool appPool = new RevertToAppPool();
            appPool.UseAppPoolIdentity();

            try
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(stream, sessionData);

                    byte[] bytes = stream.ToArray();

                    // Chooses the Alt or Pri columns with the same "rpt_aspx" test as the reads,
                    // so GetSessionData with the same SessionId and page name reads back the half
                    // written here.
                    if (pageName.EndsWith("rpt_aspx"))
                    {
                         string cmdText = "UPDATE Sessions SET AltSessionDate = @SessionDate, AltSessionSize = @SessionSize, AltSessionData = @SessionData WHERE SessionId = @SessionId";

                        using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                        {
                            command.Parameters.Add("@SessionId", SqlDbType.Int);
                            command.Parameters.Add("@SessionDate", SqlDbType.DateTime);
                            command.Parameters.Add("@SessionSize", SqlDbType.BigInt);
                            command.Parameters.Add("@SessionData", SqlDbType.Image);

                            command.Parameters["@SessionId"].Value = sessionId;
                            command.Parameters["@SessionDate"].Value = DateTime.Now;
                            command.Parameters["@SessionSize"].Value = bytes.Length;
                            command.Parameters["@SessionData"].Value = bytes;

                            ExecuteCommand(command);
                        }
                    }
                    else
                    {
                        string cmdText = "UPDATE Sessions SET PriSessionDate = @SessionDate, PriSessionSize = @SessionSize, PriSessionData = @SessionData WHERE SessionId = @SessionId";

                        using (SqlCommand command = new SqlCommand(cmdText, DataConnection))
                        {
                            command.Parameters.Add("@SessionId", SqlDbType.Int);
                            command.Parameters.Add("@SessionDate", SqlDbType.DateTime);
                            command.Parameters.Add("@SessionSize", SqlDbType.BigInt);
                            command.Parameters.Add("@SessionData", SqlDbType.Image);

                            command.Parameters["@SessionId"].Value = sessionId;
                            command.Parameters["@SessionDate"].Value = DateTime.Now;
                            command.Parameters["@SessionSize"].Value = bytes.Length;
                            command.Parameters["@SessionData"].Value = bytes;

                            ExecuteCommand(command);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                appPool.ReturnToImpersonatingCurrentUser();
            }
        }
    }
}
