/*
 * Wraps one SharePoint content database, copying its connection details and web application URLs
 * into properties and running read-only SQL against its Webs, Sites, UserInfo, AuditData and Roles
 * tables to fill caller-supplied ADO.NET tables. The constructor captures everything from an
 * SPContentDatabase, records the IDs of its site collections, creates the one SqlConnection that
 * every Fill method shares, and finally stores the result of VerifyDatabase. Each Fill method
 * builds a SELECT text, replaces bracketed placeholders with extra filter clauses, binds the web
 * application ID and DefaultUrl as parameters so every returned row carries them, and lets a
 * SqlDataAdapter append the rows. Several methods pick their query text by comparing
 * Common.CurrentSharePointVersion with SharePointVersion12 or SharePointVersion14.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web;
using Microsoft.SharePoint;
using System.Web.UI.WebControls;
using Microsoft.SharePoint.Administration;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ContentDatabase: Database
    {
        #region constructor
        /// <summary>
        /// Takes the web application's display name and its five zone URLs as plain strings
        /// alongside the SPContentDatabase, so only the database-specific values are read from the
        /// SharePoint object. The counters ImmedAlertsCount, SchedAlertsCount, SitesCount,
        /// WebsCount, MaximumSiteCount and WarningSiteCount are not set here and start at 0 until a
        /// caller assigns them.
        /// </summary>
        public ContentDatabase(int sqlCommandTimeout, string webAppDisplayName, string webAppUrlDefault, string webAppUrlCustom, 
            string webAppUrlIntranet, string webAppUrlInternet, string webAppUrlExtranet, SPContentDatabase spContentDatabase)
        {
            // IsVerified stays false for the whole body and is overwritten only by the
            // VerifyDatabase call at the end, so a failure before that point leaves no verified
            // object behind.
            this.IsVerified = false;
            this.Sites = new List<Guid>(0);
            this.SqlCommandTimeout = sqlCommandTimeout;
            this.Sites = new List<Guid>(0);
            this.WebAppDisplayName = webAppDisplayName;
            this.WebAppUrlDefault = webAppUrlDefault;
            this.WebAppUrlCustom = webAppUrlCustom;
            this.WebAppUrlIntranet = webAppUrlIntranet;
            this.WebAppUrlInternet = webAppUrlInternet;
            this.WebAppUrlExtranet = webAppUrlExtranet;
            // DefaultUrl starts as a copy of the default zone URL; every query binds DefaultUrl,
            // not WebAppUrlDefault, so changing DefaultUrl later changes the URL text returned by
            // all Fill methods.
            this.DefaultUrl = this.WebAppUrlDefault;           
            // Connection string, server, name and credentials are copied once; later changes to
            // the SharePoint object are not reflected in this instance.
            this.DatabaseConnectionString = spContentDatabase.DatabaseConnectionString;
            this.DisplayName = spContentDatabase.DisplayName;
            this.ID = spContentDatabase.Id;
            this.WebApplicationGuid = spContentDatabase.WebApplication.Id;
            this.Server = spContentDatabase.Server;
            this.Name = spContentDatabase.Name;
            this.Password = spContentDatabase.Password;
            this.Username = spContentDatabase.Username;                        
            // The connection is only created, not opened; SqlDataAdapter.Fill opens a closed
            // connection for each query and closes it again afterwards, so the Fill methods need
            // no explicit Open.
            this.SqlDataConnection = new System.Data.SqlClient.SqlConnection(this.DatabaseConnectionString);

            #region Site Collections
            // Only the site collection GUIDs are kept, so the list can outlive the SPSite objects
            // that produced them.
            foreach (SPSite site in spContentDatabase.Sites)
            {
                // Each SPSite returned by the Sites collection is disposed right after its ID is
                // read, so enumerating a database with many site collections does not hold their
                // unmanaged resources open.
                using (site)
                {
                    this.Sites.Add(site.ID);
                }
            }
            #endregion

            // Runs last so VerifyDatabase sees every property and the connection already assigned.
            this.IsVerified = this.VerifyDatabase();
        }
        #endregion

        #region override: ToString
        /// <summary>
        /// Any display or data binding that falls back to ToString shows the database's display
        /// name rather than the type name.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }
        #endregion

        #region public properties
        public string DatabaseConnectionString { get; set; }

        public string DefaultUrl { get; set; }

        public string DisplayName { get; set; }

        public Guid ID { get; set; }

        /// <summary>
        /// Immediate-alert count; the constructor leaves it at 0.
        /// </summary>
        public int ImmedAlertsCount { get; set; }

        /// <summary>
        /// Set only from VerifyDatabase in the constructor unless a caller assigns it; the two
        /// display properties below derive from it.
        /// </summary>
        public bool IsVerified { get; set; }

        public int MaximumSiteCount { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Holds the database password as reported by SPContentDatabase, next to Username.
        /// </summary>
        public string Password { get; set; }

        public int SchedAlertsCount { get; set; }

        public string Server { get; set; }

        public int SitesCount { get; set; }

        public int SqlCommandTimeout { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// Like MaximumSiteCount, not filled by the constructor and starts at 0.
        /// </summary>
        public int WarningSiteCount { get; set; }

        public Guid WebApplicationGuid { get; set; }

        public string WebAppDisplayName { get; set; }

        public string WebAppUrlCustom { get; set; }

        public string WebAppUrlDefault { get; set; }

        public string WebAppUrlExtranet { get; set; }

        public string WebAppUrlIntranet { get; set; }

        public string WebAppUrlInternet { get; set; }

        public int WebsCount { get; set; }

        #region IsVerifiedDisplayText
        /// <summary>
        /// Maps IsVerified to the text "Ok" when true and "Error" otherwise, for status display.
        /// </summary>
        public string IsVerifiedDisplayText
        {
            get
            {
                if (this.IsVerified)
                {
                    return "Ok";
                }
                else
                {
                    return "Error";                    
                }
            }
        }
        #endregion

        #region IsVerifiedImageUrl
        /// <summary>
        /// Picks the online or offline icon path under /_layouts/spem/assets/images from
        /// IsVerified, mirroring IsVerifiedDisplayText.
        /// </summary>
        public string IsVerifiedImageUrl
        {
            get
            {
                if (this.IsVerified)
                {
                    return "/_layouts/spem/assets/images/DatabaseOnline.png";
                }
                else
                {
                    return "/_layouts/spem/assets/images/DatabaseOffline.png";
                }
            }
        }
        #endregion
        #endregion

        #region public methods
        #region FillChildSites - Content Database
        /// <summary>
        /// Returns every non-root web (ParentWebId IS NOT NULL) across the site collections
        /// selected by listSites, in one flat set with no ORDER BY, into the table named tableName
        /// inside dataSet.
        /// </summary>
        public void FillChildSites(string tableName, DataSet dataSet, List<Guid> listSites)
        {
            // WebChildCount is a correlated subquery that counts only direct children of each web,
            // not deeper descendants. The four CONVERT(bit, 0) columns give each row user access
            // fields that start as false. Language, locale, time zone and access-request email are
            // also returned.
            String sqlCommand = "SELECT @WebAppGuid AS WebAppGuid, SiteId AS SiteGuid, Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, FullUrl AS WebUrl, ParentWebId AS ParentWebGuid, FirstUniqueAncestorWebId AS SecurityGuid, ScopeId AS ScopeGuid, Author AS WebAuthorID, Title AS WebTitle, TimeCreated AS WebDateCreated, WebTemplate AS WebTemplateID, CONVERT(int, ProvisionConfig) AS WebConfigID, Language AS WebLanguage, Locale AS WebLocale, TimeZone AS WebTimeZone, Time24 AS WebTime24, RequestAccessEmail AS WebRequestAccessEmail, (SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount, CONVERT(bit, 0) AS UserIsSiteAdmin, CONVERT(bit, 0) AS UserHasAccess, CONVERT(bit, 0) AS UserHasLimitedAccess, CONVERT(bit, 0) AS UserHasPathAccess FROM Webs AS Webs_1 WHERE (ParentWebId IS NOT NULL)  [SiteCollectionsFilter] ";
            // The text returned by GetSiteCollectionsFilter for the column Webs_1.SiteId and the
            // given list is wrapped in parentheses and appended with AND after the root-web
            // condition, in place of the [SiteCollectionsFilter] marker.
            sqlCommand = sqlCommand.Replace("[SiteCollectionsFilter]", String.Format("AND ({0})", this.GetSiteCollectionsFilter("Webs_1.SiteId", listSites)));
            // The adapter is disposed at the end of the block; the shared connection itself is
            // not, so it stays usable for the next Fill call.
            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // Fill with a table name creates that table in the DataSet if it does not exist
                // and otherwise adds the new rows to it.
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }
        #endregion

        #region FillChildSites - Content Database
        /// <summary>
        /// Returns only the direct children of one web (ParentWebId equals parentWebGuid) within
        /// one site collection, ordered by title, appended to dataTable. Used to expand a tree one
        /// level at a time.
        /// </summary>
        public void FillChildSites(DataTable dataTable, Guid siteGuid, Guid parentWebGuid)
        {
            String sqlCommand = "";
                        
            // The two branches return the same columns; the SharePointVersion14 query also
            // inner-joins Sites, so a web is returned only if its SiteId has a matching row in
            // Sites.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // WebFullUrl joins DefaultUrl and the web's FullUrl as they are with no separator
                // added, so for a DefaultUrl ending in "/" and FullUrl "sites/hr" it gives that
                // URL followed by "sites/hr".
                sqlCommand = "" +
                    "SELECT @WebAppGuid AS WebAppGuid, SiteId AS SiteGuid, Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, FullUrl AS WebRelativeUrl, @WebAppDefaultUrl + FullUrl AS WebFullUrl, " +
                    "ParentWebId AS ParentWebGuid, FirstUniqueAncestorWebId AS SecurityGuid, ScopeId AS ScopeGuid, " +
                    "Author AS WebAuthorID, Title AS WebTitle, TimeCreated AS WebDateCreated, " +
                    "WebTemplate AS WebTemplateID, CONVERT(int, ProvisionConfig) AS WebConfigurationID, " +
                    "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount" +
                    " FROM Webs AS Webs_1 WHERE (ParentWebId = @ParentWebGuid) AND (SiteId = @SiteGuid) ORDER BY WebTitle";
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                sqlCommand = "" +
                    "SELECT @WebAppGuid AS WebAppGuid, Webs_1.SiteId AS SiteGuid, Webs_1.Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs_1.FullUrl AS WebRelativeUrl, @WebAppDefaultUrl + Webs_1.FullUrl AS WebFullUrl, " +
                    "Webs_1.ParentWebId AS ParentWebGuid, Webs_1.FirstUniqueAncestorWebId AS SecurityGuid, Webs_1.ScopeId AS ScopeGuid, " +
                    "Webs_1.Author AS WebAuthorID, Webs_1.Title AS WebTitle, Webs_1.TimeCreated AS WebDateCreated, " +
                    "Webs_1.WebTemplate AS WebTemplateID, CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigurationID, " +
                    "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount" +
                    " FROM Webs AS Webs_1 INNER JOIN Sites ON Webs_1.SiteId = Sites.Id WHERE (Webs_1.ParentWebId = @ParentWebGuid) AND (Webs_1.SiteId = @SiteGuid) ORDER BY WebTitle";
            }
            
            // siteGuid and parentWebGuid are bound as UniqueIdentifier parameters rather than
            // pasted into the text, so this query needs no placeholder substitution.
            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@ParentWebGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@ParentWebGuid"].Value = parentWebGuid;
                // Rows are appended to whatever dataTable already holds; calling it twice for the
                // same parent returns its children twice unless the table has a primary key.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion

        #region FillChildSitesAll
        /// <summary>
        /// Returns every non-root web in the whole database, with no site collection filter,
        /// ordered by title, into the table named tableName.
        /// </summary>
        public void FillChildSitesAll(string tableName, DataSet dataSet)
        {
            // Unlike FillChildSites, this query adds WebRoleCount, the number of rows in Roles for
            // each web, and counts children only where the child's SiteId exists in Sites. The
            // security column is named WebSecurityGuid here, not SecurityGuid, so tables filled by
            // the two methods differ in that column name.
            String sqlCommand = "SELECT @WebAppGuid AS WebAppGuid, Webs_1.SiteId AS SiteGuid, Webs_1.Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs_1.FullUrl AS WebUrl, Webs_1.ParentWebId AS ParentWebGuid, Webs_1.FirstUniqueAncestorWebId AS WebSecurityGuid, Webs_1.ScopeId AS ScopeGuid, Webs_1.Author AS WebAuthorID, Webs_1.Title AS WebTitle, Webs_1.TimeCreated AS WebDateCreated, Webs_1.WebTemplate AS WebTemplateID, CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigID, Webs_1.Language AS WebLanguage, Webs_1.Locale AS WebLocale, Webs_1.TimeZone AS WebTimeZone, Webs_1.Time24 AS WebTime24, Webs_1.RequestAccessEmail AS WebRequestAccessEmail, (SELECT COUNT(Webs.Id) AS InnerCount FROM Webs INNER JOIN Sites ON Webs.SiteId = Sites.Id WHERE (Webs.ParentWebId = Webs_1.Id)) AS WebChildCount, (SELECT COUNT(RoleId) AS InnerCount " +
                "FROM Roles WHERE (WebId = Webs_1.Id)) AS WebRoleCount, CONVERT(bit, 0) AS UserIsSiteAdmin, CONVERT(bit, 0) AS UserHasAccess, CONVERT(bit, 0) AS UserHasLimitedAccess, CONVERT(bit, 0) AS UserHasPathAccess FROM Webs AS Webs_1 INNER JOIN Sites AS Sites_1 ON Webs_1.SiteId = Sites_1.Id WHERE (Webs_1.ParentWebId IS NOT NULL) ORDER BY WebTitle";

            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // Rows go into dataSet under tableName, added to any rows already there.
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }
        #endregion

        #region FillAuditLogDistinctUsers
        /// <summary>
        /// Finds users of the filtered site collections who appear in the audit log and whose
        /// login, display name and email each contain the given strings. One row per user and site
        /// collection, carrying the site's root web title and URL.
        /// </summary>
        public void FillAuditLogDistinctUsers(string accountLogin, string accountName, string accountEmail, DataTable dataTable, List<Guid> listSites)
        {
            // Joining Webs on Sites.RootWebId pins each user row to the root web of its site
            // collection. The AuditData join keeps only users with at least one audit entry, and
            // because a user usually has many entries, DISTINCT collapses the duplicates. Each
            // LIKE is a contains test, so an empty search string matches every non-null value, a
            // NULL column never matches, and any % or _ in the search text acts as a wildcard.
            // Because tp_Deleted = 0 is required, UserIsDeleted is false on every returned row.
            String sqlCommand = "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Sites.Id AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, UserInfo.tp_ID AS UserID, UserInfo.tp_Login AS UserLogin, UserInfo.tp_Title AS UserTitle, UserInfo.tp_Email AS UserEmail, UserInfo.tp_DomainGroup AS UserIsDomainGroup, UserInfo.tp_Deleted AS UserIsDeleted FROM UserInfo WITH (NOLOCK) INNER JOIN Sites WITH (NOLOCK) ON UserInfo.tp_SiteID = Sites.Id INNER JOIN Webs WITH (NOLOCK) ON Sites.Id = Webs.SiteId AND Sites.RootWebId = Webs.Id INNER JOIN AuditData ON UserInfo.tp_SiteID = AuditData.SiteId AND UserInfo.tp_ID = AuditData.UserId WHERE (UserInfo.tp_Login LIKE N'%' + @UserLogin + N'%') AND (UserInfo.tp_Title LIKE N'%' + @UserTitle + N'%') AND (UserInfo.tp_Email LIKE N'%' + @UserEmail + N'%') AND (UserInfo.tp_Deleted = 0)  [SiteCollectionsFilter] ";

            // The site collection condition is built on Webs.SiteId, the root web's site, and
            // ANDed after the user filters.
            sqlCommand = sqlCommand.Replace("[SiteCollectionsFilter]", String.Format("AND ({0})", this.GetSiteCollectionsFilter("Webs.SiteId", listSites)));
            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserTitle", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserEmail", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;
                sqlDataAdapter.SelectCommand.Parameters["@UserTitle"].Value = accountName;
                sqlDataAdapter.SelectCommand.Parameters["@UserEmail"].Value = accountEmail;
                // accountLogin, accountName and accountEmail are bound as parameters, so their
                // text is never inserted into the SQL itself.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion

        #region FillDatabaseDistinctUsers
        /// <summary>
        /// Same search as FillAuditLogDistinctUsers without the AuditData join, so it returns every
        /// matching, non-deleted user of the filtered site collections whether or not they appear
        /// in the audit log.
        /// </summary>
        public void FillDatabaseDistinctUsers(string accountLogin, string accountName, string accountEmail, DataTable dataTable, List<Guid> listSites)
        {
            // DISTINCT removes repeated rows; with the root-web join each UserInfo row yields at
            // most one result row, for its own site collection. The contains-match rules for the
            // three search strings are the same as in the audit query.
            String sqlCommand = "" +
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Sites.Id AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                "UserInfo.tp_ID AS UserID, UserInfo.tp_Login AS UserLogin, UserInfo.tp_Title AS UserTitle, UserInfo.tp_Email AS UserEmail, " +
                "UserInfo.tp_DomainGroup AS UserIsDomainGroup, UserInfo.tp_Deleted AS UserIsDeleted " +
                "FROM UserInfo WITH (NOLOCK) " +
                "INNER JOIN Sites WITH (NOLOCK) ON UserInfo.tp_SiteID = Sites.Id " +
                "INNER JOIN Webs WITH (NOLOCK) ON Sites.Id = Webs.SiteId AND Sites.RootWebId = Webs.Id " +
                "WHERE (UserInfo.tp_Login LIKE N'%' + @UserLogin + N'%') " +
                "AND (UserInfo.tp_Title LIKE N'%' + @UserTitle + N'%') " +
                "AND (UserInfo.tp_Email LIKE N'%' + @UserEmail + N'%') " +
                "AND (UserInfo.tp_Deleted = 0)  [SiteCollectionsFilter] ";

            // Same site collection filter as the audit query, on Webs.SiteId.
            sqlCommand = sqlCommand.Replace("[SiteCollectionsFilter]", String.Format("AND ({0})", this.GetSiteCollectionsFilter("Webs.SiteId", listSites)));

            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserTitle", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@UserEmail", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;
                sqlDataAdapter.SelectCommand.Parameters["@UserTitle"].Value = accountName;
                sqlDataAdapter.SelectCommand.Parameters["@UserEmail"].Value = accountEmail;
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion

        #region FillRootSites - Content Database
        /// <summary>
        /// Returns the root web (ParentWebId IS NULL) of each site collection selected by
        /// listSites, with the same columns as the list-based FillChildSites, into the table named
        /// tableName.
        /// </summary>
        public void FillRootSites(string tableName, DataSet dataSet, List<Guid> listSites)
        {
            String sqlCommand = "";
            // As in FillChildSites, the SharePointVersion14 text only adds an inner join to Sites
            // and table prefixes; the returned columns match.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                sqlCommand = "" +
                        "SELECT @WebAppGuid AS WebAppGuid, SiteId AS SiteGuid, Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, FullUrl AS WebUrl, " +
                        "ParentWebId AS ParentWebGuid, FirstUniqueAncestorWebId AS SecurityGuid, ScopeId AS ScopeGuid, " +
                        "Author AS WebAuthorID, Title AS WebTitle, TimeCreated AS WebDateCreated, WebTemplate AS WebTemplateID, CONVERT(int, ProvisionConfig) AS WebConfigID, Language AS WebLanguage, Locale AS WebLocale, TimeZone AS WebTimeZone, Time24 AS WebTime24, RequestAccessEmail AS WebRequestAccessEmail, " +
                        "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount, CONVERT(bit, 0) AS UserIsSiteAdmin, CONVERT(bit, 0) AS UserHasAccess, CONVERT(bit, 0) AS UserHasLimitedAccess, CONVERT(bit, 0) AS UserHasPathAccess " +
                        "FROM Webs AS Webs_1 WHERE (ParentWebId IS NULL)  [SiteCollectionsFilter] " +
                        "";
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The join keeps only root webs whose SiteId has a row in Sites.
                sqlCommand = "" +
                    "SELECT @WebAppGuid AS WebAppGuid, Webs_1.SiteId AS SiteGuid, Webs_1.Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs_1.FullUrl AS WebUrl, " +
                    "Webs_1.ParentWebId AS ParentWebGuid, Webs_1.FirstUniqueAncestorWebId AS SecurityGuid, Webs_1.ScopeId AS ScopeGuid, " +
                    "Webs_1.Author AS WebAuthorID, Webs_1.Title AS WebTitle, Webs_1.TimeCreated AS WebDateCreated, Webs_1.WebTemplate AS WebTemplateID, CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigID, Webs_1.Language AS WebLanguage, Webs_1.Locale AS WebLocale, Webs_1.TimeZone AS WebTimeZone, Webs_1.Time24 AS WebTime24, Webs_1.RequestAccessEmail AS WebRequestAccessEmail, " +
                    "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount, CONVERT(bit, 0) AS UserIsSiteAdmin, CONVERT(bit, 0) AS UserHasAccess, CONVERT(bit, 0) AS UserHasLimitedAccess, CONVERT(bit, 0) AS UserHasPathAccess " +
                    "FROM Webs AS Webs_1 INNER JOIN Sites ON Webs_1.SiteId = Sites.Id WHERE (Webs_1.ParentWebId IS NULL)  [SiteCollectionsFilter] " +
                    "";
            }

            // Runs after either branch so both texts get the same filter on Webs_1.SiteId.
            sqlCommand = sqlCommand.Replace("[SiteCollectionsFilter]", String.Format("AND ({0})", this.GetSiteCollectionsFilter("Webs_1.SiteId", listSites)));
            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }
        #endregion

        #region FillRootSites
        /// <summary>
        /// Returns root webs whose FullUrl starts with prefix and contains none of the strings in
        /// listExcludedPrefixes, ordered by title. For example, prefix "sites/" with exclusions
        /// "archive" and "test" keeps "sites/hr" but drops "sites/hr-archive".
        /// </summary>
        public void FillRootSites(string prefix, List<string> listExcludedPrefixes, DataTable dataTable)
        {
            String sqlCommand = "";
            // @Prefix + N'%' is a starts-with test; an empty prefix matches every non-null
            // FullUrl. [ExcludePrefixSql] marks where the exclusion clauses go.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                sqlCommand = "" +
                        "SELECT @WebAppGuid AS WebAppGuid, SiteId AS SiteGuid, Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, FullUrl AS WebRelativeUrl, @WebAppDefaultUrl + FullUrl AS WebFullUrl, " +
                        "ParentWebId AS ParentWebGuid, FirstUniqueAncestorWebId AS SecurityGuid, ScopeId AS ScopeGuid, " +
                        "Author AS WebAuthorID, Title AS WebTitle, TimeCreated AS WebDateCreated, " +
                        "WebTemplate AS WebTemplateID, CONVERT(int, ProvisionConfig) AS WebConfigurationID, " +
                        "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount" +
                        " FROM Webs AS Webs_1 WHERE (ParentWebId IS NULL) AND (FullUrl LIKE @Prefix + N'%') " +
                        " [ExcludePrefixSql] ORDER BY WebTitle";
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                sqlCommand = "" +
                    "SELECT @WebAppGuid AS WebAppGuid, Webs_1.SiteId AS SiteGuid, Webs_1.Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs_1.FullUrl AS WebRelativeUrl, @WebAppDefaultUrl + Webs_1.FullUrl AS WebFullUrl, " +
                    "Webs_1.ParentWebId AS ParentWebGuid, Webs_1.FirstUniqueAncestorWebId AS SecurityGuid, Webs_1.ScopeId AS ScopeGuid, " +
                    "Webs_1.Author AS WebAuthorID, Webs_1.Title AS WebTitle, Webs_1.TimeCreated AS WebDateCreated, Webs_1.WebTemplate AS WebTemplateID, CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigurationID, " +
                    "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount" +
                    " FROM Webs AS Webs_1 INNER JOIN Sites ON Webs_1.SiteId = Sites.Id WHERE (Webs_1.ParentWebId IS NULL) AND (Webs_1.FullUrl LIKE @Prefix + N'%') " +
                    " [ExcludePrefixSql] ORDER BY WebTitle";
            }

            // Exclusion parameters are numbered from 1 as @Prefix1, @Prefix2 and so on, names
            // distinct from the plain @Prefix used for the starts-with test.
            Int32 excludedPrefixCounter = 0;
            String excludedPrefixFilters = "";

            List<String> listParameters = new List<String>(0);
            // Builds one parameter name per excluded string in list order. An empty list leaves
            // excludedPrefixFilters empty, so the marker is removed and no exclusion applies.
            foreach (string excludedPrefix in listExcludedPrefixes)
            {
                excludedPrefixCounter++;

                String parameterName = String.Format("@Prefix{0}", excludedPrefixCounter);
                listParameters.Add(parameterName);

                if (excludedPrefixFilters.Length == 0)
                {
                    // The first clause begins with AND so it can follow the starts-with condition
                    // directly. Despite the name, each test is a contains match anywhere in
                    // FullUrl, not a prefix match.
                    excludedPrefixFilters = String.Format("AND (NOT (Webs_1.FullUrl LIKE N'%' + {0} + N'%'))", parameterName);
                }
                else
                {
                    // Later clauses are chained with AND, so a web is kept only if it contains
                    // none of the excluded strings. With two entries the text becomes AND (NOT
                    // (... @Prefix1 ...)) AND (NOT (... @Prefix2 ...)).
                    excludedPrefixFilters = String.Format("{0} AND (NOT (Webs_1.FullUrl LIKE N'%' + {1} + N'%'))", excludedPrefixFilters, parameterName);
                }
            }
            // Only parameter names enter the SQL text; the excluded strings themselves are bound
            // as values below.
            sqlCommand = sqlCommand.Replace("[ExcludePrefixSql]", excludedPrefixFilters);

            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                // Binds the starts-with prefix; % or _ inside it act as wildcards.
                sqlDataAdapter.SelectCommand.Parameters.Add("@Prefix", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.SelectCommand.Parameters["@Prefix"].Value = prefix;

                // i walks listExcludedPrefixes in step with listParameters; both were built in the
                // same order from the same list, so @PrefixN receives the Nth excluded string.
                Int32 i = 0;
                foreach (string listParameter in listParameters)
                {
                    String excludedPrefix = listExcludedPrefixes[i];

                    sqlDataAdapter.SelectCommand.Parameters.Add(listParameter, System.Data.SqlDbType.NVarChar);
                    sqlDataAdapter.SelectCommand.Parameters[listParameter].Value = excludedPrefix;

                    i++;
                }

                // Appends the matching root webs to dataTable.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion

        #region FillRootSitesAll
        /// <summary>
        /// Returns the root web of every site collection in the database, with no filter, ordered
        /// by title, into the table named tableName, using the same column set as FillChildSitesAll
        /// including WebRoleCount and WebSecurityGuid.
        /// </summary>
        public void FillRootSitesAll(string tableName, DataSet dataSet)
        {
            // Each root web must have a matching Sites row, and its child count includes only
            // children whose SiteId also has a Sites row.
            String sqlCommand = "SELECT @WebAppGuid AS WebAppGuid, Webs_1.SiteId AS SiteGuid, Webs_1.Id AS WebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs_1.FullUrl AS WebUrl, Webs_1.ParentWebId AS ParentWebGuid, Webs_1.FirstUniqueAncestorWebId AS WebSecurityGuid, Webs_1.ScopeId AS ScopeGuid, Webs_1.Author AS WebAuthorID, Webs_1.Title AS WebTitle, Webs_1.TimeCreated AS WebDateCreated, Webs_1.WebTemplate AS WebTemplateID, CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigID, Webs_1.Language AS WebLanguage, Webs_1.Locale AS WebLocale, Webs_1.TimeZone AS WebTimeZone, Webs_1.Time24 AS WebTime24, Webs_1.RequestAccessEmail AS WebRequestAccessEmail, (SELECT COUNT(Webs.Id) AS InnerCount FROM Webs INNER JOIN Sites ON Webs.SiteId = Sites.Id WHERE (Webs.ParentWebId = Webs_1.Id)) AS WebChildCount, (SELECT COUNT(RoleId) AS InnerCount " +
                "FROM Roles WHERE (WebId = Webs_1.Id)) AS WebRoleCount, CONVERT(bit, 0) AS UserIsSiteAdmin, CONVERT(bit, 0) AS UserHasAccess, CONVERT(bit, 0) AS UserHasLimitedAccess, CONVERT(bit, 0) AS UserHasPathAccess FROM Webs AS Webs_1 INNER JOIN Sites AS Sites_1 ON Webs_1.SiteId = Sites_1.Id WHERE (Webs_1.ParentWebId IS NULL) ORDER BY WebTitle";

            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Returns the root web of every site collection into dataTable with a different column
        /// layout from the DataSet overload: WebUrl is the full URL (DefaultUrl followed by
        /// FullUrl), the parent and scope columns are WebParentGuid and WebScopeGuid, no
        /// UserHasPathAccess or WebRoleCount column is returned, and rows are not ordered.
        /// </summary>
        public void FillRootSitesAll(DataTable dataTable)
        {
            // WebChildCount here counts every direct child in Webs without the Sites join used by
            // the DataSet overload.
            String sqlCommand =
                "SELECT @WebAppGuid AS WebAppGuid, " +
                "@WebAppDefaultUrl AS WebAppUrl, " +
                "Sites.Id AS SiteGuid, " +
                "Webs_1.Id AS WebGuid, " +
                "Webs_1.Title AS WebTitle, " +
                "@WebAppDefaultUrl + Webs_1.FullUrl AS WebUrl, " +
                "Webs_1.ParentWebId AS WebParentGuid, " +
                "Webs_1.FirstUniqueAncestorWebId AS WebSecurityGuid, " +
                "Webs_1.ScopeId AS WebScopeGuid, " +
                "Webs_1.Author AS WebAuthorID, " +
                "Webs_1.TimeCreated AS WebDateCreated, " +
                "Webs_1.WebTemplate AS WebTemplateID, " +
                "CONVERT(int, Webs_1.ProvisionConfig) AS WebConfigID, " +
                "Webs_1.Language AS WebLanguage, " +
                "Webs_1.Locale AS WebLocale, " +
                "Webs_1.TimeZone AS WebTimeZone, " +
                "Webs_1.Time24 AS WebTime24, " +
                "Webs_1.RequestAccessEmail AS WebRequestAccessEmail, " +
                "(SELECT COUNT(Id) AS InnerCount FROM Webs WHERE (ParentWebId = Webs_1.Id)) AS WebChildCount, " +
                "CONVERT(bit, 0) AS UserIsSiteAdmin, " +
                "CONVERT(bit, 0) AS UserHasAccess, " +
                "CONVERT(bit, 0) AS UserHasLimitedAccess " +
                "FROM Webs AS Webs_1 INNER JOIN Sites ON Webs_1.SiteId = Sites.Id " +
                "WHERE (Webs_1.ParentWebId IS NULL)";

            using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // Rows are added to whatever dataTable already contains.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion
        #endregion        
    }
}
