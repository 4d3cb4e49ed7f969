/*
 * Reads usage data from a SQL Server database through the inherited SqlDataConnection and loads
 * query results into caller-supplied DataTables for lookups, dashboards and activity reports.
 * Every public query method branches on Common.CurrentSharePointVersion: the 12 branch reads the
 * ANL tables (ANLHit joined to ANLResource, ANLDay and ANLUser), the 14 branch reads the single
 * RequestUsage table, and when neither value matches no query runs. The constructor builds the
 * SqlConnection from the connection string and probes it once with VerifyDatabase, storing the
 * outcome in IsVerified. The report methods splice GUID filters from GetGuidsFilter into
 * placeholder tokens and append a sort direction that only GetSafeSortOrder produces, while names,
 * dates and row counts go in as SQL parameters. Lookup and report queries run through
 * SqlDataAdapter.Fill, which opens the shared connection when it is closed and closes it again
 * afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Binds one usage database to this object: the connection string, command timeout and
    /// verification result are stored here, while SqlDataConnection and FillDataSet are inherited
    /// from Database. Every query method runs on the one SqlDataConnection, so all calls on the
    /// same instance share that connection object.
    /// </summary>
    public class UsageDatabase : Database
    {
        /// <summary>
        /// Read once by the constructor to build SqlDataConnection; assigning a new value
        /// afterwards changes only this property and leaves the existing connection pointing where
        /// it was.
        /// </summary>
        public string DatabaseConnectionString { get; set; }
        public string DisplayName { get; set; }
        public Guid ID { get; set; }
        /// <summary>
        /// Set only by the constructor from VerifyDatabase. Calling VerifyDatabase again later
        /// returns a fresh result but does not update this property.
        /// </summary>
        public bool IsVerified { get; set; }
        public string Server { get; set; }
        /// <summary>
        /// Copied onto the CommandTimeout of each SqlDataAdapter select command in this class, so
        /// it is a count of seconds per query; ADO.NET treats 0 as no limit.
        /// </summary>
        public int SqlCommandTimeout { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
        public Guid WebApplicationGuid { get; set; }

        /// <summary>
        /// Construction is not passive: after storing the arguments it runs the probe query in
        /// VerifyDatabase, so creating an instance costs one round trip to SQL Server. ID receives
        /// databaseGuid and the timeout argument ends up in SqlCommandTimeout.
        /// </summary>
        public UsageDatabase(int sqlCommandTimeout, Guid databaseGuid, string databaseConnectionString)
        {
            // IsVerified starts false and only becomes true if the probe at the end of the
            // constructor succeeds.
            IsVerified = false;
            SqlCommandTimeout = 180;
            // The descriptive and credential strings start empty rather than null, so code reading
            // them does not meet a null unless it assigns one.
            DisplayName = "";
            ID = databaseGuid;
            WebApplicationGuid = Guid.Empty;
            Server = "";
            SqlCommandTimeout = sqlCommandTimeout;
            Name = "";
            Password = "";
            Username = "";
            DatabaseConnectionString = databaseConnectionString;
            // The connection must exist before VerifyDatabase runs on the next line. The
            // SqlConnection constructor parses the string immediately, so a malformed connection
            // string throws here instead of being turned into IsVerified = false.
            SqlDataConnection = new SqlConnection(DatabaseConnectionString);
            // VerifyDatabase catches exceptions from opening and querying and reports them as
            // false, so an offline or unreachable database still yields a constructed object; the
            // outcome is visible only through IsVerified.
            IsVerified = VerifyDatabase();
        }
        /// <summary>
        /// Looks up one user by exact name and appends the matching rows to oDataTable. The result
        /// columns differ by branch: the 12 branch yields UserId and UserName, the 14 branch yields
        /// only UserLogin, so callers reading columns by name must handle both shapes. An unknown
        /// name adds no rows.
        /// </summary>
        public void FillLookupUserName(string strUserName, DataTable oDataTable)
        {
            // The branch depends only on Common.CurrentSharePointVersion; if it matches neither
            // SharePointVersion12 nor SharePointVersion14, no query runs and the table is left
            // unchanged.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Build the query for 12 hive.
                string strQuery = "SELECT UserId, UserName FROM ANLUser WITH (NOLOCK) WHERE (UserName = @UserName) ORDER BY UserName";
                // Fill the table with requested data.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    // CommandTimeout is in seconds; a query that exceeds it makes Fill throw, and
                    // this method does not catch the exception.
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    // The name travels as an NVarChar parameter rather than being pasted into the
                    // query text, so quotes or other SQL characters in it are compared as plain
                    // text.
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    // Fill opens SqlDataConnection if it is closed and closes it again when done,
                    // which is why no explicit Open appears here.
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // Build the query for 14 hive.
                string strQuery = "SELECT DISTINCT UserLogin FROM RequestUsage WITH (NOLOCK) WHERE (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (UserLogin = @UserName)";
                // Fill the table with requested data.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    // DISTINCT makes a login that appears on many RequestUsage rows come back
                    // once. Rows whose WebId equals the all-zero GUID are skipped, and rows with a
                    // NULL WebId are skipped too, because NOT applied to an unknown comparison is
                    // still unknown.
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    // Fill adds rows to whatever oDataTable already holds; it does not clear the
                    // table first.
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // FillLookupUserName()
        /// <summary>
        /// Fetches the earliest and latest recorded dates as columns MinDate and MaxDate and
        /// appends them to oDataTable, with the same branch rule as the other methods.
        /// </summary>
        public void FillMinMaxDate(DataTable oDataTable)
        {
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Build the query for 12 hive.
                string strQuery = "SELECT MIN(FullDate) AS MinDate, MAX(FullDate) AS MaxDate FROM ANLDay WITH (NOLOCK) GROUP BY IsHistorical HAVING (IsHistorical = 0)";
                // Grouping by IsHistorical and keeping only the group with IsHistorical = 0
                // returns at most one row, the range of non-historical ANLDay rows. If no such
                // rows exist, HAVING removes the only candidate group and the table receives no
                // row at all.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    // A table that already holds a row from an earlier call ends up with two
                    // unless it has a primary key, in which case Fill merges rows by key.
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // An aggregate without GROUP BY always returns exactly one row, so this branch
                // always adds one row. On an empty RequestUsage both MIN and MAX are NULL and
                // arrive in the DataTable as DBNull.Value, which callers must test before
                // converting to DateTime.
                string strQuery = "SELECT MIN(LogTime) AS MinDate, MAX(LogTime) AS MaxDate FROM RequestUsage WITH (NOLOCK)";
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    // The values are raw LogTime timestamps with their time of day; this method
                    // does not truncate them to whole days, unlike the day-grouped 14 report
                    // queries.
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // FillMinMaxDate()
        /// <summary>
        /// Runs a substring search over user names and appends the matches to oDataTable. Both
        /// branches name the output column UserName, with the 14 query aliasing UserLogin, so
        /// callers bind one column name regardless of version.
        /// </summary>
        public void SearchUsers(string strUserNameFilter, DataTable oDataTable)
        {
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Build the query for 12 hive.
                string strQuery = "SELECT UserName FROM ANLUser WHERE (UserName LIKE N'%' + @UserName + N'%')";
                // Fill the table with requested data.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    // The 12 query reads ANLUser with neither a NOLOCK hint nor DISTINCT, so it
                    // returns one row per matching ANLUser row.
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    // The filter is wrapped as N'%' + @UserName + N'%', so a filter of "ann"
                    // matches any name containing ann at any position. Because the value is
                    // concatenated into the LIKE pattern, % and _ typed by the user still act as
                    // wildcards rather than literal characters.
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserNameFilter;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // Build the query for 14 hive.
                string strQuery = "SELECT DISTINCT UserLogin AS UserName FROM RequestUsage WITH (NOLOCK) WHERE (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (UserLogin LIKE N'%' + @UserName + '%')";
                // Fill the table with requested data.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    // DISTINCT collapses the many RequestUsage rows of one login into a single
                    // result row, and the WebId check drops rows carrying the all-zero GUID, as in
                    // FillLookupUserName.
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserNameFilter;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // SearchUsers()

        /// <summary>
        /// Probes the database with a TOP 1 query against Versions (12) or RequestUsage (14) and
        /// returns true when the query completes without an exception. The probe runs between
        /// UseAppPoolIdentity and ReturnToImpersonatingCurrentUser on a RevertToAppPool instance,
        /// with the second call in finally so it runs after success, failure and the return alike.
        /// </summary>
        public bool VerifyDatabase()
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                RevertToAppPool oRevertToAppPool = new RevertToAppPool();
                // UseAppPoolIdentity is called before the try block, so an exception it throws
                // escapes VerifyDatabase, and the constructor, instead of producing false, and the
                // finally block with ReturnToImpersonatingCurrentUser is not reached.
                oRevertToAppPool.UseAppPoolIdentity();

                try
                {
                    // The connection is opened explicitly here and closed in finally; a failed
                    // login or an unreachable server throws at this point, and the catch turns
                    // that into false.
                    SqlDataConnection.Open();
                    // The DataSet only receives the probe row and is disposed right after; its
                    // contents are never read, so success means only that the query ran.
                    using (DataSet oDataSet = new DataSet("SPEMDataSet"))
                    {
                        // TOP 1 keeps the probe cheap. An empty Versions table still counts as
                        // success, because a query returning zero rows raises no error; only a
                        // failed query, such as one against a missing table or column, makes the
                        // probe fail.
                        FillDataSet("SELECT TOP 1 Id FROM Versions WITH (NOLOCK)", "SPEMDataTable", oDataSet);
                    }
                    // The return value is fixed before the finally block runs, so the connection
                    // is closed and the identity restored before the caller sees true.
                    return true;
                }
                catch
                {
                    // Any exception from Open or FillDataSet lands here and becomes false; its
                    // type and message are discarded, so the reason a database failed verification
                    // is not recorded.
                    return false;
                }
                finally
                {
                    // SqlConnection.Close does nothing on a connection that is already closed, so
                    // this line also works when Open failed. Closing before restoring the identity
                    // keeps the whole connection lifetime inside the switched identity.
                    SqlDataConnection.Close();
                    // Restores the identity that UseAppPoolIdentity replaced; because it sits in
                    // finally, it runs on every path that entered the try, including the catch.
                    oRevertToAppPool.ReturnToImpersonatingCurrentUser();
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                RevertToAppPool oRevertToAppPool = new RevertToAppPool();
                // The same identity switch as the 12 branch, again outside the try, so its
                // failures propagate rather than returning false.
                oRevertToAppPool.UseAppPoolIdentity();

                try
                {
                    SqlDataConnection.Open();
                    using (DataSet oDataSet = new DataSet("SPEMDataSet"))
                    {
                        // The 14 probe reads RequestUsage, the table every 14 query in this class
                        // reads, so a true result also confirms that the main report table is
                        // reachable.
                        FillDataSet("SELECT TOP 1 RowId FROM RequestUsage WITH (NOLOCK)", "SPEMDataTable", oDataSet);
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
                finally
                {
                    // Closed before the identity is restored, matching the 12 branch.
                    SqlDataConnection.Close();
                    oRevertToAppPool.ReturnToImpersonatingCurrentUser();
                }
            }

            // Reached only when the version matches neither branch; the connection is never opened
            // and no identity switch happens.
            return false;
        } // VerifyDatabase()
        /// <summary>
        /// Fills oDataTable with one row per day (FullDate, Hits) for the seven most recent days
        /// that have hits, newest first. Days without hits produce no row, so seven rows can span
        /// more than seven calendar days, and fewer than seven rows come back when less data
        /// exists. No ProcessOptions filtering applies here.
        /// </summary>
        public void Dashboard7DayHitsTrend(DataTable oDataTable)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                string strQuery = "SELECT TOP (7) ANLDay.FullDate, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (NOT (ANLResource.WebAppGuid = '00000000-0000-0000-0000-000000000000')) GROUP BY ANLDay.FullDate ORDER BY ANLDay.FullDate DESC";
                // The 12 query counts ANLHit rows per ANLDay.FullDate and removes hits whose
                // resource carries the all-zero WebAppGuid in WHERE, before grouping; TOP (7) with
                // ORDER BY FullDate DESC keeps the latest seven dates.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query turns LogTime into a day: CONVERT with style 120 renders yyyy-mm-dd
                // hh:mi:ss, nchar(10) keeps only the first ten characters yyyy-mm-dd, and
                // converting back gives midnight of that day, so a request logged at 14:35 counts
                // toward the 00:00 row of its date. The expression is repeated in GROUP BY because
                // a column alias cannot be used there, while ORDER BY may use the alias FullDate.
                string strQuery = "SELECT TOP (7) CONVERT(datetime, CONVERT(nchar(10), LogTime, 120)) AS FullDate, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) GROUP BY CONVERT(datetime, CONVERT(nchar(10), LogTime, 120)) ORDER BY FullDate DESC";
                // Only rows with HttpStatus 200 and a WebId other than the all-zero GUID count,
                // and Hits is the number of such rows with a non-null RequestCount, not the sum of
                // RequestCount values.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // Dashboard7DayHitsTrend()

        /// <summary>
        /// Fills oDataTable with up to five rows (UserName, Hits) for the users with the most hits,
        /// highest first, over the whole stored history; no date range or ProcessOptions filter
        /// applies. TOP without WITH TIES means that when several users tie at fifth place, the
        /// query does not fix which of them appears.
        /// </summary>
        public void DashboardTop5Users(DataTable oDataTable)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                string strQuery = "SELECT TOP (5) ANLUser.UserName, COUNT(ANLResource.ResourceId) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay WITH (NOLOCK) ON ANLHit.DayId = ANLDay.DayId INNER JOIN ANLUser ON ANLHit.UserId = ANLUser.UserId GROUP BY ANLUser.UserName ORDER BY Hits DESC";
                // The 12 query counts ANLResource.ResourceId per ANLUser.UserName across inner
                // joins to ANLHit, ANLDay and ANLUser, so hits whose UserId or DayId has no
                // matching row are not counted. Unlike the trend query, it applies no WebAppGuid
                // exclusion.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                string strQuery = "SELECT TOP (5) UserLogin AS UserName, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) GROUP BY UserLogin ORDER BY Hits DESC";
                // The 14 query groups RequestUsage by UserLogin, returned under the name UserName
                // so both branches expose the same columns; only HttpStatus 200 rows with a WebId
                // other than the all-zero GUID count.
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // DashboardTop5Users()

        /// <summary>
        /// Ranks web applications by hits between oDateStart and oDateEnd and appends up to
        /// iRowCount rows (WebAppGuid, WebAppIconUrl, WebAppTitle, Hits) to oDataTable.
        /// strSortOrder passes through GetSafeSortOrder, so "DESC" lists the busiest first and any
        /// other value lists the least busy first. The GUID filters from processOptions narrow the
        /// scope, and a null processOptions throws NullReferenceException in either branch before
        /// the query runs.
        /// </summary>
        public void ReportActivityTopWebApplications(int iRowCount, string strSortOrder, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // BETWEEN includes both ends of the date range. The query groups by WebAppGuid and
                // drops the all-zero WebAppGuid group in HAVING, after counting. WebAppIconUrl is
                // the same constant path on every row and WebAppTitle is always an empty string.
                // The sort direction is appended as text because an ORDER BY direction cannot be
                // passed as a SQL parameter.
                string strQuery = "SELECT TOP (@RowCount) ANLResource.WebAppGuid, '/_layouts/spem/assets/images/WebApp.png' AS WebAppIconUrl, '' AS WebAppTitle, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLResource.WebAppGuid HAVING (NOT (ANLResource.WebAppGuid = '00000000-0000-0000-0000-000000000000')) ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                // GetGuidsFilter builds a condition on the named column from
                // processOptions.WebApplications. The name must be a column visible in this
                // branch's FROM clause, which is why the 12 branch passes WebAppGuid and the 14
                // branch passes WebApplicationId. string.Format wraps the result in parentheses so
                // it stays one operand of the surrounding AND, whatever operators it contains.
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteGuid", processOptions.Sites));
                // Each Replace swaps its token for the filter text before the adapter sees the
                // query. A token left unreplaced, for example after renaming it in only one place,
                // would reach SQL Server as a bracketed identifier and fail as an unknown column.
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    // Parameters are declared first and given values afterwards by name; each name
                    // must match an @ token in strQuery exactly, or SQL Server reports an
                    // undeclared variable.
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    // iRowCount drives TOP (@RowCount): 10 returns at most ten rows, 0 returns
                    // none, and a negative value makes SQL Server reject the query.
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    // Dates are sent as SqlDbType.DateTime, so values below the SQL datetime
                    // minimum, such as DateTime.MinValue, raise an overflow error when the command
                    // runs.
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query applies the date range to LogTime, which carries a time of day, so
                // an oDateEnd at midnight leaves out every request later on that date. It reads
                // only HttpStatus 200 rows with a WebId other than the all-zero GUID and groups by
                // WebApplicationId, returned as WebAppGuid so both branches share column names.
                string strQuery = "SELECT TOP (@RowCount) WebApplicationId AS WebAppGuid, '/_layouts/spem/assets/images/WebApp.png' AS WebAppIconUrl, '' AS WebAppTitle, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY WebApplicationId ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                // RequestUsage names its columns WebApplicationId and SiteId, so those names go to
                // GetGuidsFilter in this branch.
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportActivityTopWebApplications()

        /// <summary>
        /// Ranks site collections by hits in the date range, with the same row count, sort, date
        /// and GUID filter handling as ReportActivityTopWebApplications. SiteIconUrl is a constant
        /// path, and SiteTitle and SiteUrl are empty strings on every row.
        /// </summary>
        public void ReportActivityTopSiteCollections(int iRowCount, string strSortOrder, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // The 12 query groups by SiteGuid alone, returns no WebAppGuid column and drops
                // the all-zero SiteGuid group in HAVING; the web application filter still applies
                // to individual rows before grouping.
                string strQuery = "SELECT TOP (@RowCount) ANLResource.SiteGuid, '/_layouts/spem/assets/images/Blank.png' AS SiteIconUrl, '' AS SiteTitle, '' AS SiteUrl, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLResource.SiteGuid HAVING (NOT (ANLResource.SiteGuid = '00000000-0000-0000-0000-000000000000')) ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query groups by SiteId and WebApplicationId and returns both, so its rows
                // carry a WebAppGuid column that the 12 rows lack, and a SiteId recorded under two
                // WebApplicationId values yields two rows. Only rows whose WebId is not the
                // all-zero GUID count, and the query excludes no SiteId values.
                string strQuery = "SELECT TOP (@RowCount) WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, '/_layouts/spem/assets/images/Blank.png' AS SiteIconUrl, '' AS SiteTitle, '' AS SiteUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY SiteId, WebApplicationId ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportActivityTopSiteCollections()

        /// <summary>
        /// Ranks individual sites by hits in the date range, returning WebAppGuid, SiteGuid and
        /// WebGuid per row plus a constant WebIconUrl and empty WebTitle and WebUrl, with the
        /// shared row count, sort, date and GUID filter handling.
        /// </summary>
        public void ReportActivityTopSites(int iRowCount, string strSortOrder, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // The 12 query groups on all three GUIDs and drops any group in which WebAppGuid,
                // SiteGuid or WebGuid equals the all-zero GUID, checked in HAVING after the hits
                // are counted.
                string strQuery = "SELECT TOP (@RowCount) ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid HAVING (NOT (ANLResource.SiteGuid = '00000000-0000-0000-0000-000000000000')) AND (NOT (ANLResource.WebAppGuid = '00000000-0000-0000-0000-000000000000')) AND (NOT (ANLResource.WebGuid = '00000000-0000-0000-0000-000000000000')) ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query excludes only the all-zero WebId, in WHERE before grouping, and
                // groups on SiteId, WebApplicationId and WebId; the grouping order does not change
                // which rows are produced, and ORDER BY Hits alone sets their order.
                string strQuery = "SELECT TOP (@RowCount) WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, WebId AS WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY SiteId, WebApplicationId, WebId ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportActivityTopSites()

        /// <summary>
        /// Ranks documents by hits in the date range. strDocName matches anywhere in the name and
        /// strDocType only at its end: with "report" and ".docx", a document named Q3report.docx
        /// matches while report.pdf does not. Both values go in as parameters, so % and _ inside
        /// them still work as LIKE wildcards.
        /// </summary>
        public void ReportActivityTopDocuments(int iRowCount, string strSortOrder, string strDocName, string strDocType, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // The 12 query also inner-joins ANLUser, so hits without a matching user row are
                // not counted. DocID is ANLResource.ResourceId and DocUrl is FullUrl. The name and
                // type tests sit in HAVING and work there because DocName is a grouping column,
                // and the three all-zero GUID exclusions are checked there too.
                string strQuery = "SELECT TOP (@RowCount) ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, ANLResource.ResourceId AS DocID, ANLResource.DocName, ANLResource.FullUrl AS DocUrl, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLUser WITH (NOLOCK) ON ANLHit.UserId = ANLUser.UserId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLResource.DocName, ANLResource.WebGuid, ANLResource.SiteGuid, ANLResource.FullUrl, ANLResource.WebAppGuid, ANLResource.ResourceId HAVING (NOT (ANLResource.SiteGuid = '00000000-0000-0000-0000-000000000000')) AND (NOT (ANLResource.WebAppGuid = '00000000-0000-0000-0000-000000000000')) AND (NOT (ANLResource.WebGuid = '00000000-0000-0000-0000-000000000000')) AND (ANLResource.DocName LIKE N'%' + @DocName + N'%') AND (ANLResource.DocName LIKE N'%' + @DocType) ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    // Both document filters are NVarChar parameters; the server assembles the LIKE
                    // patterns from them.
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@DocName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@DocType", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.SelectCommand.Parameters["@DocName"].Value = strDocName;
                    oSqlDataAdapter.SelectCommand.Parameters["@DocType"].Value = strDocType;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query has no resource id, so DocID is the constant 0 on every row. DocUrl
                // is ServerUrl, then SiteUrl unless it is exactly '/', then WebUrl, then
                // DocumentPath; with SiteUrl '/', WebUrl '/team' and DocumentPath '/a.docx', it
                // becomes ServerUrl + '/team/a.docx'. The whole expression is repeated in GROUP BY
                // because an alias is not allowed there, and the name and type filters run in
                // WHERE before grouping.
                string strQuery = "SELECT TOP (@RowCount) WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, WebId AS WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, 0 AS DocID, DocumentPath AS DocName, ServerUrl + (CASE WHEN SiteUrl = '/' THEN '' ELSE SiteUrl END) + WebUrl + DocumentPath AS DocUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate) AND (DocumentPath LIKE N'%' + @DocName + N'%') AND (DocumentPath LIKE N'%' + @DocType)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY WebApplicationId, SiteId, WebId, ServerUrl + (CASE WHEN SiteUrl = '/' THEN '' ELSE SiteUrl END) + WebUrl + DocumentPath, DocumentPath ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@DocName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@DocType", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.SelectCommand.Parameters["@DocName"].Value = strDocName;
                    oSqlDataAdapter.SelectCommand.Parameters["@DocType"].Value = strDocType;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportActivityTopDocuments()

        /// <summary>
        /// Ranks users whose name contains strUserName by hits in the date range and appends
        /// UserIconUrl, which is a constant path, UserName and Hits, with the shared row count,
        /// sort, date and GUID filter handling.
        /// </summary>
        public void ReportActivityTopUsers(int iRowCount, string strSortOrder, string strUserName, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // The 12 query drops the group whose UserName is the empty string and applies the
                // name filter in HAVING on the grouped UserName; Hits counts ANLHit rows.
                string strQuery = "SELECT TOP (@RowCount) '/_layouts/spem/assets/images/ADUser.png' AS UserIconUrl, ANLUser.UserName, COUNT(ANLHit.Id) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLUser WITH (NOLOCK) ON ANLHit.UserId = ANLUser.UserId INNER JOIN ANLDay ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLUser.UserName HAVING (NOT (ANLUser.UserName = N'')) AND (ANLUser.UserName LIKE N'%' + @UserName + N'%') ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // In the 14 query Hits is SUM(RequestCount), so a row with RequestCount 3 adds 3,
                // whereas the other hit counts in this class use COUNT and add 1 per row with a
                // non-null RequestCount. The name filter runs in WHERE, before grouping.
                string strQuery = "SELECT TOP (@RowCount) '/_layouts/spem/assets/images/ADUser.png' AS UserIconUrl, UserLogin AS UserName, SUM(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (UserLogin LIKE N'%' + @UserName + N'%') AND (LogTime BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY UserLogin ORDER BY Hits " + GetSafeSortOrder(strSortOrder);
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@RowCount", SqlDbType.Int);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters["@RowCount"].Value = iRowCount;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportActivityTopUsers()

        /// <summary>
        /// Lists one user's hits per day and web application between oDateStart and oDateEnd.
        /// strUserName must match exactly, not as a substring, and the GUID filters from
        /// processOptions still apply.
        /// </summary>
        public void ReportUserActivityByWebApplication(string strUserName, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // The subquery picks the UserId of the first ANLUser row with that exact name; if
                // no row matches, it yields NULL, the comparison is never true and the table gets
                // no rows. The date range sits in HAVING, which works because FullDate is a
                // grouping column, and rows are ordered by FullDate, then by Hits ascending.
                string strQuery = "SELECT ANLHit.DayId AS DayID, ANLDay.FullDate, ANLResource.WebAppGuid, '/_layouts/spem/assets/images/WebApp.png' AS WebAppIconUrl, '' AS WebAppTitle, COUNT(ANLResource.ResourceId) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay WITH (NOLOCK) ON ANLHit.DayId = ANLDay.DayId WHERE (ANLHit.UserId = (SELECT TOP (1) UserId AS UserID FROM ANLUser WHERE (UserName = @UserName)))  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLHit.DayId, ANLDay.FullDate, ANLResource.WebAppGuid HAVING (ANLDay.FullDate BETWEEN @StartDate AND @EndDate) ORDER BY ANLDay.FullDate, Hits";
                // This method passes table-qualified names, ANLResource.WebAppGuid and
                // ANLResource.SiteGuid, to GetGuidsFilter; whatever name is passed must resolve to
                // a single column among the joined tables.
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("ANLResource.WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("ANLResource.SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 query matches UserLogin exactly and truncates LogTime to its day with the
                // style 120 round trip, also passing style 120 when converting back. Rows are
                // ordered only by Hits descending, so dates do not come back in calendar order.
                string strQuery = "SELECT CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120) AS FullDate, WebApplicationId AS WebAppGuid, '/_layouts/spem/assets/images/WebApp.png' AS WebAppIconUrl, '' AS WebAppTitle, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate) AND (UserLogin = @UserName)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120), WebApplicationId ORDER BY Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportUserActivityByWebApplication()

        /// <summary>
        /// Lists one user's hits per day and site collection, with the exact-name and filter rules
        /// of ReportUserActivityByWebApplication; rows also carry a constant SiteIconUrl and empty
        /// SiteTitle and SiteUrl.
        /// </summary>
        public void ReportUserActivityBySiteCollection(string strUserName, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Uses the same user subquery and HAVING date test as the web application report,
                // but also groups by SiteGuid and orders by FullDate with the busiest site
                // collections first within each day.
                string strQuery = "SELECT ANLHit.DayId AS DayID, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid, '/_layouts/spem/assets/images/Blank.png' AS SiteIconUrl, '' AS SiteTitle, '' AS SiteUrl, COUNT(ANLResource.ResourceId) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay WITH (NOLOCK) ON ANLHit.DayId = ANLDay.DayId WHERE (ANLHit.UserId = (SELECT TOP (1) UserId AS UserID FROM ANLUser WHERE (UserName = @UserName)))  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLHit.DayId, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid HAVING (ANLDay.FullDate BETWEEN @StartDate AND @EndDate) ORDER BY ANLDay.FullDate, Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("ANLResource.WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("ANLResource.SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The 14 version groups by day, WebApplicationId and SiteId and sorts by Hits
                // descending only.
                string strQuery = "SELECT CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120) AS FullDate, WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, '/_layouts/spem/assets/images/Blank.png' AS SiteIconUrl, '' AS SiteTitle, '' AS SiteUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate) AND (UserLogin = @UserName)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120), WebApplicationId, SiteId ORDER BY Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportUserActivityBySiteCollection()

        /// <summary>
        /// Lists one user's hits per day and site, adding WebGuid plus a constant WebIconUrl and
        /// empty WebTitle and WebUrl to the site collection columns.
        /// </summary>
        public void ReportUserActivityBySite(string strUserName, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Grouped by day and all three GUIDs. Unlike the ranking reports, the 12 branch
                // applies no all-zero GUID exclusion, while the 14 branch below still drops the
                // all-zero WebId.
                string strQuery = "SELECT ANLHit.DayId AS DayID, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, COUNT(ANLResource.ResourceId) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay WITH (NOLOCK) ON ANLHit.DayId = ANLDay.DayId WHERE (ANLHit.UserId = (SELECT TOP (1) UserId AS UserID FROM ANLUser WHERE (UserName = @UserName)))  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLHit.DayId, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid HAVING (ANLDay.FullDate BETWEEN @StartDate AND @EndDate) ORDER BY ANLDay.FullDate, Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("ANLResource.WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("ANLResource.SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // Truncates LogTime to the day as the other 14 activity queries do, and groups by
                // that day together with the three id columns.
                string strQuery = "SELECT CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120) AS FullDate, WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, WebId AS WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate) AND (UserLogin = @UserName)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120), WebApplicationId, SiteId, WebId ORDER BY Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportUserActivityBySite()

        /// <summary>
        /// Lists one user's hits per day and document, appending site GUIDs, a constant DocIconUrl
        /// and WebIconUrl, DocName, DocUrl and Hits. In the 12 branch an extra UserID column comes
        /// back; the 14 branch instead returns a constant DocID of 0.
        /// </summary>
        public void ReportUserActivityByDocument(string strUserName, DateTime oDateStart, DateTime oDateEnd, DataTable oDataTable, ProcessOptions processOptions)
        {
            // 12
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // Here the date range is in WHERE and the user test in HAVING; because
                // ANLHit.UserId is a grouping column, filtering it after grouping keeps the same
                // rows as filtering before. Results are ordered by FullDate, then busiest document
                // first.
                string strQuery = "SELECT ANLHit.UserId AS UserID, ANLHit.DayId AS DayID, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, '/_layouts/spem/assets/images/Blank.png' AS DocIconUrl, ANLResource.DocName, ANLResource.FullUrl AS DocUrl, COUNT(ANLResource.ResourceId) AS Hits FROM ANLResource WITH (NOLOCK) INNER JOIN ANLHit WITH (NOLOCK) ON ANLResource.ResourceId = ANLHit.ResourceId INNER JOIN ANLDay WITH (NOLOCK) ON ANLHit.DayId = ANLDay.DayId WHERE (ANLDay.FullDate BETWEEN @StartDate AND @EndDate)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY ANLHit.UserId, ANLHit.DayId, ANLDay.FullDate, ANLResource.WebAppGuid, ANLResource.SiteGuid, ANLResource.WebGuid, ANLResource.DocName, ANLResource.FullUrl HAVING (ANLHit.UserId = (SELECT TOP (1) UserId AS UserID FROM ANLUser WHERE (UserName = @UserName))) ORDER BY ANLDay.FullDate, Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("ANLResource.WebAppGuid", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("ANLResource.SiteGuid", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
            // 14
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // DocUrl here is built differently from ReportActivityTopDocuments: ServerUrl,
                // then '/' plus WebUrl when WebUrl is not empty, then DocumentPath, and SiteUrl is
                // not used. For WebUrl 'team' and DocumentPath '/a.docx', that gives ServerUrl +
                // '/team/a.docx'; an empty or NULL WebUrl falls to the ELSE branch and gives
                // ServerUrl + '/a.docx'.
                string strQuery = "SELECT CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120) AS FullDate, WebApplicationId AS WebAppGuid, SiteId AS SiteGuid, WebId AS WebGuid, '/_layouts/spem/assets/images/Blank.png' AS WebIconUrl, '' AS WebTitle, '' AS WebUrl, 0 AS DocID, '/_layouts/spem/assets/images/Blank.png' AS DocIconUrl, DocumentPath AS DocName, ServerUrl + (CASE WHEN WebUrl <> '' THEN '/' + WebUrl ELSE '' END) + DocumentPath AS DocUrl, COUNT(RequestCount) AS Hits FROM RequestUsage WITH (NOLOCK) WHERE (HttpStatus = 200) AND (NOT (WebId = '00000000-0000-0000-0000-000000000000')) AND (LogTime BETWEEN @StartDate AND @EndDate) AND (UserLogin = @UserName)  AND [WebApplicationsFilter]  AND [SiteCollectionsFilter] GROUP BY CONVERT(datetime, CONVERT(nchar(10), LogTime, 120), 120), WebApplicationId, SiteId, WebId, ServerUrl + (CASE WHEN WebUrl <> '' THEN '/' + WebUrl ELSE '' END) + DocumentPath, DocumentPath ORDER BY Hits DESC";
                string strGuidsFilterWebApplications = string.Format("({0})", GetGuidsFilter("WebApplicationId", processOptions.WebApplications));
                string strGuidsFilterSitecollections = string.Format("({0})", GetGuidsFilter("SiteId", processOptions.Sites));
                strQuery = strQuery.Replace("[WebApplicationsFilter]", strGuidsFilterWebApplications);
                strQuery = strQuery.Replace("[SiteCollectionsFilter]", strGuidsFilterSitecollections);
                using (SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(strQuery, SqlDataConnection))
                {
                    oSqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@UserName", SqlDbType.NVarChar);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@StartDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters.Add("@EndDate", SqlDbType.DateTime);
                    oSqlDataAdapter.SelectCommand.Parameters["@UserName"].Value = strUserName;
                    oSqlDataAdapter.SelectCommand.Parameters["@StartDate"].Value = oDateStart;
                    oSqlDataAdapter.SelectCommand.Parameters["@EndDate"].Value = oDateEnd;
                    oSqlDataAdapter.Fill(oDataTable);
                }
            }
        } // ReportUserActivityByDocument()

        /// <summary>
        /// Maps any input to one of the two literals ASC or DESC, because a sort direction cannot
        /// be a SQL parameter and every ranking query appends it to its text. Only a value equal to
        /// DESC after trimming, ignoring case, yields DESC: " desc " gives DESC, while null, "ASC",
        /// "descending" and "DESC;" all give ASC.
        /// </summary>
        private static string GetSafeSortOrder(string strSortOrder)
        {
            // Only a plain sort direction may reach the query text.
            if (strSortOrder != null && strSortOrder.Trim().Equals("DESC", StringComparison.OrdinalIgnoreCase))
            {
                return "DESC";
            }
            // Everything else, including null, falls back to ascending, so a mistyped direction
            // sorts the lowest hit counts first.
            return "ASC";
        } // GetSafeSortOrder()
    } // UsageDatabase
} // FENSAREX.SharePoint.Core.SPEM.Data
