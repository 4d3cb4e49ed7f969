/*
 * Builds an in-memory catalogue of a SharePoint farm's online content databases and usage
 * databases, then answers reporting, search and security queries. Each query is sent to the
 * matching database wrappers and their rows are merged into one DataTable or DataSet. The
 * constructor walks the farm's services once: web services yield web applications whose online
 * content databases are wrapped and summed into farm-wide counters, and every other service is
 * checked for usage databases. ContentDatabases, ContentDatabasesByWebApp and UsageDatabases are
 * the shared state that the query methods read. Most query methods switch to the application pool
 * identity first and switch back in a finally block, so the caller's impersonation is restored
 * whether the query returns or throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.DirectoryServices;
using System.Linq;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Security;
using FENSAREX.SharePoint.Core.SPEM.Extensions;


namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Instances reflect the farm at the moment of construction. LoadFarmStats can later recompute
    /// the summed per-database totals. The query methods expect the constructor to have filled
    /// ContentDatabases, and the per-web-application ones also expect ContentDatabasesByWebApp to
    /// be filled.
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// Holds every content database wrapper whose construction did not throw, including those
        /// whose IsVerified is false. The order follows service, web application and database
        /// enumeration, and that order sets the row order of merged query results.
        /// </summary>
        public List<ContentDatabase> ContentDatabases { get; set; }
        /// <summary>
        /// Groups the same wrapper objects by web application id. A key is created only when the
        /// first wrapper of a web application succeeds. Web applications that were filtered out,
        /// had no online database, or whose databases all threw therefore have no key, and indexing
        /// such an id throws KeyNotFoundException.
        /// </summary>
        public Dictionary<Guid, List<ContentDatabase>> ContentDatabasesByWebApp { get; set; }
        /// <summary>
        /// Counts the online content databases of web applications that passed the load filter. It
        /// is incremented before the wrapper is built, so a database whose wrapper throws is still
        /// counted even though it is missing from ContentDatabases.
        /// </summary>
        public Int32 ContentDatabasesCount { get; set; }
        /// <summary>
        /// Sum of MaximumSiteCount over the loaded databases; two databases with 5000 and 2000 give
        /// 7000. LoadFarmStats resets and recomputes it.
        /// </summary>
        public Int32 ContentDatabasesMaximumSiteCount { get; set; }
        /// <summary>
        /// Sum of WarningSiteCount over the loaded databases, built the same way as the maximum and
        /// also recomputed by LoadFarmStats.
        /// </summary>
        public Int32 ContentDatabasesWarningSiteCount { get; set; }
        /// <summary>
        /// Creation date of the root web read from the administration web application's content
        /// database. It stays DateTime.MinValue when no such date could be read, including when
        /// that web application was not loaded.
        /// </summary>
        public DateTime FarmBirth { get; set; }
        /// <summary>
        /// Whole days from FarmBirth to local time at construction, taken from TimeSpan.Days, which
        /// drops the partial day: a birth 10 days and 23 hours ago gives 10. It stays 0 when
        /// FarmBirth was never read.
        /// </summary>
        public Int32 FarmAge { get; set; }
        /// <summary>
        /// Sum of ImmedAlertsCount over the loaded databases, recomputed by LoadFarmStats.
        /// </summary>
        public Int32 ImmedAlertsCount { get; set; }
        /// <summary>
        /// Incremented once for each web application visited, before the load filter is applied, so
        /// after construction it equals WebApplicationsCount.
        /// </summary>
        public Int32 ManagedPathCount { get; set; }
        /// <summary>
        /// Ids of web applications that have at least one loaded database whose IsVerified is
        /// false. Each id appears once because Contains is checked before Add. The databases of
        /// these web applications still stay in ContentDatabases and in all the totals.
        /// </summary>
        public List<Guid> NonVerifiedWebApps
        {
            get
            {
                return propNonVerifiedWebApps;
            }
            set
            {
                propNonVerifiedWebApps = value;
            }
        }
        /// <summary>
        /// Starts as an empty list so the constructor can call Contains and Add without a null
        /// check.
        /// </summary>
        private List<Guid> propNonVerifiedWebApps = new List<Guid>(0);
        /// <summary>
        /// Sum of SchedAlertsCount over the loaded databases, recomputed by LoadFarmStats.
        /// </summary>
        public Int32 SchedAlertsCount { get; set; }
        /// <summary>
        /// Sum of SitesCount over the loaded databases, recomputed by LoadFarmStats.
        /// </summary>
        public Int32 SitesCount { get; set; }
        /// <summary>
        /// Passed by value to each ContentDatabase and UsageDatabase when it is created. Changing
        /// it later affects only wrappers created afterwards, such as those added by
        /// LoadUsageDatabases.
        /// </summary>
        public Int32 SqlCommandTimeout { get; set; }
        /// <summary>
        /// Holds verified usage database wrappers found under the farm's usage services, plus any
        /// appended by LoadUsageDatabases. Wrappers whose IsVerified is false are never stored.
        /// </summary>
        public List<UsageDatabase> UsageDatabases { get; set; }
        /// <summary>
        /// Counts every web application of every web service, whether or not its content databases
        /// were loaded.
        /// </summary>
        public Int32 WebApplicationsCount { get; set; }
        /// <summary>
        /// Sum of WebsCount over the loaded databases, recomputed by LoadFarmStats.
        /// </summary>
        public Int32 WebsCount { get; set; }

        /// <summary>
        /// Scans the farm once and fills all lists and counters. When loadAllContentDatabases is
        /// true every web application is loaded. Otherwise a web application is loaded only when
        /// userFeature is non-null and either FullExecute is set or CanExecuteWebApplication
        /// accepts its id. So false together with a null userFeature loads no content databases,
        /// yet still counts web applications and still discovers usage databases.
        /// </summary>
        public DatabaseManager(Boolean loadAllContentDatabases, Int32 sqlCommandTimeout, SPFarm farm, UserFeature userFeature)
        {
            // The collections are created before the scan so every query method can enumerate them
            // even when the scan found nothing.
            this.ContentDatabases = new List<ContentDatabase>(0);
            this.ContentDatabasesByWebApp = new Dictionary<Guid, List<ContentDatabase>>();
            this.FarmBirth = DateTime.MinValue;
            this.SqlCommandTimeout = 180;
            this.UsageDatabases = new List<UsageDatabase>(0);
            // The timeout must be set before the scan because each wrapper receives its value at
            // construction and keeps it.
            this.SqlCommandTimeout = sqlCommandTimeout;
            //      Gather all web app content dbs 
            SPServiceCollection saveAllServices = farm.Services;
            // Each service takes exactly one of two paths: a web service is handled here, and any
            // other service is passed to CheckForUsageService.
            foreach (SPService spService in saveAllServices)
            {
                //      Handle spWebService
                //      For each web application
                //          For each content database  
                if (spService is SPWebService)
                {
                    SPWebService spWebService = (SPWebService)spService;
                    SPWebApplicationCollection spWebApplicationCollection = spWebService.WebApplications;
                    // Every web application of this web service is counted first, and the load
                    // filter is applied afterwards.
                    foreach (SPWebApplication spWebApplication in spWebApplicationCollection)
                    {
                        this.WebApplicationsCount++;
                        this.ManagedPathCount++;
                        // Short-circuit evaluation dereferences userFeature only when it is
                        // non-null, and calls CanExecuteWebApplication only when FullExecute is
                        // false. When loadAllContentDatabases is true, userFeature is not read at
                        // all.
                        if (loadAllContentDatabases || (userFeature != null && (userFeature.FullExecute || userFeature.CanExecuteWebApplication(spWebApplication.Id))))
                        {
                            // The display name and the five zone URLs are read once per web
                            // application and shared by every content database wrapper built for
                            // it.
                            String webAppDisplayName = spWebApplication.DisplayName;
                            String webAppUrlDefault = spWebApplication.GetWebAppZoneUrl(SPUrlZone.Default);
                            String webAppUrlExtranet = spWebApplication.GetWebAppZoneUrl(SPUrlZone.Extranet);
                            String webAppUrlIntranet = spWebApplication.GetWebAppZoneUrl(SPUrlZone.Intranet);
                            String webAppUrlInternet = spWebApplication.GetWebAppZoneUrl(SPUrlZone.Internet);
                            String webAppUrlCustom = spWebApplication.GetWebAppZoneUrl(SPUrlZone.Custom);

                            // Only databases whose Status is Online are wrapped and counted;
                            // databases with any other status are skipped without a trace.
                            foreach (SPContentDatabase spContentDatabase in spWebApplication.ContentDatabases)
                            {
                                if (spContentDatabase.Status == SPObjectStatus.Online)
                                {
                                    this.ContentDatabasesCount++;
                                    // A wrapper that throws leaves no trace beyond
                                    // ContentDatabasesCount. The outer catch swallows the
                                    // exception and the loop moves on to the next database, so one
                                    // unreachable database never stops the scan.
                                    try
                                    {
                                        // The wrapper is built from the timeout, the web
                                        // application's name and URLs, and the SharePoint database
                                        // object. The URLs are passed in the order Default,
                                        // Custom, Intranet, Internet, Extranet, which is not the
                                        // order in which they were read above.
                                        ContentDatabase currentContentDatabase = new ContentDatabase(this.SqlCommandTimeout, webAppDisplayName, webAppUrlDefault, webAppUrlCustom,
                                                                                                    webAppUrlIntranet, webAppUrlInternet, webAppUrlExtranet, spContentDatabase);
                                        // An unverified database is still summed and stored below.
                                        // Its only extra effect is to mark its web application in
                                        // NonVerifiedWebApps, once.
                                        if (!currentContentDatabase.IsVerified && !this.NonVerifiedWebApps.Contains(spWebApplication.Id))
                                        {
                                            this.NonVerifiedWebApps.Add(spWebApplication.Id);
                                        }
                                        // The wrapper's own totals are added into the farm totals.
                                        // LoadFarmStats recomputes these same six sums from
                                        // scratch.
                                        this.SitesCount += currentContentDatabase.SitesCount;
                                        this.WebsCount += currentContentDatabase.WebsCount;
                                        this.ImmedAlertsCount += currentContentDatabase.ImmedAlertsCount;
                                        this.SchedAlertsCount += currentContentDatabase.SchedAlertsCount;
                                        this.ContentDatabasesMaximumSiteCount += currentContentDatabase.MaximumSiteCount;
                                        this.ContentDatabasesWarningSiteCount += currentContentDatabase.WarningSiteCount;
                                        // The group for this web application is created on its
                                        // first successful database. That is why
                                        // ContentDatabasesByWebApp only has keys for web
                                        // applications with at least one wrapper.
                                        if (!this.ContentDatabasesByWebApp.ContainsKey(spWebApplication.Id))
                                        {
                                            this.ContentDatabasesByWebApp.Add(spWebApplication.Id, new List<ContentDatabase>(0));
                                        }
                                        // The wrapper goes into both collections at the same
                                        // point, so the flat list and the grouped view always hold
                                        // the same objects.
                                        this.ContentDatabases.Add(currentContentDatabase);
                                        this.ContentDatabasesByWebApp[spWebApplication.Id].Add(currentContentDatabase);
                                        // Get farm birth
                                        if (spWebApplication.IsAdministrationWebApplication)
                                        {
                                            // Only databases of the administration web application
                                            // supply the farm birth date. If it has several
                                            // databases, the last one read successfully wins. A
                                            // failure keeps whatever value was already there,
                                            // which is DateTime.MinValue if no earlier read
                                            // succeeded.
                                            try
                                            {
                                                this.FarmBirth = currentContentDatabase.GetRootWebDateCreated();
                                                DateTime currentTime = DateTime.Now;
                                                TimeSpan ageTimeSpan = currentTime - this.FarmBirth;
                                                // TimeSpan.Days truncates toward zero, so a birth
                                                // date later than the current time gives zero or a
                                                // negative age instead of an error.
                                                this.FarmAge = ageTimeSpan.Days;
                                            }
                                            catch
                                            {
                                                // do nothing since log will fail due to DataConnection being null
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // do nothng because this database is not accessible
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Every non-web service goes through the usage check. That method ignores
                    // anything that is not an SPUsageService, so the call is harmless for other
                    // service types.
                    CheckForUsageService(this.SqlCommandTimeout, this.UsageDatabases, spService);
                }
            }
        }

        /// <summary>
        /// Adds a wrapper for the usage database of each SPUsageApplication under an
        /// SPUsageService, keeping only wrappers whose IsVerified is true. It appends to the list
        /// it is given; the constructor passes UsageDatabases.
        /// </summary>
        private void CheckForUsageService(Int32 sqlCommandTimeout, List<UsageDatabase> listUsageDatabases, SPService service)
        {
            // The whole scan sits in one try. An exception from any application therefore also
            // skips the remaining applications of this service, and it is swallowed without
            // logging.
            try
            {
                // get enabled usage db services
                if (service is SPUsageService)
                {
                    SPUsageService spUsageService = (SPUsageService)service;
                    SPServiceApplicationCollection saveUsageApps = spUsageService.Applications;
                    // Applications of other types under the usage service are skipped by the type
                    // check below.
                    foreach (SPServiceApplication spServiceApplication in saveUsageApps)
                    {
                        if (spServiceApplication is SPUsageApplication)
                        {
                            SPUsageApplication spUsageApplication = (SPUsageApplication)spServiceApplication;
                            // An application without a usage database adds nothing and is not
                            // treated as an error.
                            if (spUsageApplication.UsageDatabase != null)
                            {
                                SPUsageDatabase spUsageDatabase = spUsageApplication.UsageDatabase;
                                // The wrapper takes the usage database's own Id and connection
                                // string, whereas LoadUsageDatabases generates a new Guid for each
                                // connection string.
                                UsageDatabase currentUsageDatabase = new UsageDatabase(sqlCommandTimeout, spUsageDatabase.Id, spUsageDatabase.DatabaseConnectionString);
                                if (currentUsageDatabase.IsVerified)
                                {
                                    listUsageDatabases.Add(currentUsageDatabase);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                //  Do nothing
                //  Cannot get to usage databases  
            }
        }
        /// <summary>
        /// Copies twelve named columns from the raw rows into a new table, keeping only the first
        /// row for each GroupTitle, then returns the result of SortDataTable on GroupTitle.
        /// Duplicates are found by exact, case-sensitive comparison through List.Contains, and the
        /// first occurrence in raw row order wins. For example, rows 'Owners' from site A,
        /// 'Members', then 'Owners' from site B give two rows, and the site A 'Owners' row is the
        /// one kept. Each lookup scans the list, so the cost grows with the square of the number of
        /// distinct titles.
        /// </summary>
        public static DataTable CleanDuplicateSharePointGroupsDataTable(DataTable dataTableRaw)
        {
            // A fresh schema is built instead of copying the raw table, so only these twelve
            // columns survive and any other raw column is dropped.
            DataTable dataTableClean = new DataTable();
            dataTableClean.Columns.Add("SiteGuid", typeof(Guid));
            dataTableClean.Columns.Add("WebGuid", typeof(Guid));
            dataTableClean.Columns.Add("GroupID", typeof(Int32));
            dataTableClean.Columns.Add("GroupTitle", typeof(String));
            dataTableClean.Columns.Add("WebTitle", typeof(String));
            dataTableClean.Columns.Add("WebServerRelativeUrl", typeof(String));
            dataTableClean.Columns.Add("WebAppUrl", typeof(String));
            dataTableClean.Columns.Add("FullUrl", typeof(String));
            dataTableClean.Columns.Add("SecurityGuid", typeof(Guid));
            dataTableClean.Columns.Add("DefinitionID", typeof(Int32));
            dataTableClean.Columns.Add("ConfigID", typeof(Int32));
            dataTableClean.Columns.Add("GroupMemberCount", typeof(Int32));

            // Titles already written to the clean table, in the same order as its rows.
            List<String> listGroupTitles = new List<String>(0);
            foreach (DataRow dataRow in dataTableRaw.Rows)
            {
                String groupTitle = dataRow.GetStringValue("GroupTitle");
                // Only an unseen title produces a row. Later rows with the same title are dropped
                // entirely, even when their site, web, ids or member count differ.
                if (!listGroupTitles.Contains(groupTitle))
                {
                    DataRow newRow = dataTableClean.NewRow();
                    newRow["SiteGuid"] = dataRow.GetGuidValue("SiteGuid");
                    newRow["WebGuid"] = dataRow.GetGuidValue("WebGuid");
                    newRow["GroupID"] = dataRow.GetIntValue("GroupID");
                    newRow["GroupTitle"] = dataRow.GetStringValue("GroupTitle");
                    newRow["WebTitle"] = dataRow.GetStringValue("WebTitle");
                    newRow["WebServerRelativeUrl"] = dataRow.GetStringValue("WebServerRelativeUrl");
                    newRow["WebAppUrl"] = dataRow.GetStringValue("WebAppUrl");
                    newRow["FullUrl"] = dataRow.GetStringValue("FullUrl");
                    newRow["SecurityGuid"] = dataRow.GetGuidValue("SecurityGuid");
                    newRow["DefinitionID"] = dataRow.GetIntValue("DefinitionID");
                    newRow["ConfigID"] = dataRow.GetIntValue("ConfigID");
                    newRow["GroupMemberCount"] = dataRow.GetIntValue("GroupMemberCount");
                    dataTableClean.Rows.Add(newRow);
                    // The title is recorded only after its row is added, so each title in the list
                    // has exactly one row in the clean table.
                    listGroupTitles.Add(groupTitle);
                }
            }
            // SortDataTable returns a table that replaces the local reference, and that
            // replacement is what is returned.
            dataTableClean = dataTableClean.SortDataTable("GroupTitle");
            return dataTableClean;
        }
        /// <summary>
        /// Produces one row per distinct UserLogin, skipping logins that contain any of three fixed
        /// fragments, then returns the result of SortDataTable on UserTitle. Both the fragment test
        /// and the duplicate test are ordinal and case-sensitive. The first row for a login in raw
        /// order supplies the site, web, title, e-mail and domain-group values that are kept.
        /// </summary>
        public static DataTable CleanDuplicateUsersDataTable(DataTable dataTableRaw)
        {
            // A fresh schema is built; only the columns assigned below receive values from the raw
            // rows.
            DataTable dataTableClean = new DataTable();
            dataTableClean.Columns.Add("SiteGuid", typeof(Guid));
            dataTableClean.Columns.Add("WebGuid", typeof(Guid));
            dataTableClean.Columns.Add("WebTitle", typeof(String));
            dataTableClean.Columns.Add("WebUrl", typeof(String));

            dataTableClean.Columns.Add("UserID", typeof(Int32));
            dataTableClean.Columns.Add("UserLogin", typeof(String));
            dataTableClean.Columns.Add("UserTitle", typeof(String));
            dataTableClean.Columns.Add("UserEmail", typeof(String));
            dataTableClean.Columns.Add("UserIsDomainGroup", typeof(Boolean));

            List<String> listUserLogins = new List<String>(0);
            foreach (DataRow dataRow in dataTableRaw.Rows)
            {
                String userLogin = dataRow.GetStringValue("UserLogin");
                String userTitle = dataRow.GetStringValue("UserTitle");
                String userEmail = dataRow.GetStringValue("UserEmail");
                // False is passed to the getter as the fallback value for UserIsDomainGroup.
                Boolean userIsDomainGroup = dataRow.GetBoolValue("UserIsDomainGroup", false);
                // The exclusion tests run before the duplicate test. An excluded login is never
                // recorded, so every occurrence of it is skipped.
                if (!userLogin.Contains("authenticated users")
                    && !userLogin.Contains("local service")
                    && !userLogin.Contains("SHAREPOINT\\system")
                    && !listUserLogins.Contains(userLogin)
                    )
                {
                    // The new row reuses the login, title, e-mail and domain-group values already
                    // read above, so what is stored is exactly what was compared.
                    DataRow newRow = dataTableClean.NewRow();
                    newRow["SiteGuid"] = dataRow.GetGuidValue("SiteGuid");
                    newRow["WebGuid"] = dataRow.GetGuidValue("WebGuid");
                    newRow["WebTitle"] = dataRow.GetStringValue("WebTitle");
                    newRow["UserID"] = dataRow.GetIntValue("UserID");
                    newRow["UserLogin"] = userLogin;
                    newRow["UserTitle"] = userTitle;
                    newRow["UserEmail"] = userEmail;
                    newRow["UserIsDomainGroup"] = userIsDomainGroup;
                    dataTableClean.Rows.Add(newRow);
                    // Recording the login after the row is added keeps the list and the table
                    // one-to-one.
                    listUserLogins.Add(userLogin);
                }
            }
            // The table returned by SortDataTable on UserTitle replaces the local and is what the
            // caller receives.
            dataTableClean = dataTableClean.SortDataTable("UserTitle");
            return dataTableClean;
        }

        /// <summary>
        /// Wraps each connection string as a usage database with a freshly generated Guid, because
        /// no farm object supplies an id, and appends the verified wrappers to UsageDatabases.
        /// Unverified wrappers are dropped without error. Existing entries are not checked, so a
        /// connection string that is already loaded gets a second wrapper, and every usage report
        /// below would then query that database twice. An empty list changes nothing.
        /// </summary>
        public void LoadUsageDatabases(List<String> listDatabaseConnectionStrings)
        {
            foreach (String databaseConnectionString in listDatabaseConnectionStrings)
            {
                UsageDatabase currentUsageDatabase = new UsageDatabase(this.SqlCommandTimeout, Guid.NewGuid(), databaseConnectionString);
                if (currentUsageDatabase.IsVerified)
                {
                    this.UsageDatabases.Add(currentUsageDatabase);
                }
            }
        }

        /// <summary>
        /// Marks UserHasPathAccess on the web given by siteGuid and parentWebGuid. When that web is
        /// a child row, it climbs to the child's own parent recursively. A root row ends the climb,
        /// because only child rows are followed further. For a chain root R, child A, child B, a
        /// call for A marks A in the child table, then recurses for R, marks R in the root table,
        /// finds no child row for R and stops. The climb assumes ParentWebGuid links end at a root
        /// or at a missing row; a cycle of child rows would recurse without end.
        /// </summary>
        private void SetParentRowPathAccessFlag(Guid siteGuid, Guid parentWebGuid, DataTable rootDataTable, DataTable childDataTable)
        {
            // Both tables are searched with the same filter. The two Guids are formatted into
            // quoted literals inside the DataTable.Select expression.
            DataRow[] arrayParentWebRows = rootDataTable.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
            DataRow[] arrayParentSubWebRows = childDataTable.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
            // A matching root row only receives the flag; nothing above a root web is looked up.
            if (arrayParentWebRows != null && arrayParentWebRows.Length > 0)
            {
                foreach (DataRow parentWebRow in arrayParentWebRows)
                {
                    parentWebRow["UserHasPathAccess"] = true;
                }
            }
            if (arrayParentSubWebRows != null && arrayParentSubWebRows.Length > 0)
            {
                // Each matching child row is flagged, and then its own SiteGuid and ParentWebGuid
                // drive the next level of the climb.
                foreach (DataRow parentSubWebRow in arrayParentSubWebRows)
                {
                    Guid tempSiteGuid = parentSubWebRow.GetGuidValue("SiteGuid");
                    Guid tempParentWebGuid = parentSubWebRow.GetGuidValue("ParentWebGuid");
                    parentSubWebRow["UserHasPathAccess"] = true;
                    this.SetParentRowPathAccessFlag(tempSiteGuid, tempParentWebGuid, rootDataTable, childDataTable);
                }
            }
        }

        /// <summary>
        /// Fills one table with the child webs under parentWebGuid in siteGuid by asking each
        /// loaded content database of the web application in turn. The web application must have an
        /// entry in ContentDatabasesByWebApp; otherwise the indexer throws KeyNotFoundException,
        /// and the finally still restores impersonation.
        /// </summary>
        public DataTable GetChildSites(Guid webAppGuid, Guid siteGuid, Guid parentWebGuid)
        {
            // Switches to the application pool identity for the database calls.
            // ReturnToImpersonatingCurrentUser in the finally runs on every exit, both after the
            // return and when an exception is rethrown.
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
                {
                    List<ContentDatabase> webAppContentDatabases = this.ContentDatabasesByWebApp[webAppGuid];
                    foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                    {
                        // Each database appends to the same table, so rows from several databases
                        // are merged in list order.
                        contentDatabase.FillChildSites(dataTableSites, siteGuid, parentWebGuid);
                    }
                    return dataTableSites;
                }
            }
            catch
            {
                // The bare rethrow passes the original exception on with its stack trace; the
                // finally below still runs before it leaves the method.
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Searches ContentDatabases linearly for the wrapper whose ID matches. It returns null
        /// when the database was never loaded, for example because it was offline, filtered out or
        /// its wrapper threw. The per-web and per-list methods below rely on that null to return an
        /// empty table.
        /// </summary>
        public ContentDatabase GetContentDatabase(Guid contentDatabaseGuid)
        {
            return this.ContentDatabases.FirstOrDefault(o => o.ID == contentDatabaseGuid);
        }

        /// <summary>
        /// Collects distinct audit-log users matching the login, name and e-mail filters. Only
        /// databases for which ContainsSites(listSites) is true are queried, and listSites is
        /// passed on to each of them. Unlike the ProcessOptions methods, this method makes no
        /// separate pass per web application.
        /// </summary>
        public DataTable GetAuditLogDistinctUsers(String accountLogin, String accountName, String accountEmail, List<Guid> listSites)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();

            try
            {
                using (DataTable tableContributions = new DataTable("SPEMDataTable"))
                {
                    // Databases that hold none of the listed sites are skipped, so the table only
                    // receives rows from databases that report a match.
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(listSites))
                        {
                            contentDatabase.FillAuditLogDistinctUsers(accountLogin, accountName, accountEmail, tableContributions, listSites);
                        }
                    }
                    return tableContributions;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// With processOptions null, every loaded database is queried without any site restriction.
        /// Otherwise two passes append to one table. The first pass queries each database of each
        /// listed web application without a site restriction. The second queries each database that
        /// ContainsSites reports for processOptions.Sites, restricted to those sites. A database
        /// that belongs to a listed web application and also holds a listed site is queried in both
        /// passes.
        /// </summary>
        public DataTable GetDatabaseDistinctUsers(String accountLogin, String accountName, String accountEmail, ProcessOptions processOptions = null)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable tableContributions = new DataTable("SPEMDataTable"))
                {
                    if (processOptions != null)
                    {
                        // Databases are matched to web applications by each wrapper's
                        // WebApplicationGuid, not through ContentDatabasesByWebApp. An id with no
                        // loaded databases therefore yields nothing instead of throwing.
                        foreach (Guid webAppGuid in processOptions.WebApplications)
                        {
                            // set the correct webApp Users
                            var webAppContentDatabases = from o in this.ContentDatabases
                                                         where o.WebApplicationGuid == webAppGuid
                                                         select o;
                            foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                            {
                                contentDatabase.FillDatabaseDistinctUsers(accountLogin, accountName, accountEmail, tableContributions);
                            }
                        }
                        // The selected-site pass runs over all loaded databases, and it runs even
                        // when the web-application list is empty.
                        foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                        {
                            if (contentDatabase.ContainsSites(processOptions.Sites))
                            {
                                contentDatabase.FillDatabaseDistinctUsers(accountLogin, accountName, accountEmail, tableContributions, processOptions.Sites);
                            }
                        }
                    }
                    else
                    {
                        // includes all sites and all webApps
                        foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                        {
                            // With no ProcessOptions, the only scope is the set of databases the
                            // constructor loaded.
                            contentDatabase.FillDatabaseDistinctUsers(accountLogin, accountName, accountEmail, tableContributions);
                        }
                    }
                    return tableContributions;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Builds a data set of root and child webs and flags each web row for the account: whether
        /// it is a site collection administrator, whether it has access or limited access, and
        /// whether the web only lies on the path to a web it can reach. The steps run in a fixed
        /// order: fill the tables, relate them, apply administrator grants, apply role grants, copy
        /// grants to related webs, then flag ancestors. Later steps read flags written by earlier
        /// ones, so reordering them changes the result.
        /// </summary>
        public DataSet GetFarmSecurityAccountSites(SecurityMember member, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            // The group lookup below already runs under the pool identity. It sits inside the
            // try, so the finally switches back to the caller also when it throws.
            revert.UseAppPoolIdentity();
            try
            {
                // If user is a Sharepoint user, get AD Groups
                String[] groups = null;
                // Groups stays null for a member that is neither SecurityUser nor SecurityGroup,
                // and that null is passed unchanged to FillSecurityAccountSites.
                if (member is SecurityUser)
                {
                    SecurityUser securityUser = (SecurityUser)member;
                    groups = securityUser.GetGroups();
                }
                else if (member is SecurityGroup)
                {
                    SecurityGroup securityGroup = (SecurityGroup)member;
                    groups = securityGroup.GetGroups();
                }

                // Every fill call writes into the tables named RootSites, ChildSites, UserSites
                // and AdminSites of this one data set, so the results of all databases accumulate
                // in the same four tables.
                using (DataSet dataSetQueryResults = new DataSet("SPEMDataSet"))
                {
                    // Web-application pass: each database of a listed web application fills all
                    // four tables without a site restriction.
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSites("RootSites", "ChildSites", dataSetQueryResults);
                            contentDatabase.FillSecurityAccountSites(member.Login, groups, "UserSites", dataSetQueryResults);
                            contentDatabase.FillSiteCollectionAdmins(member.Login, "AdminSites", dataSetQueryResults);
                        }
                    }
                    // Selected-site pass: databases holding selected sites fill the same four
                    // tables, restricted to processOptions.Sites. Both passes can add rows for the
                    // same database.
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSites("RootSites", "ChildSites", dataSetQueryResults, processOptions.Sites);
                            contentDatabase.FillSecurityAccountSites(member.Login, groups, "UserSites", dataSetQueryResults, processOptions.Sites);
                            contentDatabase.FillSiteCollectionAdmins(member.Login, "AdminSites", dataSetQueryResults, processOptions.Sites);
                        }
                    }

                    // The tables are looked up by name after filling. DataSet.Tables returns null
                    // for a name that no fill call created, for example when no database was
                    // queried.
                    DataTable dataTableRootSites = dataSetQueryResults.Tables["RootSites"];
                    DataTable dataTableChildSites = dataSetQueryResults.Tables["ChildSites"];
                    DataTable dataTableUserSites = dataSetQueryResults.Tables["UserSites"];
                    DataTable dataTableAdminSites = dataSetQueryResults.Tables["AdminSites"];

                    // By argument order, these relations link admin rows to root rows on SiteGuid,
                    // and link root and child rows to child rows on SiteGuid plus WebGuid against
                    // ParentWebGuid for the web tree. The same keys against SecurityGuid feed the
                    // two inherited relations, and grant rows are linked to root and child rows on
                    // SiteGuid plus WebGuid. The GetChildRows calls below look these names up, so
                    // each relation name here must match its lookup.
                    dataSetQueryResults.AddDataRelation("SiteGuid", "SiteGuid", "SiteCollectionAdmins", dataTableAdminSites, dataTableRootSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "ParentWebGuid", "RootChildren", dataTableRootSites, dataTableChildSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "ParentWebGuid", "ChildChildren", dataTableChildSites, dataTableChildSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "SecurityGuid", "RootInheritedWebChildren", dataTableRootSites, dataTableChildSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "SecurityGuid", "ChildInheritedWebChildren", dataTableChildSites, dataTableChildSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "WebGuid", "UserRootWebChildren", dataTableUserSites, dataTableRootSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "WebGuid", "UserChildWebChildren", dataTableUserSites, dataTableChildSites);

                    // Administrator grants: each root row of a site that has an admin row gets
                    // UserIsSiteAdmin and UserHasAccess set to true. So does each child row of
                    // that site found by Select on SiteGuid.
                    foreach (DataRow siteAdminRow in dataTableAdminSites.Rows)
                    {
                        DataRow[] AdminSites = siteAdminRow.GetChildRows("SiteCollectionAdmins");
                        foreach (DataRow siteRootRows in AdminSites)
                        {
                            Guid siteGuid = siteRootRows.GetGuidValue("SiteGuid");
                            siteRootRows["UserIsSiteAdmin"] = true;     // Root site row in Verbose table
                            siteRootRows["UserHasAccess"] = true;
                            // Child rows are found with a filter rather than a relation, because
                            // admin rows are related only to the root table.
                            DataRow[] siteChildRows = dataTableChildSites.Select(String.Format("SiteGuid = '{0}'", siteGuid));
                            foreach (DataRow siteChildRow in siteChildRows)
                            {
                                siteChildRow["UserIsSiteAdmin"] = true;  // Child site row in Verbose table
                                siteChildRow["UserHasAccess"] = true;
                            }
                        }
                    }

                    // Direct grants: each grant row flags its related root and child web rows. The
                    // role title 'Limited Access', compared case-sensitively, sets
                    // UserHasLimitedAccess; any other title sets UserHasAccess. A web with several
                    // grant rows can end up with both flags true.
                    foreach (DataRow userRootRow in dataTableUserSites.Rows)
                    {
                        String role = userRootRow.GetStringValue("RoleTitle");
                        DataRow[] UserWebsRow = userRootRow.GetChildRows("UserRootWebChildren");
                        foreach (DataRow tempWebRow in UserWebsRow)
                        {
                            if (role.Equals("Limited Access"))
                            {
                                tempWebRow["UserHasLimitedAccess"] = true;   // Root web row in Verbose table
                            }
                            else
                            {
                                tempWebRow["UserHasAccess"] = true;          // Root web row in Verbose table
                            }
                        }
                        foreach (DataRow tempSubWebRow in userRootRow.GetChildRows("UserChildWebChildren"))
                        {
                            if (role.Equals("Limited Access"))
                            {
                                tempSubWebRow["UserHasLimitedAccess"] = true; // Child web row in Verbose table
                            }
                            else
                            {
                                tempSubWebRow["UserHasAccess"] = true;        // Child web row in Verbose table
                            }
                        }
                    }

                    // From root webs, a row with either flag copies both its flag values onto each
                    // child row related through RootInheritedWebChildren, overwriting what that
                    // child had. A root with only limited access therefore writes UserHasAccess
                    // false onto those children.
                    foreach (DataRow tableRow in dataTableRootSites.Rows)
                    {
                        Boolean userHasAccess = tableRow.GetBoolValue("UserHasAccess", false);
                        Boolean userHasLimitedAccess = tableRow.GetBoolValue("UserHasLimitedAccess", false);
                        if (userHasAccess || userHasLimitedAccess)
                        {
                            DataRow[] inheritedWebRows = tableRow.GetChildRows("RootInheritedWebChildren");
                            foreach (DataRow inheritedWebRow in inheritedWebRows)
                            {
                                inheritedWebRow["UserHasAccess"] = userHasAccess;
                                inheritedWebRow["UserHasLimitedAccess"] = userHasLimitedAccess;
                            }
                        }
                    }

                    // Among child webs the copy works the same way, but in table order and one
                    // level per row. A row flagged by another row in this loop passes its flags on
                    // further only if it is visited after it was flagged.
                    foreach (DataRow tableRow in dataTableChildSites.Rows)
                    {
                        Boolean userHasAccess = tableRow.GetBoolValue("UserHasAccess", false);
                        Boolean userHasLimitedAccess = tableRow.GetBoolValue("UserHasLimitedAccess", false);
                        if (userHasAccess || userHasLimitedAccess)
                        {
                            DataRow[] inheritedWebRows = tableRow.GetChildRows("ChildInheritedWebChildren");
                            foreach (DataRow inheritedWebRow in inheritedWebRows)
                            {
                                inheritedWebRow["UserHasAccess"] = userHasAccess;
                                inheritedWebRow["UserHasLimitedAccess"] = userHasLimitedAccess;
                            }
                            /// need to reset all parent webs when user has direct acess to a child, other wise it will not build a correct tree
                            Guid siteGuid = tableRow.GetGuidValue("SiteGuid");
                            Guid parentWebGuid = tableRow.GetGuidValue("ParentWebGuid");
                            // The current row's parent can be the root web or another child, so
                            // both tables are searched. This block repeats the body of
                            // SetParentRowPathAccessFlag for the current row's parent.
                            DataRow[] parentWebRows = dataTableRootSites.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
                            DataRow[] parentSubWebRows = dataTableChildSites.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
                            if (parentWebRows != null && parentWebRows.Length > 0)
                            {
                                foreach (DataRow parentWebRow in parentWebRows)
                                {
                                    parentWebRow["UserHasPathAccess"] = true;
                                }
                            }
                            // Only a parent found in the child table needs the recursive climb; a
                            // parent found in the root table ends the path.
                            if (parentSubWebRows != null && parentSubWebRows.Length > 0)
                            {
                                foreach (DataRow tempParentRow in parentSubWebRows)
                                {
                                    Guid tempSiteGuid = tempParentRow.GetGuidValue("SiteGuid");
                                    Guid tempParentWebGuid = tempParentRow.GetGuidValue("ParentWebGuid");
                                    tempParentRow["UserHasPathAccess"] = true;
                                    this.SetParentRowPathAccessFlag(tempSiteGuid, tempParentWebGuid, dataTableRootSites, dataTableChildSites);
                                }
                            }
                        }
                    }
                    // The data set goes back with its relations in place, so the same relation
                    // names can be used to walk the tree.
                    return dataSetQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }

        }

        /// <summary>
        /// Runs the same flag pipeline as GetFarmSecurityAccountSites for a SharePoint group name,
        /// without the administrator step. It fills RootSites, ChildSites and SharePointGroupSites,
        /// relates them, applies the group's role grants, copies grants to related webs, then flags
        /// ancestors with UserHasPathAccess. Its relations key on a single web id column, whereas
        /// the account version also keys on SiteGuid. The ancestor lookups here still filter on
        /// both SiteGuid and WebGuid.
        /// </summary>
        public DataSet GetFarmSharePointGroupSites(String groupName, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataSet dataSetQueryResults = new DataSet("FarmSharePointGroups"))
                {
                    // Web-application pass: all sites and all group grant rows of each database of
                    // a listed web application.
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSites("RootSites", "ChildSites", dataSetQueryResults);
                            contentDatabase.FillSharePointGroupSites(groupName, "SharePointGroupSites", dataSetQueryResults);
                        }
                    }

                    // Selected-site pass: the same two fills, restricted to processOptions.Sites,
                    // appended to the same tables.
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSites("RootSites", "ChildSites", dataSetQueryResults, processOptions.Sites);
                            contentDatabase.FillSharePointGroupSites(groupName, "SharePointGroupSites", dataSetQueryResults, processOptions.Sites);
                        }
                    }

                    DataTable tableRootSites = dataSetQueryResults.Tables["RootSites"];
                    DataTable tableChildSites = dataSetQueryResults.Tables["ChildSites"];
                    DataTable tableGroupSites = dataSetQueryResults.Tables["SharePointGroupSites"];

                    // These relations use WebGuid alone, so grant rows are matched to web rows by
                    // web id without looking at the site.
                    dataSetQueryResults.AddDataRelation("WebGuid", "ParentWebGuid", "RootChildren", tableRootSites, tableChildSites);
                    dataSetQueryResults.AddDataRelation("WebGuid", "ParentWebGuid", "ChildChildren", tableChildSites, tableChildSites);
                    dataSetQueryResults.AddDataRelation("WebGuid", "SecurityGuid", "RootInheritedWebChildren", tableRootSites, tableChildSites);
                    dataSetQueryResults.AddDataRelation("WebGuid", "SecurityGuid", "ChildInheritedWebChildren", tableChildSites, tableChildSites);
                    dataSetQueryResults.AddDataRelation("WebGuid", "WebGuid", "UserRootWebChildren", tableGroupSites, tableRootSites);
                    dataSetQueryResults.AddDataRelation("WebGuid", "WebGuid", "UserChildWebChildren", tableGroupSites, tableChildSites);

                    // Each group grant row flags its related root and child webs: 'Limited Access'
                    // gives UserHasLimitedAccess, and any other role title gives UserHasAccess.
                    foreach (DataRow tableSPGroupRow in tableGroupSites.Rows)
                    {
                        String role = tableSPGroupRow.GetStringValue("RoleTitle");
                        foreach (DataRow tempWebRow in tableSPGroupRow.GetChildRows("UserRootWebChildren"))
                        {
                            if (role.Equals("Limited Access"))
                            {
                                tempWebRow["UserHasLimitedAccess"] = true;     // DataTable 0
                            }
                            else
                            {
                                tempWebRow["UserHasAccess"] = true;            // DataTable 0
                            }
                        }
                        foreach (DataRow tempSubWebRow in tableSPGroupRow.GetChildRows("UserChildWebChildren"))
                        {
                            if (role.Equals("Limited Access"))
                            {
                                tempSubWebRow["UserHasLimitedAccess"] = true;  // DataTable 1                              
                            }
                            else
                            {
                                tempSubWebRow["UserHasAccess"] = true;         // DataTable 1
                            }
                        }
                    }

                    // Root webs with any grant copy both flag values onto the child webs related
                    // through RootInheritedWebChildren.
                    foreach (DataRow tableRow in tableRootSites.Rows)
                    {
                        Boolean userHasAccess = tableRow.GetBoolValue("UserHasAccess", false);
                        Boolean userHasLimitedAccess = tableRow.GetBoolValue("UserHasLimitedAccess", false);
                        if (userHasAccess || userHasLimitedAccess)
                        {
                            DataRow[] inheritedWebRows = tableRow.GetChildRows("RootInheritedWebChildren");
                            foreach (DataRow inheritedWebRow in inheritedWebRows)
                            {
                                inheritedWebRow["UserHasAccess"] = userHasAccess;          // DataTable 0
                                inheritedWebRow["UserHasLimitedAccess"] = userHasLimitedAccess; // DataTable 0
                            }
                        }
                    }


                    // Child webs copy their flags the same way, in child-table order, and then
                    // mark their ancestors.
                    foreach (DataRow tableRow in tableChildSites.Rows)
                    {
                        Boolean userHasAccess = tableRow.GetBoolValue("UserHasAccess", false);
                        Boolean userHasLimitedAccess = tableRow.GetBoolValue("UserHasLimitedAccess", false);
                        if (userHasAccess || userHasLimitedAccess)
                        {
                            DataRow[] inheritedWebRows = tableRow.GetChildRows("ChildInheritedWebChildren");
                            foreach (DataRow inheritedWebRow in inheritedWebRows)
                            {
                                inheritedWebRow["UserHasAccess"] = userHasAccess;          // DataTable 1
                                inheritedWebRow["UserHasLimitedAccess"] = userHasLimitedAccess; // DataTable 1
                            }
                            /// need to reset all parent webs when user has direct acess to a child, other wise it will not build a correct tree
                            Guid siteGuid = tableRow.GetGuidValue("SiteGuid");
                            Guid parentWebGuid = tableRow.GetGuidValue("ParentWebGuid");
                            // Parent lookup as in the account method: the root table is only
                            // flagged, while each parent found in the child table is flagged and
                            // then climbed recursively.
                            DataRow[] parentWebRows = tableRootSites.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
                            DataRow[] parentSubWebRows = tableChildSites.Select(String.Format("SiteGuid = '{0}' AND WebGuid = '{1}'", siteGuid, parentWebGuid));
                            if (parentWebRows != null && parentWebRows.Length > 0)
                            {
                                foreach (DataRow parentWebRow in parentWebRows)
                                {
                                    parentWebRow["UserHasPathAccess"] = true;
                                }
                            }
                            if (parentSubWebRows != null && parentSubWebRows.Length > 0)
                            {
                                foreach (DataRow tempParentRow in parentSubWebRows)
                                {
                                    Guid tempSiteGuid = tempParentRow.GetGuidValue("SiteGuid");
                                    Guid tempParentWebGuid = tempParentRow.GetGuidValue("ParentWebGuid");
                                    tempParentRow["UserHasPathAccess"] = true;
                                    this.SetParentRowPathAccessFlag(tempSiteGuid, tempParentWebGuid, tableRootSites, tableChildSites);
                                }
                            }
                        }
                    }
                    return dataSetQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Gathers members of the named SharePoint group into one table. The first pass covers
        /// every database of each listed web application; the second covers databases holding
        /// selected sites, with the site list passed on. Rows are appended in that order and are
        /// not de-duplicated here.
        /// </summary>
        public DataTable GetFarmSharePointGroupMembers(String groupName, ProcessOptions processOptions)
        {

            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable groupMembersTable = new DataTable("SPEMDataTable"))
                {
                    // Databases of web applications that were not loaded at construction are
                    // absent from ContentDatabases, so a listed id for such a web application
                    // contributes no rows.
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSharePointGroupMembers(groupName, groupMembersTable);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSharePointGroupMembers(groupName, groupMembersTable, processOptions.Sites);
                        }
                    }
                    return groupMembersTable;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Appends, database by database, the site access rows for the named group, using the same
        /// web-application pass followed by the selected-site pass as the other ProcessOptions
        /// queries.
        /// </summary>
        public DataTable GetFarmSharePointGroupSiteAccess(String groupName, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable tableSPGroupAccess = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSharePointGroupSiteAccess(groupName, tableSPGroupAccess);
                        }
                    }

                    // The selected-site pass passes processOptions.Sites on, so each of these
                    // databases limits itself to the chosen sites.
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSharePointGroupSiteAccess(groupName, tableSPGroupAccess, processOptions.Sites);
                        }
                    }
                    return tableSPGroupAccess;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Lists root sites from every loaded database with no web-application or site filter. The
        /// result covers only what the constructor loaded, so a restrictive load filter narrows it
        /// to the permitted web applications.
        /// </summary>
        public DataTable GetFarmSiteCollectionsAll()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.FillRootSitesAll(dataTableSites);
                    }
                    return dataTableSites;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Lists the SharePoint groups through which the account, or any of its directory groups,
        /// has access. The group lookup runs under the pool identity, inside the try whose finally
        /// switches back.
        /// </summary>
        public DataTable GetFarmAccountSharePointGroupsAccess(SecurityMember member, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            // The groups are resolved once, and the same array is handed to every database call,
            // so the lookup finishes before any database is queried.
            revert.UseAppPoolIdentity();
            try
            {
                // If user is a Sharepoint user, get AD Groups
                String[] groups = null;
                if (member is SecurityUser)
                {
                    SecurityUser securityUser = (SecurityUser)member;
                    groups = securityUser.GetGroups();
                }
                else if (member is SecurityGroup)
                {
                    SecurityGroup securityGroup = (SecurityGroup)member;
                    groups = securityGroup.GetGroups();
                }

                using (DataTable tableSPGroupAccess = new DataTable("SPEMDataTable"))
                {
                    // Rows from the web-application pass and the selected-site pass accumulate in
                    // one table, in that order.
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillAccountSharePointGroupsAccess(member.Login, groups, tableSPGroupAccess);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillAccountSharePointGroupsAccess(member.Login, groups, tableSPGroupAccess, processOptions.Sites);
                        }
                    }
                    return tableSPGroupAccess;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }


        /// <summary>
        /// Collects the rows FillAccountDirectAccess returns for the account login and its resolved
        /// groups, over the same two passes as the group-access query.
        /// </summary>
        public DataTable GetFarmAccountDirectAccess(SecurityMember member, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                // If user is a Sharepoint user, get AD Groups
                String[] groups = null;
                // A member of any other subtype leaves groups null. The member itself must be
                // non-null, because member.Login is read for every database queried.
                if (member is SecurityUser)
                {
                    SecurityUser securityUser = (SecurityUser)member;
                    groups = securityUser.GetGroups();
                }
                else if (member is SecurityGroup)
                {
                    SecurityGroup securityGroup = (SecurityGroup)member;
                    groups = securityGroup.GetGroups();
                }

                using (DataTable tableSPGroupAccess = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            // The login and the group array go to each database unchanged; the
                            // local table name is shared with the group-access method but holds
                            // this query's rows.
                            contentDatabase.FillAccountDirectAccess(member.Login, groups, tableSPGroupAccess);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillAccountDirectAccess(member.Login, groups, tableSPGroupAccess, processOptions.Sites);
                        }
                    }
                    return tableSPGroupAccess;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Lists site collection administrators through the FillSiteCollectionAdmins overload that
        /// takes no login, unlike the account-specific overload used in
        /// GetFarmSecurityAccountSites.
        /// </summary>
        public DataTable GetSiteCollectionAdmins(ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable siteCollectionAdmins = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSiteCollectionAdmins(siteCollectionAdmins);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSiteCollectionAdmins(siteCollectionAdmins, processOptions.Sites);
                        }
                    }
                    return siteCollectionAdmins;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Finds the wrapper of the list's content database through
        /// list.ParentWeb.Site.ContentDatabase.Id and asks it for every item of that list. When
        /// that database was not loaded, an empty DataTable with no columns comes back, so callers
        /// must not assume a schema.
        /// </summary>
        public DataTable GetSiteListItemsAll(String titleColName, SPList list, Guid webGuid, Guid siteGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                // The list's parent web, site and database are read after the identity switch, so
                // these object-model reads also run under the pool identity.
                ContentDatabase contentDatabase = this.GetContentDatabase(list.ParentWeb.Site.ContentDatabase.Id);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteListItemsAll(titleColName, list.ID, webGuid, siteGuid);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Takes the content database id directly instead of a list object and delegates to that
        /// wrapper. An unknown id yields an empty table with no columns.
        /// </summary>
        public DataTable GetSiteListItemsSPGroupAccessAll(Boolean userIsSiteAdmin, String groupName, Guid listGuid, Guid contentDatabaseGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                ContentDatabase contentDatabase = this.GetContentDatabase(contentDatabaseGuid);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteListItemsSPGroupAccessAll(userIsSiteAdmin, groupName, listGuid);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Like the group variant, but forwards the title column name and the security member so
        /// the wrapper can evaluate that member's access to the list's items. An unknown database
        /// id yields an empty, column-less table.
        /// </summary>
        public DataTable GetSiteListItemsUserAccessAll(Boolean userIsSiteAdmin, String titleColName, SecurityMember member, Guid listGuid, Guid contentDatabaseGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                ContentDatabase contentDatabase = this.GetContentDatabase(contentDatabaseGuid);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteListItemsUserAccessAll(userIsSiteAdmin, titleColName, member, listGuid);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Lists the lists of one web, using the wrapper of the content database of the web's site
        /// collection. If that database is not loaded, the result is an empty table.
        /// </summary>
        public DataTable GetSiteLists(SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                ContentDatabase contentDatabase = this.GetContentDatabase(web.Site.ContentDatabase.Id);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteLists(web);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Collects role assignments for roleName across the two passes, with the three show flags
        /// forwarded unchanged to every database. It returns the table passed through SortDataTable
        /// on WebTitle.
        /// </summary>
        public DataTable GetSiteRole(String roleName, Boolean showSPGroups, Boolean showSecUsers, Boolean showSecGroups, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataSet = new DataTable("SPEMDataSet"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSiteRole(roleName, showSPGroups, showSecUsers, showSecGroups, dataSet);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSiteRole(roleName, showSPGroups, showSecUsers, showSecGroups, dataSet, processOptions.Sites);
                        }
                    }

                    // The returned table is the one produced by SortDataTable on WebTitle, not the
                    // merged table itself.
                    return dataSet.SortDataTable("WebTitle");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Returns list access for the named SharePoint group inside one web, from the wrapper of
        /// that web's content database, or an empty table when it is not loaded.
        /// </summary>
        public DataTable GetSiteSPGroupListAccess(String groupName, SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                ContentDatabase contentDatabase = this.GetContentDatabase(web.Site.ContentDatabase.Id);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteSPGroupListAccess(groupName, web);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Returns list access for the member inside one web, resolved the same way through the
        /// web's content database id.
        /// </summary>
        public DataTable GetSiteUserListsAccess(SecurityMember member, SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                ContentDatabase contentDatabase = this.GetContentDatabase(web.Site.ContentDatabase.Id);
                if (contentDatabase == null)
                {
                    return new DataTable();
                }
                return contentDatabase.GetSiteUserListsAccess(member, web);
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Collects the properties of the account login as a site user across both passes, then
        /// returns the result of SortDataTable on WebTitle.
        /// </summary>
        public DataTable GetSiteUserProps(String accountLogin, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTable = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        // set the correct webApp Users
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSiteUserProps(accountLogin, dataTable);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSiteUserProps(accountLogin, dataTable, processOptions.Sites);
                        }
                    }
                    return dataTable.SortDataTable("WebTitle");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Merges the file types of all loaded databases into one table, removes duplicates with a
        /// SortedList keyed on the value, and builds a result holding a blank row followed by the
        /// distinct types in sorted order. For database rows 'pdf', 'docx', 'pdf' the result is '',
        /// 'docx', 'pdf'.
        /// </summary>
        public DataTable GetUniqueFileExtensions(UserFeature userFeature)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataUniqueExtensions = new DataTable("UniqueFileExtensions"))
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.FillUniqueFileExtensions(dataUniqueExtensions);
                    }
                    // SortedList orders its keys with the default string comparer, which is
                    // culture-sensitive. ContainsKey guards Add, which would throw on a duplicate
                    // key.
                    SortedList<String, String> sortedList = new SortedList<String, String>(0);
                    foreach (DataRow dataRow in dataUniqueExtensions.Rows)
                    {
                        String fileType = dataRow.GetStringValue("FileType");
                        if (!sortedList.ContainsKey(fileType))
                        {
                            sortedList.Add(fileType, fileType);
                        }
                    }
                    // The result starts from CloneDataTableStructure of the merged table; the only
                    // rows added to it are the blank one and the sorted values below.
                    using (DataTable dataTable = dataUniqueExtensions.CloneDataTableStructure())
                    {
                        // The blank row is added before the loop, so it always comes first, ahead
                        // of every sorted value.
                        DataRow dataRowBlank = dataTable.NewRow();
                        dataRowBlank["FileType"] = "";
                        dataTable.Rows.Add(dataRowBlank);
                        foreach (String fileType in sortedList.Values)
                        {
                            DataRow dataRow = dataTable.NewRow();
                            dataRow["FileType"] = fileType;
                            dataTable.Rows.Add(dataRow);
                        }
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
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Builds the same blank-first, sorted, distinct list as GetUniqueFileExtensions, but from
        /// each database's RoleName column. For rows 'Read', 'Contribute', 'Read' the result is '',
        /// 'Contribute', 'Read'.
        /// </summary>
        public DataTable GetUniqueRoles(UserFeature userFeature)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataUniqueRoles = new DataTable("UniqueRoles"))
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.FillUniqueRoles(dataUniqueRoles);
                    }
                    // Keys are the role names themselves, so duplicates from different databases
                    // collapse into one entry before the output is built.
                    SortedList<String, String> sortedList = new SortedList<String, String>(0);
                    foreach (DataRow dataRow in dataUniqueRoles.Rows)
                    {
                        String roleName = dataRow.GetStringValue("RoleName");
                        if (!sortedList.ContainsKey(roleName))
                        {
                            sortedList.Add(roleName, roleName);
                        }
                    }
                    using (DataTable dataTable = dataUniqueRoles.CloneDataTableStructure())
                    {
                        DataRow dataRowBlank = dataTable.NewRow();
                        dataRowBlank["RoleName"] = "";
                        dataTable.Rows.Add(dataRowBlank);
                        foreach (String roleName in sortedList.Values)
                        {
                            DataRow dataRow = dataTable.NewRow();
                            dataRow["RoleName"] = roleName;
                            dataTable.Rows.Add(dataRow);
                        }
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
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Lists every root site in the loaded databases of one web application and returns the
        /// result of SortDataTable on WebTitle. The web application must have an entry in
        /// ContentDatabasesByWebApp, otherwise the indexer throws.
        /// </summary>
        public DataTable GetWebApplicationSiteCollections(Guid webAppGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
                {
                    List<ContentDatabase> webAppContentDatabases = this.ContentDatabasesByWebApp[webAppGuid];
                    foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                    {
                        contentDatabase.FillRootSitesAll(dataTableSites);
                    }
                    return dataTableSites.SortDataTable("WebTitle");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Same as the single-argument overload, but prefix and listExcludedPrefixes are forwarded
        /// to each database to narrow which root sites are filled.
        /// </summary>
        public DataTable GetWebApplicationSiteCollections(String prefix, List<String> listExcludedPrefixes, Guid webAppGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
                {
                    List<ContentDatabase> webAppContentDatabases = this.ContentDatabasesByWebApp[webAppGuid];
                    foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                    {
                        contentDatabase.FillRootSites(prefix, listExcludedPrefixes, dataTableSites);
                    }
                    return dataTableSites.SortDataTable("WebTitle");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Fills RootSites and ChildSites with every site of one web application and links them
        /// through RootChildren and ChildChildren on SiteGuid plus WebGuid against ParentWebGuid.
        /// That lets a caller walk the web tree with GetChildRows.
        /// </summary>
        public DataSet GetWebApplicationSites(Guid webAppGuid)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataSet dataSetQueryResults = new DataSet("SPEMDataSet"))
                {
                    List<ContentDatabase> webAppContentDatabases = this.ContentDatabasesByWebApp[webAppGuid];
                    foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                    {
                        contentDatabase.FillSitesAll("RootSites", "ChildSites", dataSetQueryResults);
                    }
                    // As in the other data-set builders, these lookups return null for a table
                    // that no fill call created, for example when the web application's list of
                    // databases is empty.
                    DataTable dataTableRootSites = dataSetQueryResults.Tables["RootSites"];
                    DataTable dataTableChildSites = dataSetQueryResults.Tables["ChildSites"];

                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "ParentWebGuid", "RootChildren", dataTableRootSites, dataTableChildSites);
                    dataSetQueryResults.AddDataRelation("SiteGuid", "WebGuid", "SiteGuid", "ParentWebGuid", "ChildChildren", dataTableChildSites, dataTableChildSites);

                    dataTableRootSites = dataTableRootSites.SortDataTable("WebTitle");
                    dataTableChildSites = dataTableChildSites.SortDataTable("WebTitle");

                    return dataSetQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Collects sites reported by FillSitesSecurityInherit over the two usual passes, the
        /// web-application pass first and the selected-site pass after it.
        /// </summary>
        public DataTable GetSitesSecurityInherit(ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSitesSecurityInherit(dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSitesSecurityInherit(dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Counterpart of GetSitesSecurityInherit that gathers the rows from
        /// FillSitesSecurityUnique over the same two passes.
        /// </summary>
        public DataTable GetSitesSecurityUnique(ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillSitesSecurityUnique(dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillSitesSecurityUnique(dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Collects lists reported by FillListsSecurityInherit over the web-application pass, then
        /// the selected-site pass.
        /// </summary>
        public DataTable GetListsSecurityInherit(ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillListsSecurityInherit(dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillListsSecurityInherit(dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
        /// <summary>
        /// Counterpart for FillListsSecurityUnique, with the same two-pass scoping into one table.
        /// </summary>
        public DataTable GetListsSecurityUnique(ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillListsSecurityUnique(dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillListsSecurityUnique(dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Collects items reported by FillItemsSecurityInherit, forwarding titleColName to each
        /// database in both passes.
        /// </summary>
        public DataTable GetItemsSecurityInherit(String titleColName, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillItemsSecurityInherit(titleColName, dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillItemsSecurityInherit(titleColName, dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Counterpart for FillItemsSecurityUnique, forwarding titleColName in both passes.
        /// </summary>
        public DataTable GetItemsSecurityUnique(String titleColName, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.FillItemsSecurityUnique(titleColName, dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.FillItemsSecurityUnique(titleColName, dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Merges audit events from the databases that ContainsSites reports for listSites, each
        /// restricted to those sites, and returns the result of SortDataTable on EventDate.
        /// </summary>
        public DataTable GetAuditLogs(List<Guid> listSites)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable eventsTable = new DataTable("SPEMDataTable"))
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(listSites))
                        {
                            contentDatabase.FillAuditLog(eventsTable, listSites);
                        }
                    }
                    return eventsTable.SortDataTable("EventDate");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Refreshes the six summed totals by having each loaded wrapper reload its statistics and
        /// adding the results up again. The totals are zeroed first because the constructor already
        /// added each database once; without the reset, each call would add the figures on top of
        /// the old ones. Counts of web applications, databases and managed paths, and the farm age,
        /// keep the values the constructor set. An exception from one database leaves the totals
        /// partly summed.
        /// </summary>
        public void LoadFarmStats()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                this.SitesCount = 0;
                this.WebsCount = 0;
                this.ImmedAlertsCount = 0;
                this.SchedAlertsCount = 0;
                this.ContentDatabasesMaximumSiteCount = 0;
                this.ContentDatabasesWarningSiteCount = 0;
                foreach (ContentDatabase contentDb in this.ContentDatabases)
                {
                    // The wrapper's statistics are reloaded before they are read, so each sum uses
                    // fresh figures rather than those captured at construction.
                    contentDb.LoadDatabaseStats();
                    this.SitesCount += contentDb.SitesCount;
                    this.WebsCount += contentDb.WebsCount;
                    this.ImmedAlertsCount += contentDb.ImmedAlertsCount;
                    this.SchedAlertsCount += contentDb.SchedAlertsCount;
                    this.ContentDatabasesMaximumSiteCount += contentDb.MaximumSiteCount;
                    this.ContentDatabasesWarningSiteCount += contentDb.WarningSiteCount;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches documents by name, extension, size, state flags and created and modified date
        /// ranges across the two usual passes. Each wrapper receives docName, docExtension and
        /// docSize first, which is not the order of this method's own parameters.
        /// </summary>
        public DataTable SearchDocs(String docName, Boolean searchStatePublished, Boolean searchStateDrafts, Boolean searchStateVersions, Boolean searchStateDeleted, String docExtension, Int64 docSize, DateTime dateDocCreatedStart, DateTime dateDocCreatedEnd, DateTime dateDocModifiedStart, DateTime dateDocModifiedEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            DataTable tableQueryResults = new DataTable("SPEMDataTable");
            try
            {
                foreach (Guid webAppGuid in processOptions.WebApplications)
                {
                    var webAppContentDatabases = from o in this.ContentDatabases
                                                 where o.WebApplicationGuid == webAppGuid
                                                 select o;
                    foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                    {
                        contentDatabase.SearchDocs(docName, docExtension, docSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dateDocCreatedStart, dateDocCreatedEnd, dateDocModifiedStart, dateDocModifiedEnd, tableQueryResults);
                    }
                }
                foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                {
                    if (contentDatabase.ContainsSites(processOptions.Sites))
                    {
                        contentDatabase.SearchDocs(docName, docExtension, docSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, dateDocCreatedStart, dateDocCreatedEnd, dateDocModifiedStart, dateDocModifiedEnd, tableQueryResults, processOptions.Sites);
                    }
                }
                return tableQueryResults;
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Forwards the title, minimum item count, date ranges and list type ids with the fixed
        /// label 'Lists'; results from both passes collect in one table.
        /// </summary>
        public DataTable SearchLists(String title, Int32 minItemCount, DateTime dateCreatedStart, DateTime dateCreatedEnd, DateTime dateModifiedStart, DateTime dateModifiedEnd, List<Int32> listTypes, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.SearchLists(title, minItemCount, "Lists", dateCreatedStart, dateCreatedEnd, dateModifiedStart, dateModifiedEnd, dataTableQueryResults, listTypes);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.SearchLists(title, minItemCount, "Lists", dateCreatedStart, dateCreatedEnd, dateModifiedStart, dateModifiedEnd, dataTableQueryResults, listTypes, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches every loaded database for SharePoint groups by name, without ProcessOptions
        /// scoping.
        /// </summary>
        public DataTable SearchSharePointGroups(String groupName)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.SearchSharePointGroups(groupName, dataTableQueryResults);
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches site collection users by login, name and e-mail, using the fixed label
        /// 'UserProps', over both passes.
        /// </summary>
        public DataTable SearchSiteCollectionUsers(String accountLogin, String accountName, String accountEmail, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.SearchSiteCollectionUsers(accountLogin, accountName, accountEmail, "UserProps", dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.SearchSiteCollectionUsers(accountLogin, accountName, accountEmail, "UserProps", dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches site groups by name and member-count bounds; the bounds are forwarded unchanged
        /// to each database in both passes.
        /// </summary>
        public DataTable SearchSiteGroups(String groupName, Int32 minMembersCount, Int32 maxMembersCount, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.SearchSiteGroups(groupName, minMembersCount, maxMembersCount, dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.SearchSiteGroups(groupName, minMembersCount, maxMembersCount, dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches site roles by name, using the fixed label 'SiteRoles', over both passes.
        /// </summary>
        public DataTable SearchSiteRoles(String roleName, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.SearchSiteRoles(roleName, "SiteRoles", dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.SearchSiteRoles(roleName, "SiteRoles", dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Searches sites by title, URL and date range, using the fixed label 'Sites', over both
        /// passes.
        /// </summary>
        public DataTable SearchSites(String title, String url, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable dataTableQueryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.SearchSites(title, url, "Sites", dateStart, dateEnd, dataTableQueryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.SearchSites(title, url, "Sites", dateStart, dateEnd, dataTableQueryResults, processOptions.Sites);
                        }
                    }
                    return dataTableQueryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Gathers document storage rows for minSize and the state flags over the two usual passes.
        /// It then orders them through SortDataTable with 'ItemSizeB DESC' and caps the result at
        /// 5000 rows.
        /// </summary>
        public DataTable ReportStorageDocuments(UInt64 minSize, Boolean searchStatePublished, Boolean searchStateDrafts, Boolean searchStateVersions, Boolean searchStateDeleted, ProcessOptions processOptions, UserFeature userFeature)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();

            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.ReportStorageDocuments(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.ReportStorageDocuments(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults, processOptions.Sites);
                        }
                    }
                    // With more than 5000 rows, the first 5000 rows of the ordered table are
                    // copied into a table built by CloneDataTableStructure from the unsorted
                    // results. Copying ItemArray relies on both tables having the same column
                    // order. For 7200 rows the caller receives rows 0 to 4999 of the ordered
                    // table; for 5000 or fewer it receives the ordered table itself.
                    using (DataTable tempQueryResults = queryResults.SortDataTable("ItemSizeB DESC"))
                    {
                        if (tempQueryResults.Rows.Count > 5000)
                        {
                            DataTable resultsLimited = queryResults.CloneDataTableStructure();
                            for (Int32 tempCounter = 0; tempCounter < 5000; tempCounter++)
                            {
                                resultsLimited.Rows.Add(tempQueryResults.Rows[tempCounter].ItemArray);
                            }
                            return resultsLimited;
                        }
                        else
                        {
                            // Return DataTable
                            return tempQueryResults;
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Gathers list storage rows for minSize and the state flags over both passes, with no
        /// ordering or row cap.
        /// </summary>
        public DataTable ReportStorageLists(UInt64 minSize, Boolean searchStatePublished, Boolean searchStateDrafts, Boolean searchStateVersions, Boolean searchStateDeleted, ProcessOptions processOptions, UserFeature userFeature)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable queryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.ReportStorageLists(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.ReportStorageLists(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults, processOptions.Sites);
                        }
                    }
                    return queryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Gathers site collection storage rows over both passes, with no ordering or row cap.
        /// </summary>
        public DataTable ReportStorageSiteCollections(UInt64 minSize, Boolean searchStatePublished, Boolean searchStateDrafts, Boolean searchStateVersions, Boolean searchStateDeleted, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            try
            {
                using (DataTable queryResults = new DataTable("SPEMDataTable"))
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.ReportStorageSiteCollections(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.ReportStorageSiteCollections(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults, processOptions.Sites);
                        }
                    }
                    return queryResults;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                revert.ReturnToImpersonatingCurrentUser();
            }
        }

        /// <summary>
        /// Gathers site storage rows over both passes into one table and returns it as filled,
        /// without sorting.
        /// </summary>
        public DataTable ReportStorageSites(UInt64 minSize, Boolean searchStatePublished, Boolean searchStateDrafts, Boolean searchStateVersions, Boolean searchStateDeleted, ProcessOptions processOptions, UserFeature userFeature)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();

            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (Guid webAppGuid in processOptions.WebApplications)
                    {
                        var webAppContentDatabases = from o in this.ContentDatabases
                                                     where o.WebApplicationGuid == webAppGuid
                                                     select o;
                        foreach (ContentDatabase contentDatabase in webAppContentDatabases)
                        {
                            contentDatabase.ReportStorageSites(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults);
                        }
                    }
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.ContainsSites(processOptions.Sites))
                        {
                            contentDatabase.ReportStorageSites(minSize, searchStatePublished, searchStateDrafts, searchStateVersions, searchStateDeleted, queryResults, processOptions.Sites);
                        }
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Every loaded database writes into four named tables of one data set:
        /// SPEMDocCompPublished, SPEMDocCompWorkingDrafts, SPEMDocCompVersions and
        /// SPEMDocCompRecycleBins. Each table therefore ends up holding rows from all databases.
        /// </summary>
        public DataSet ReportDocComp()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataSet queryResults = new DataSet("SPEMDataSet"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportDocCompPublished("SPEMDocCompPublished", queryResults);
                        contentDatabase.ReportDocCompWorkingDrafts("SPEMDocCompWorkingDrafts", queryResults);
                        contentDatabase.ReportDocCompVersions("SPEMDocCompVersions", queryResults);
                        contentDatabase.ReportDocCompRecycleBins("SPEMDocCompRecycleBins", queryResults);
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Asks every loaded database for document counts between minSize and maxSize and merges
        /// the rows into one table, with no scoping.
        /// </summary>
        public DataTable ReportDocCountBySize(Int64 minSize, Int64 maxSize)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportDocCountBySize(minSize, maxSize, queryResults);
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Each loaded database appends rows to farmTotals; every column is then summed and the
        /// sums are written into farmOverview. Alerts become one AlertCount of immediate plus
        /// scheduled, so two rows with 3 and 2 immediate and 1 and 4 scheduled alerts give 10.
        /// Count totals are Int32 and wrap without error on overflow under default unchecked
        /// arithmetic, while disk totals are Int64. With no rows, every total written is 0.
        /// </summary>
        public void ReportFarmStats(Reports.FarmEnvOverview farmOverview)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable farmTotals = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportFarmStats(farmTotals);
                    }
                    {
                        Int32 totalSiteCollectionCount = 0;
                        Int32 totalSiteCount = 0;
                        Int32 totalListCount = 0;
                        Int32 totalDocumentCount = 0;
                        Int32 totalItemCount = 0;
                        Int32 totalAlertCount = 0;
                        Int32 totalRecycleBinEndUserCount = 0;
                        Int32 totalRecycleBinSiteCollectionCount = 0;
                        Int64 totalDiskUsedAllDocs = 0;
                        Int64 totalDiskUsedAllDocVersions = 0;
                        Int64 totalDiskUsedAllUserData = 0;
                        Int64 totalDiskUsedComMd = 0;
                        Int64 totalDiskUsedContentTypes = 0;
                        Int64 totalDiskUsedPersonalization = 0;
                        Int64 totalDiskUsedRecycleBin = 0;
                        Int64 totalDiskUsedWebParts = 0;
                        // All sixteen totals are updated together for each row, so they always
                        // cover the same set of rows.
                        foreach (DataRow currentRow in farmTotals.Rows)
                        {
                            Int32 siteCollectionCount = currentRow.GetIntValue("SiteCollectionCount");
                            Int32 siteCount = currentRow.GetIntValue("SiteCount");
                            Int32 listCount = currentRow.GetIntValue("ListCount");
                            Int32 documentCount = currentRow.GetIntValue("DocCount");
                            Int32 itemCount = currentRow.GetIntValue("ItemCount");
                            Int32 immedAlertCount = currentRow.GetIntValue("ImmedAlertCount");
                            Int32 schedAlertCount = currentRow.GetIntValue("SchedAlertCount");
                            Int32 recycleBinEndUserCount = currentRow.GetIntValue("RecycleBinEndUserCount");
                            Int32 recycleBinSiteCollectionCount = currentRow.GetIntValue("RecycleBinSiteCollectionCount");
                            Int64 diskUsedAllDocs = currentRow.GetLongValue("DiskUsedAllDocs");
                            Int64 diskUsedAllDocVersions = currentRow.GetLongValue("DiskUsedAllDocVersions");
                            Int64 diskUsedAllUserData = currentRow.GetLongValue("DiskUsedAllUserData");
                            Int64 diskUsedComMd = currentRow.GetLongValue("DiskUsedComMd");
                            Int64 diskUsedContentTypes = currentRow.GetLongValue("DiskUsedContentTypes");
                            Int64 diskUsedPersonalization = currentRow.GetLongValue("DiskUsedPersonalization");
                            Int64 diskUsedRecycleBin = currentRow.GetLongValue("DiskUsedRecycleBin");
                            Int64 diskUsedWebParts = currentRow.GetLongValue("DiskUsedWebParts");

                            totalSiteCollectionCount += siteCollectionCount;
                            totalSiteCount += siteCount;
                            totalListCount += listCount;
                            totalDocumentCount += documentCount;
                            totalItemCount += itemCount;
                            totalAlertCount += (immedAlertCount + schedAlertCount);
                            totalRecycleBinEndUserCount += recycleBinEndUserCount;
                            totalRecycleBinSiteCollectionCount += recycleBinSiteCollectionCount;
                            totalDiskUsedAllDocs += diskUsedAllDocs;
                            totalDiskUsedAllDocVersions += diskUsedAllDocVersions;
                            totalDiskUsedAllUserData += diskUsedAllUserData;
                            totalDiskUsedComMd += diskUsedComMd;
                            totalDiskUsedContentTypes += diskUsedContentTypes;
                            totalDiskUsedPersonalization += diskUsedPersonalization;
                            totalDiskUsedRecycleBin += diskUsedRecycleBin;
                            totalDiskUsedWebParts += diskUsedWebParts;
                        }
                        // farmOverview is overwritten field by field; any earlier values there are
                        // replaced, not added to.
                        farmOverview.SiteCollectionCount = totalSiteCollectionCount;
                        farmOverview.SiteCount = totalSiteCount;
                        farmOverview.ListCount = totalListCount;
                        farmOverview.DocumentCount = totalDocumentCount;
                        farmOverview.ItemCount = totalItemCount;
                        farmOverview.AlertCount = totalAlertCount;
                        farmOverview.RecycleBinEndUserCount = totalRecycleBinEndUserCount;
                        farmOverview.RecycleBinSiteCollectionCount = totalRecycleBinSiteCollectionCount;
                        farmOverview.DiskUsedAllDocs = totalDiskUsedAllDocs;
                        farmOverview.DiskUsedAllDocVersions = totalDiskUsedAllDocVersions;
                        farmOverview.DiskUsedAllUserData = totalDiskUsedAllUserData;
                        farmOverview.DiskUsedComMd = totalDiskUsedComMd;
                        farmOverview.DiskUsedContentTypes = totalDiskUsedContentTypes;
                        farmOverview.DiskUsedPersonalization = totalDiskUsedPersonalization;
                        farmOverview.DiskUsedRecycleBin = totalDiskUsedRecycleBin;
                        farmOverview.DiskUsedWebParts = totalDiskUsedWebParts;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Merges the new-site counts of every loaded database into one table without scoping or
        /// sorting.
        /// </summary>
        public DataTable ReportNewSitesCount()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportNewSitesCount(dataTableSites);
                    }
                    return dataTableSites;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Merges the total-site counts of every loaded database into one table without scoping or
        /// sorting.
        /// </summary>
        public DataTable ReportTotalSitesCount()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableNewSites = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportTotalSitesCount(dataTableNewSites);
                    }
                    return dataTableNewSites;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Merges the template counts of all databases by WebTemplateID, then maps each id to a
        /// title through listWebTemplates.GetWebTemplates. Ids missing from that mapping are left
        /// out of the output, and no sort is applied.
        /// </summary>
        public DataTable ReportWebTemplateCount(SPWebTemplateCollection listWebTemplates)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        contentDatabase.ReportWebTemplateCount(dataTableReport);
                    }
                    // transfer to dictionary
                    Dictionary<Int32, WebTemplate> dictionaryCounts = new Dictionary<Int32, WebTemplate>(0);
                    foreach (DataRow dataRow in dataTableReport.Rows)
                    {
                        Int32 currentTemplateId = dataRow.GetIntValue("WebTemplateID");
                        Int32 currentTemplateCount = dataRow.GetIntValue("WebTemplateCount");
                        // A repeated id, such as the same template reported by two databases, goes
                        // to the entry already stored for it instead of reaching Add, which would
                        // throw on a duplicate key.
                        if (dictionaryCounts.ContainsKey(currentTemplateId))
                        {
                            WebTemplate currentWebTemplate = dictionaryCounts[currentTemplateId];
                            currentWebTemplate.Count += currentTemplateCount;
                        }
                        else
                        {
                            WebTemplate newWebTemplate = new WebTemplate();
                            newWebTemplate.TemplateID = currentTemplateId;
                            newWebTemplate.Count = currentTemplateCount;
                            dictionaryCounts.Add(currentTemplateId, newWebTemplate);
                        }
                    }
                    Dictionary<Int32, WebTemplate> dictionaryWebTemplates = listWebTemplates.GetWebTemplates();
                    // A new two-column Title and Count table is built, so the merged raw rows
                    // never reach the caller.
                    DataTable countDataTable = new DataTable("SPEMDataTable");
                    countDataTable.Columns.Add("Title", typeof(String));
                    countDataTable.Columns.Add("Count", typeof(Int32));
                    foreach (WebTemplate webTemplateCount in dictionaryCounts.Values)
                    {
                        if (dictionaryWebTemplates.ContainsKey(webTemplateCount.TemplateID))
                        {
                            WebTemplate webTemplate = dictionaryWebTemplates[webTemplateCount.TemplateID];
                            DataRow dataRow = countDataTable.NewRow();
                            dataRow["Title"] = webTemplate.Title;
                            dataRow["Count"] = webTemplateCount.Count;
                            countDataTable.Rows.Add(dataRow);
                        }
                    }
                    return countDataTable;

                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Limits the document composition report to one site collection. Only databases of the
        /// site's web application are asked, and each receives site.ID to narrow its query.
        /// </summary>
        public DataSet ReportDocComp(SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataSet queryResults = new DataSet("SPEMDataSet"))
            {
                try
                {
                    // The web application id is read once under the pool identity. Matching uses
                    // each wrapper's WebApplicationGuid, so databases that were not loaded at
                    // construction are never visited.
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportDocCompPublished(site.ID, "SPEMDocCompPublished", queryResults);
                            contentDatabase.ReportDocCompWorkingDrafts(site.ID, "SPEMDocCompWorkingDrafts", queryResults);
                            contentDatabase.ReportDocCompVersions(site.ID, "SPEMDocCompVersions", queryResults);
                            contentDatabase.ReportDocCompRecycleBins(site.ID, "SPEMDocCompRecycleBins", queryResults);
                        }
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-site variant of the document size report: databases of the site's web application
        /// are each queried with site.ID and the size bounds.
        /// </summary>
        public DataTable ReportDocCountBySize(Int64 minSize, Int64 maxSize, SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportDocCountBySize(site.ID, minSize, maxSize, queryResults);
                        }
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-site new-site counts, taken from databases of the site's web application with
        /// site.ID passed on.
        /// </summary>
        public DataTable ReportNewSitesCount(SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportNewSitesCount(site.ID, dataTableSites);
                        }
                    }
                    return dataTableSites;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-site statistics, taken from each database of the site's web application with site.ID
        /// passed on, merged into one table.
        /// </summary>
        public DataTable ReportSitesStats(SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableSiteStats = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportSitesStats(site.ID, dataTableSiteStats);
                        }
                    }
                    return dataTableSiteStats;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-site total-site counts, taken from databases of the site's web application with
        /// site.ID passed on.
        /// </summary>
        public DataTable ReportTotalSitesCount(SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableSites = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportTotalSitesCount(site.ID, dataTableSites);
                        }
                    }
                    return dataTableSites;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-site variant of the template count report. It uses the same merge by WebTemplateID
        /// and title lookup, drops ids unknown to listWebTemplates, and applies no sort.
        /// </summary>
        public DataTable ReportWebTemplateCount(SPWebTemplateCollection listWebTemplates, SPSite site)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableTemplates = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportWebTemplateCount(site.ID, dataTableTemplates);
                        }
                    }
                    // transfer to dictionary
                    Dictionary<Int32, WebTemplate> dictionaryCounts = new Dictionary<Int32, WebTemplate>(0);
                    foreach (DataRow dataRow in dataTableTemplates.Rows)
                    {
                        Int32 currentTemplateId = dataRow.GetIntValue("WebTemplateID");
                        Int32 currentTemplateCount = dataRow.GetIntValue("WebTemplateCount");
                        // A repeated template id goes to its existing entry, which keeps
                        // Dictionary.Add from throwing on a duplicate key.
                        if (dictionaryCounts.ContainsKey(currentTemplateId))
                        {
                            WebTemplate currentWebTemplate = dictionaryCounts[currentTemplateId];
                            currentWebTemplate.Count = currentWebTemplate.Count + currentTemplateCount;
                        }
                        else
                        {
                            WebTemplate newWebTemplate = new WebTemplate();
                            newWebTemplate.TemplateID = currentTemplateId;
                            newWebTemplate.Count = currentTemplateCount;
                            dictionaryCounts.Add(currentTemplateId, newWebTemplate);
                        }
                    }
                    Dictionary<Int32, WebTemplate> dictionaryWebTemplates = listWebTemplates.GetWebTemplates();
                    using (DataTable countDataTable = new DataTable("SPEMDataTable"))
                    {
                        countDataTable.Columns.Add("Title", typeof(String));
                        countDataTable.Columns.Add("Count", typeof(Int32));
                        foreach (WebTemplate webTemplateCount in dictionaryCounts.Values)
                        {
                            if (dictionaryWebTemplates.ContainsKey(webTemplateCount.TemplateID))
                            {
                                WebTemplate webTemplate = dictionaryWebTemplates[webTemplateCount.TemplateID];
                                DataRow dataRow = countDataTable.NewRow();
                                dataRow["Title"] = webTemplate.Title;
                                dataRow["Count"] = webTemplateCount.Count;
                                countDataTable.Rows.Add(dataRow);
                            }
                        }
                        return countDataTable;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Limits the document composition report to one web. Databases of the web's web
        /// application each receive both web.Site.ID and web.ID and write into the same four named
        /// tables.
        /// </summary>
        public DataSet ReportDocComp(SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataSet queryResults = new DataSet("SPEMDataSet"))
            {
                try
                {
                    Guid webAppGuid = web.Site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportDocCompPublished(web.Site.ID, web.ID, "SPEMDocCompPublished", queryResults);
                            contentDatabase.ReportDocCompWorkingDrafts(web.Site.ID, web.ID, "SPEMDocCompWorkingDrafts", queryResults);
                            contentDatabase.ReportDocCompVersions(web.Site.ID, web.ID, "SPEMDocCompVersions", queryResults);
                            contentDatabase.ReportDocCompRecycleBins(web.Site.ID, web.ID, "SPEMDocCompRecycleBins", queryResults);
                        }
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-web document size report, passing web.Site.ID, web.ID and the size bounds to each
        /// database of the web's web application.
        /// </summary>
        public DataTable ReportDocCountBySize(Int64 minSize, Int64 maxSize, SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = web.Site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportDocCountBySize(web.Site.ID, web.ID, minSize, maxSize, queryResults);
                        }
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Per-web statistics from each database of the web's web application, narrowed by
        /// web.Site.ID and web.ID.
        /// </summary>
        public DataTable ReportSiteStats(SPWeb web)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableSiteStats = new DataTable("SPEMDataTable"))
            {
                try
                {
                    Guid webAppGuid = web.Site.WebApplication.Id;
                    foreach (ContentDatabase contentDatabase in this.ContentDatabases)
                    {
                        if (contentDatabase.WebApplicationGuid == webAppGuid)
                        {
                            contentDatabase.ReportSiteStats(web.Site.ID, web.ID, dataTableSiteStats);
                        }
                    }
                    return dataTableSiteStats;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Asks each usage database for the user's activity by document within the date range and
        /// ProcessOptions, merging the rows in UsageDatabases order. With no usage databases, the
        /// table comes back empty with no columns.
        /// </summary>
        public DataTable ReportUserActivityByDocument(String userName, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportUserActivityByDocument(userName, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Same merge as the by-document report, grouped by site as each usage database produces
        /// it.
        /// </summary>
        public DataTable ReportUserActivityBySite(String userName, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportUserActivityBySite(userName, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Same merge, grouped by site collection as each usage database produces it.
        /// </summary>
        public DataTable ReportUserActivityBySiteCollection(String userName, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportUserActivityBySiteCollection(userName, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Same merge, grouped by web application as each usage database produces it.
        /// </summary>
        public DataTable ReportUserActivityByWebApplication(String userName, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportUserActivityByWebApplication(userName, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Each usage database appends its own seven-day hit rows. Rows from several usage
        /// databases are concatenated, not summed by day, here.
        /// </summary>
        public DataTable Dashboard7DayHitsTrend()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.Dashboard7DayHitsTrend(dataTableReport);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Each usage database contributes its own rows; the merged table is neither re-ranked nor
        /// trimmed to five here.
        /// </summary>
        public DataTable DashboardTop5Users()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.DashboardTop5Users(dataTableReport);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Looks up the user name in every usage database and concatenates the matches in
        /// UsageDatabases order.
        /// </summary>
        public DataTable GetUsageLookupUserNameDataTable(String userName)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.FillLookupUserName(userName, queryResults);
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Each usage database appends its own minimum and maximum dates; those ranges are not
        /// combined into one here.
        /// </summary>
        public DataTable GetUsageMinMaxDateDataTable()
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.FillMinMaxDate(queryResults);
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Searches users by name in every usage database, appending all matches to one table
        /// without de-duplication.
        /// </summary>
        public DataTable SearchUsageUsers(String userName)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable queryResults = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.SearchUsers(userName, queryResults);
                    }
                    return queryResults;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// rowCount and sortOrder are applied by each usage database on its own. The merged rows
        /// are neither re-sorted nor trimmed here, along with the document name and type filters
        /// and the date range.
        /// </summary>
        public DataTable ReportActivityTopDocuments(Int32 rowCount, String sortOrder, String docName, String docType, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportActivityTopDocuments(rowCount, sortOrder, docName, docType, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }
        /// <summary>
        /// Top site collections per usage database, merged without a second ranking; rowCount and
        /// sortOrder go to each database separately.
        /// </summary>
        public DataTable ReportActivityTopSiteCollections(Int32 rowCount, String sortOrder, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportActivityTopSiteCollections(rowCount, sortOrder, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Top sites per usage database, merged without a second ranking; rowCount and sortOrder go
        /// to each database separately.
        /// </summary>
        public DataTable ReportActivityTopSites(Int32 rowCount, String sortOrder, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportActivityTopSites(rowCount, sortOrder, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Top users per usage database, filtered by userName and the date range and merged without
        /// a second ranking.
        /// </summary>
        public DataTable ReportActivityTopUsers(Int32 rowCount, String sortOrder, String userName, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportActivityTopUsers(rowCount, sortOrder, userName, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

        /// <summary>
        /// Top web applications per usage database, merged in UsageDatabases order without
        /// re-sorting or trimming.
        /// </summary>
        public DataTable ReportActivityTopWebApplications(Int32 rowCount, String sortOrder, DateTime dateStart, DateTime dateEnd, ProcessOptions processOptions)
        {
            RevertToAppPool revert = new RevertToAppPool();
            revert.UseAppPoolIdentity();
            using (DataTable dataTableReport = new DataTable("SPEMDataTable"))
            {
                try
                {
                    foreach (UsageDatabase usageDatabase in this.UsageDatabases)
                    {
                        usageDatabase.ReportActivityTopWebApplications(rowCount, sortOrder, dateStart, dateEnd, dataTableReport, processOptions);
                    }
                    return dataTableReport;
                }
                catch
                {
                    throw;
                }
                finally
                {
                    revert.ReturnToImpersonatingCurrentUser();
                }
            }
        }

    }
}
