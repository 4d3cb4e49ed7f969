/*
 * Reads SharePoint content-database tables such as Groups, GroupMembership, UserInfo, Roles,
 * RoleAssignment, Perms, Webs and Sites with hand-built SELECT text, and loads the rows into
 * DataTables or DataSets supplied by the caller. Most query methods build their SQL string, narrow
 * it to the requested site collections with a clause from GetSiteCollectionsFilter, and run it
 * through a SqlDataAdapter on the shared SqlDataConnection with SqlCommandTimeout. Queries that
 * select @WebAppGuid and @WebAppDefaultUrl bind them from WebApplicationGuid and DefaultUrl, so
 * each row carries the web application's identity and URL prefix. Group, role and login names from
 * the caller are passed as NVarChar parameters, while the site filter is spliced into the SQL
 * text.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SharePoint ;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Concrete class that provides access to a Microsoft SharePoint Foundation content database.
    /// </summary>
    public partial class ContentDatabase : Database
    {
        #region Methods

        /// <summary>
        /// Lists the members of the SharePoint groups titled groupName, one row per GroupMembership
        /// entry joined to that member's UserInfo row. Web columns come from the root web of the
        /// group's site collection (Sites.RootWebId), not from the webs where the group holds
        /// permissions. The image URL columns are constant strings.
        /// </summary>
        public void FillSharePointGroupMembers(string groupName, System.Data.DataTable dataTable, List<Guid> listSites)
        {

            string                  sqlTextCmd;
            string                  sqlSitesFilter;
            SqlDataAdapter          da;

            // The [SiteCollectionsFilter] token must stay in the text until the Replace below, and
            // ORDER BY is appended only after that, so the filter always lands inside the WHERE
            // clause. WebUrl is built in SQL by concatenating @WebAppDefaultUrl with Webs.FullUrl.
            sqlTextCmd =
                "SELECT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, " +
                    "Groups.SiteId AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, '/_layouts/spem/assets/images/Blank.png' AS WebImageUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, " +
                    "Webs.ScopeId AS WebScopeGuid, Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) " +
                    "AS WebConfigID, Groups.ID AS GroupID, Groups.Title AS GroupTitle, '/_layouts/spem/assets/images/spgroup.png' AS GroupImageUrl, " +
                    "GroupMembership.MemberId AS UserID, '/_layouts/spem/assets/images/Blank.png' AS UserImageUrl, " +
                    "UserInfo.tp_Login " +
                    "AS UserLogin, UserInfo.tp_Title AS UserTitle, " +
                    "UserInfo.tp_Email AS UserEmail, '' AS UserTypeName, UserInfo.tp_DomainGroup AS UserIsDomainGroup, " +
                    "UserInfo.tp_SiteAdmin AS UserIsSiteAdmin " +
                "FROM Groups " +
                    "INNER JOIN GroupMembership ON Groups.SiteId = GroupMembership.SiteId AND " +
                    "Groups.ID = GroupMembership.GroupId " +
                    "INNER JOIN UserInfo ON GroupMembership.MemberId = UserInfo.tp_ID AND GroupMembership.SiteId = UserInfo.tp_SiteID " +
                    "INNER JOIN Sites ON Groups.SiteId = Sites.Id " +
                    "INNER JOIN Webs ON Sites.RootWebId = Webs.Id AND Sites.Id = Webs.SiteId " +
                "WHERE (Groups.Title = @GroupTitle) [SiteCollectionsFilter]";
                      
            //get the filter for the site collections
            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //replace the token with the site sql filter
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0}) ", sqlSitesFilter));

            // The filter replacement ends with a space, which keeps ORDER BY separate from the
            // closing parenthesis. ORDER BY can use the output aliases GroupTitle and UserLogin.
            sqlTextCmd = string.Format("{0}" + "ORDER BY GroupTitle, UserLogin", sqlTextCmd);
                
            // The using block disposes the adapter. Fill opens the connection if it is closed and
            // leaves it in the state it found it.
            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                // Parameter names must match the @ tokens in the SQL text exactly, or SQL Server
                // rejects the batch because a variable is undeclared.
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@GroupTitle", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@GroupTitle"].Value = groupName;
                // Fill appends to any rows already in dataTable. A second call adds the rows again
                // unless the table has a primary key that merges them.
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// For the group titled groupName, finds the roles assigned to it and the webs whose
        /// permission scope holds each assignment. Perms links a scope to a web, and Webs must also
        /// match that ScopeId. DISTINCT leaves one row per web, role and group, with the role's
        /// allow and deny masks. Rows go into dataSet under tableName. There is no ORDER BY, so row
        /// order is whatever the server returns.
        /// </summary>
        public void FillSharePointGroupSites(string groupName, string tableName, System.Data.DataSet dataSet, List<Guid> listSites)
        {

            string                  sqlTextCmd;
            SqlDataAdapter          da;
            string                  sqlSitesFilter;

            sqlTextCmd =
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, Roles.SiteId AS SiteGuid, " +
                    "Perms.WebId AS WebGuid, " +
                    "@WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl AS WebUrl, " +
                    "Roles.RoleId AS RoleID, Roles.Title AS RoleTitle, Roles.PermMask AS RolePermissions, " +
                    "Roles.PermMaskDeny AS RolePermissionsDeny, " +
                    "RoleAssignment.PrincipalId AS GroupID, Groups.Title AS GroupTitle " +
                "FROM Roles " +
                "INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND " +
                    "Roles.RoleId = RoleAssignment.RoleId " +
                "INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID " +
                "INNER JOIN Perms ON RoleAssignment.ScopeId = Perms.ScopeId AND RoleAssignment.SiteId = Perms.SiteId AND " +
                    "Roles.SiteId = Perms.SiteId " +
                "INNER JOIN Webs ON Perms.WebId = Webs.Id AND Perms.SiteId = Webs.SiteId AND " +
                    "Perms.ScopeId = Webs.ScopeId " +
                "WHERE (Groups.Title = @GroupTitle)  [SiteCollectionsFilter] ";

            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //add the sitefilter
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", sqlSitesFilter));

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@GroupTitle", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@GroupTitle"].Value = groupName;
                // Fill creates tableName in dataSet if it does not exist, otherwise it appends to
                // that table.
                da.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Like FillSharePointGroupSites, but Perms is joined only on site and scope. The query
        /// also adds the root web of each site collection, and sorts by group title.
        /// </summary>
        public void FillSharePointGroupSiteAccess(string groupName, System.Data.DataTable dataTable, List<Guid> listSites)
        {
            string                  sqlTextCmd;
            string                  sqlSitesFilter;
            SqlDataAdapter          da;

            // Webs appears twice. Webs is the web that carries the permission scope, and Webs_1 is
            // the site collection's root web, which supplies RootWebTitle. The site filter is
            // applied to Webs.SiteId.
            sqlTextCmd =
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Groups.SiteId AS SiteGuid, " +
                    "Sites.RootWebId AS RootWebGuid, Webs_1.Title AS RootWebTitle, " +
                    "Webs.Id AS WebGuid, Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, '/_layouts/spem/assets/images/Blank.png' AS WebImageUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, Webs.ScopeId AS WebScopeGuid, " +
                    "Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) AS WebConfigID, " +
                    "RoleAssignment.RoleId AS RoleID, Roles.Title AS RoleTitle, '/_layouts/spem/assets/images/sprole.png' AS RoleImageUrl, " +
                    "Roles.PermMask AS RolePermissions, Roles.PermMaskDeny AS RolePermissionsDeny, " +
                    "Groups.ID AS GroupID, Groups.Title AS GroupTitle, '' AS GroupImageUrl " +
                "FROM Groups " +
                "INNER JOIN RoleAssignment ON Groups.SiteId = RoleAssignment.SiteId AND Groups.ID = RoleAssignment.PrincipalId " +
                "INNER JOIN Roles ON RoleAssignment.SiteId = Roles.SiteId AND RoleAssignment.RoleId = Roles.RoleId " +
                "INNER JOIN Perms ON RoleAssignment.SiteId = Perms.SiteId AND RoleAssignment.ScopeId = Perms.ScopeId " +
                "INNER JOIN Webs ON Perms.WebId = Webs.Id AND Perms.SiteId = Webs.SiteId " +
                "INNER JOIN Sites ON Webs.SiteId = Sites.Id " +
                "INNER JOIN Webs AS Webs_1 ON Sites.RootWebId = Webs_1.Id " +
                "WHERE (Groups.Title = @GroupTitle) [SiteCollectionsFilter]";

            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //replace the token with the site filter
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sqlSitesFilter));

            // The filter text ends in ')', which is enough to separate it from the appended ORDER
            // BY.
            sqlTextCmd = string.Format("{0}" + "ORDER BY GroupTitle", sqlTextCmd);

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@GroupTitle", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@GroupTitle"].Value = groupName;
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Passes null for the site list, and the overload below treats null as "no site-collection
        /// clause", so admins of every site collection in the database are returned.
        /// </summary>
        public void FillSiteCollectionAdmins(System.Data.DataTable dataTable)
        {
            FillSiteCollectionAdmins(dataTable, null);
        }
        /// <summary>
        /// Lists site collection administrators, meaning UserInfo rows that are active, not deleted
        /// and flagged tp_SiteAdmin, each joined to the root web of its site collection.
        /// Sites.OwnerID and Sites.SecondaryContactID come back as PrimaryID and SecondaryID, so
        /// callers can compare them with UserID. Webs.FullUrl has no alias and keeps the column
        /// name FullUrl.
        /// </summary>
        public void FillSiteCollectionAdmins(System.Data.DataTable dataTable, List<Guid> listSites)
        {
            string                  sqlTextCmd;
            SqlDataAdapter          da;

            sqlTextCmd =
                "SELECT @WebAppGuid AS WebAppGuid, UserInfo.tp_SiteID AS SiteGuid, Webs.Id AS WebGuid, " +
                    "Webs.Title AS WebTitle, " +
                    "UserInfo.tp_ID AS UserID, UserInfo.tp_DomainGroup AS UserIsDomainGroup, UserInfo.tp_Deleted AS UserIsDeleted, " +
                    "UserInfo.tp_IsActive AS UserIsActive, UserInfo.tp_Login AS UserLogin, " +
                    "UserInfo.tp_Title AS UserName, UserInfo.tp_Email AS UserEmail, UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, Sites.OwnerID AS PrimaryID, " +
                    "Sites.SecondaryContactID AS SecondaryID, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID " +
                "FROM UserInfo " +
                "INNER JOIN Sites ON UserInfo.tp_SiteID = Sites.Id " +
                "INNER JOIN Webs ON Sites.Id = Webs.SiteId AND Sites.RootWebId = Webs.Id " +
                "WHERE (UserInfo.tp_IsActive = 1) AND (UserInfo.tp_Deleted = 0) AND (UserInfo.tp_SiteAdmin = 1) " ;

            // Only this method and FillSiteRole test listSites for null. The single-argument
            // GetSiteCollectionsFilter overload is used here, and no column name is passed to it.
            if (listSites != null)
            {
                sqlTextCmd = string.Format("{0} AND ({1})", sqlTextCmd, GetSiteCollectionsFilter(listSites));
            }

            // Sorting by WebTitle groups the admins of each site collection together, because
            // every row's web is its root web.
            sqlTextCmd = string.Format("{0} ORDER BY WebTitle", sqlTextCmd);

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.Fill(dataTable);
            }
        }




        /// <summary>
        /// Finds the site collections where userLogin is an active, undeleted site admin. Webs is
        /// joined on the site id only, and Webs.ParentWebId IS NULL then keeps just the webs that
        /// have no parent web. Rows go into dataSet under tableName, with no ORDER BY.
        /// </summary>
        public void FillSiteCollectionAdmins(string userLogin, string tableName, System.Data.DataSet dataSet, List<Guid> listSites)
        {

            string                  sqlTextCmd;
            SqlDataAdapter          da;
            string                  sqlSitesFilter;

            sqlTextCmd =
                "SELECT @WebAppGuid AS WebAppGuid, UserInfo.tp_SiteID AS SiteGuid, Webs.Id AS WebGuid, " +
                    "Webs.ParentWebId AS ParentWebGuid, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl AS WebUrl, " +
                    "UserInfo.tp_ID AS UserID, UserInfo.tp_Login AS UserLogin, UserInfo.tp_DomainGroup AS UserIsDomainGroup, " +
                    "UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, UserInfo.tp_IsActive AS UserIsActive, " +
                    "UserInfo.tp_Deleted AS UserIsDeleted, UserInfo.tp_Title AS UserTitle, UserInfo.tp_Email AS UserEmail " +
                "FROM UserInfo " +
                "INNER JOIN Webs ON UserInfo.tp_SiteID = Webs.SiteId " +
                "WHERE (UserInfo.tp_Login = @UserLogin) AND (UserInfo.tp_SiteAdmin = 1) AND " +
                      "(UserInfo.tp_IsActive = 1) AND (UserInfo.tp_Deleted = 0) AND (Webs.ParentWebId IS NULL) " +
                      " [SiteCollectionsFilter] ";

            //get the filter for the site collections
            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //replace the token with the sql filter
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", sqlSitesFilter));

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@UserLogin"].Value = userLogin;
                da.Fill(dataSet, tableName);
            }
        }


        /// <summary>
        /// Finds where the role titled roleName is assigned, split into three kinds of principal:
        /// SharePoint groups (siteQuery), UserInfo entries that are not domain groups (userQuery),
        /// and UserInfo entries that are domain groups (groupQuery). The three show flags choose
        /// which parts are combined. Each part keeps only webs whose FirstUniqueAncestorWebId
        /// equals their own Id, and undeleted users.
        /// </summary>
        public void FillSiteRole(string roleName, bool showSPGroups, bool showSecUsers, bool showSecGroups, System.Data.DataTable dataTable, List<Guid> listSites)
        {


            string            sqlTextCmd;
            string            siteQuery;
            string            userQuery;
            string            groupQuery;
            SqlDataAdapter    da;
            string            sqlSitesFilter;

            // The three SELECTs are combined with UNION, so they must keep the same number, order
            // and compatible types of columns. A column added to one part must be added to all
            // three. Here PrincipalLogin and PrincipalEmail are empty literals and
            // PrincipalIsGroup is a constant 0 bit.
            siteQuery =
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, " +
                    "Roles.SiteId AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, Webs.ScopeId AS WebScopeGuid, " +
                    "Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) AS WebConfigID, " +
                    "Roles.RoleId AS RoleID, Roles.Title AS RoleTitle, " +
                    "RoleAssignment.PrincipalId AS PrincipalID, '' AS PrincipalLogin, Groups.Title AS PrincipalTitle, '' AS PrincipalEmail, " +
                    "CONVERT(bit, 0) AS PrincipalIsGroup, 'SPGroup' AS ObjectType, " +
                    "'/_layouts/spem/assets/images/SPGroup.png' AS ObjectTypeImageUrl, 'SharePoint Group' AS ObjectTypeImageToolTip " +
                "FROM Roles " +
                "INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND Roles.RoleId = RoleAssignment.RoleId " +
                "INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID " +
                "INNER JOIN Webs ON RoleAssignment.SiteId = Webs.SiteId AND RoleAssignment.ScopeId = Webs.ScopeId " +
                "WHERE (Roles.Title = @RoleName) AND (Webs.FirstUniqueAncestorWebId = Webs.Id) ";

            // This part uses the aliases Roles_1 and RoleAssignment_1, and the site filter for it
            // must name Roles_1.SiteId. PrincipalIsGroup comes from tp_DomainGroup, which the
            // WHERE clause fixes at 0.
            userQuery =
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Roles_1.SiteId AS SiteGuid, " +
                    "Webs.Id AS WebGuid, " +
                    "Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, " +
                    "Webs.ScopeId AS WebScopeGuid, Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) " +
                    "AS WebConfigID, Roles_1.RoleId AS RoleID, Roles_1.Title AS RoleTitle, RoleAssignment_1.PrincipalId AS PrincipalID, " +
                    "UserInfo.tp_Login AS PrincipalLogin, UserInfo.tp_Title AS PrincipalTitle, " +
                    "UserInfo.tp_Email AS PrincipalEmail, UserInfo.tp_DomainGroup AS PrincipalIsGroup, " +
                    "'SecurityUser' AS ObjectType, '/_layouts/spem/assets/images/ADUser.png' AS ObjectTypeImageUrl, 'Security User' AS ObjectTypeImageToolTip " +
                "FROM Roles AS Roles_1 " +
                    "INNER JOIN RoleAssignment AS RoleAssignment_1 ON Roles_1.SiteId = RoleAssignment_1.SiteId AND Roles_1.RoleId = RoleAssignment_1.RoleId " +
                    "INNER JOIN UserInfo ON RoleAssignment_1.SiteId = UserInfo.tp_SiteID AND RoleAssignment_1.PrincipalId = UserInfo.tp_ID " +
                    "INNER JOIN Webs ON RoleAssignment_1.SiteId = Webs.SiteId AND RoleAssignment_1.ScopeId = Webs.ScopeId " +
                "WHERE (Roles_1.Title = @RoleName) AND (Webs.FirstUniqueAncestorWebId = Webs.Id) AND " +
                    "(UserInfo.tp_Deleted = 0) AND (UserInfo.tp_DomainGroup = 0) ";

            // Same text as userQuery, except that the WHERE clause requires tp_DomainGroup = 1 and
            // the ObjectType, image and tooltip literals differ.
            groupQuery =
                "SELECT DISTINCT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Roles_1.SiteId AS SiteGuid, " +
                    "Webs.Id AS WebGuid, " +
                    "Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, " +
                    "Webs.ScopeId AS WebScopeGuid, Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) " +
                    "AS WebConfigID, Roles_1.RoleId AS RoleID, Roles_1.Title AS RoleTitle, RoleAssignment_1.PrincipalId AS PrincipalID, " +
                    "UserInfo.tp_Login AS PrincipalLogin, UserInfo.tp_Title AS PrincipalTitle, " +
                    "UserInfo.tp_Email AS PrincipalEmail, UserInfo.tp_DomainGroup AS PrincipalIsGroup, " +
                    "'SecurityGroup' AS ObjectType, '/_layouts/spem/assets/images/ADGroup.png' AS ObjectTypeImageUrl, 'Security Group' AS ObjectTypeImageToolTip " +
                "FROM Roles AS Roles_1 " +
                    "INNER JOIN RoleAssignment AS RoleAssignment_1 ON Roles_1.SiteId = RoleAssignment_1.SiteId AND Roles_1.RoleId = RoleAssignment_1.RoleId " +
                    "INNER JOIN UserInfo ON RoleAssignment_1.SiteId = UserInfo.tp_SiteID AND RoleAssignment_1.PrincipalId = UserInfo.tp_ID " +
                    "INNER JOIN Webs ON RoleAssignment_1.SiteId = Webs.SiteId AND RoleAssignment_1.ScopeId = Webs.ScopeId " +
                "WHERE (Roles_1.Title = @RoleName) AND (Webs.FirstUniqueAncestorWebId = Webs.Id) AND " +
                    "(UserInfo.tp_Deleted = 0) AND " +
                    "(UserInfo.tp_DomainGroup = 1) ";

            // Each part gets its own clause, built on the alias that part uses: siteQuery names
            // Roles and the other two name Roles_1. A clause is appended to its own part's WHERE
            // before the parts are joined, so it filters only that part.
            if (listSites != null)
            {
                sqlSitesFilter = GetSiteCollectionsFilter("Roles.SiteId", listSites);

                siteQuery = string.Format("{0} AND ({1})", siteQuery, sqlSitesFilter);

                sqlSitesFilter = GetSiteCollectionsFilter("Roles_1.SiteId", listSites);
                userQuery = string.Format("{0} AND ({1})", userQuery, sqlSitesFilter);

                sqlSitesFilter = GetSiteCollectionsFilter("Roles_1.SiteId", listSites);
                groupQuery = string.Format("{0} AND ({1})", groupQuery, sqlSitesFilter);
            }

            sqlTextCmd = "";

            // The branches are tested from most to fewest flags. For example, showSPGroups=false
            // with showSecUsers=true and showSecGroups=true fails the first three tests and
            // reaches userQuery UNION groupQuery. With all three flags false, the final else
            // returns all three parts, the same as all true. UNION removes duplicate rows, but
            // ObjectType differs per part, so rows from different parts never merge.
            if (showSPGroups && showSecUsers && showSecGroups)
            {
                sqlTextCmd = string.Format("{0} UNION {1} UNION {2}", siteQuery, userQuery, groupQuery);
            }
            else if (showSPGroups && showSecUsers)
            {
                sqlTextCmd = string.Format("{0} UNION {1}", siteQuery, userQuery);
            }
            else if (showSPGroups && showSecGroups)
            {
                sqlTextCmd = string.Format("{0} UNION {1}", siteQuery, groupQuery);
            }
            else if (showSecUsers && showSecGroups)
            {
                sqlTextCmd = string.Format("{0} UNION {1}", userQuery, groupQuery);
            }
            else if (showSPGroups)
            {
                sqlTextCmd = siteQuery;
            }
            else if (showSecUsers)
            {
                sqlTextCmd = userQuery;
            }
            else if (showSecGroups)
            {
                sqlTextCmd = groupQuery;
            }
            else
            {
                sqlTextCmd = string.Format("{0} UNION {1} UNION {2}", siteQuery, userQuery, groupQuery);
            }

            // No ORDER BY is appended, so the order of the combined rows is not defined.
            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@RoleName", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@RoleName"].Value = roleName;
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Fills the root-site table and then the child-site table of the same DataSet, passing
        /// both calls the same site list.
        /// </summary>
        public void FillSites(string rootTableName, string childTableName, System.Data.DataSet dataSet, List<Guid> listSites)
        {
            FillRootSites(rootTableName, dataSet, listSites);
            FillChildSites(childTableName, dataSet, listSites);
        }

        /// <summary>
        /// Same two-step fill as FillSites, with no site list.
        /// </summary>
        public void FillSitesAll(string rootTableName, string childTableName, System.Data.DataSet dataSet)
        {
            FillRootSitesAll(rootTableName, dataSet);
            FillChildSitesAll(childTableName, dataSet);
        }

        /// <summary>
        /// Lists each site collection where accountLogin has an undeleted UserInfo entry, described
        /// by its root web. RowActive, RowStatus and RowMessage are constants (1, '', ''), so the
        /// filled table has those columns ready for callers to update.
        /// </summary>
        public void FillSiteUserProps(string accountLogin, System.Data.DataTable dataTable, List<Guid> listSites)
        {
            string                  sqlTextCmd;
            SqlDataAdapter          da;
            string                  sqlSitesFilter;

            // WITH (NOLOCK) reads without taking shared locks, so the query does not wait on
            // writers but can return uncommitted rows.
            sqlTextCmd =
                "SELECT @WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, Sites.Id AS SiteGuid, Webs.Id AS WebGuid, " +
                    "Webs.Title AS WebTitle, @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, '' AS WebImageUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, Webs.ScopeId AS WebScopeGuid, Webs.WebTemplate AS WebTemplateID, " +
                    "CONVERT(int, Webs.ProvisionConfig) AS WebConfigID, " +
                    "UserInfo.tp_Login AS UserLogin, UserInfo.tp_Title AS UserTitle, UserInfo.tp_Email AS UserEmail, " +
                    "UserInfo.tp_DomainGroup AS UserIsDomainGroup, UserInfo.tp_IsActive AS UserIsActive, UserInfo.tp_Deleted AS UserIsDeleted, " +
                    "CONVERT(bit, 1) AS RowActive, '' AS RowStatus, '' AS RowMessage " +
                "FROM Webs WITH (NOLOCK) " +
                "INNER JOIN Sites WITH (NOLOCK) ON Webs.Id = Sites.RootWebId AND Webs.SiteId = Sites.Id " +
                "INNER JOIN UserInfo WITH (NOLOCK) ON Sites.Id = UserInfo.tp_SiteID " +
                "WHERE (UserInfo.tp_Login = @UserLogin) AND (UserInfo.tp_Deleted = 0)  [SiteCollectionsFilter] ";

            //get the filter for the site collections
            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //replace the token with the filter
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", sqlSitesFilter));

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Returns the distinct ExtensionForFile values from AllDocs across the whole database,
        /// sorted, leaving out empty values and the literal N'000'. It uses no parameters and no
        /// site filter.
        /// </summary>
        public void FillUniqueFileExtensions(System.Data.DataTable dataTable)
        {
            string                  sqlTextCmd;
            SqlDataAdapter          da;

            sqlTextCmd = "SELECT DISTINCT ExtensionForFile  AS FileType FROM AllDocs WHERE (NOT (ExtensionForFile = N'000')) AND (NOT (ExtensionForFile = N'')) ORDER BY ExtensionForFile";

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Returns the distinct role titles from every site collection in the database, so a title
        /// defined in many site collections appears once.
        /// </summary>
        public void FillUniqueRoles(System.Data.DataTable dataTable)
        {
            string                  sqlTextCmd;
            SqlDataAdapter          da;

            sqlTextCmd = "SELECT DISTINCT Title AS RoleName FROM Roles ORDER BY RoleName";

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Finds the SharePoint groups that accountLogin belongs to, plus any logins named in
        /// listGroups, through GroupMembership. Each row carries the roles those groups hold and
        /// the webs where those roles apply. Roles must also match Perms on RoleDefWebId. DISTINCT
        /// removes repeated combinations, and rows are sorted by group title.
        /// </summary>
        public void FillAccountSharePointGroupsAccess(string accountLogin, string[] listGroups, System.Data.DataTable dataTable, List<Guid> listSites)
        {
            string                  sqlTextCmd;
            SqlDataAdapter          da;
            string                  tmpSqlGroupParm;
            string                  tmpSqlGroupTitle;
            string                  sqlSitesFilter;
            Dictionary<string, string> dicParameters = new Dictionary<string,string>(0);
            

            // The [GroupsFilter] token sits inside the parentheses around the login test, so any
            // OR clauses added later stay grouped before the AND with the site filter.
            sqlTextCmd =
                "SELECT DISTINCT " +
                    "@WebAppGuid AS WebAppGuid, @WebAppDefaultUrl AS WebAppUrl, " +
                    "Roles.SiteId AS SiteGuid, Perms.WebId AS WebGuid, Webs.Title AS WebTitle, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, '/_layouts/spem/assets/images/Blank.png' AS WebImageUrl, " +
                    "Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, " +
                    "Webs.ScopeId AS WebScopeGuid, Webs.WebTemplate AS WebTemplateID, CONVERT(int, Webs.ProvisionConfig) " +
                    "AS WebConfigID, Roles.RoleId AS RoleID, Roles.Title AS RoleTitle, " +
                    "'/_layouts/spem/assets/images/SPRole.png' AS RoleImageUrl, " +
                    "Roles.PermMask AS RolePermissions, Roles.PermMaskDeny AS RolePermissionsDeny, " +
                    "RoleAssignment.PrincipalId AS GroupID, Groups.Title AS GroupTitle, '/_layouts/spem/assets/images/SPGroup.png' AS GroupImageUrl, " +
                    "UserInfo.tp_ID AS UserID, '/_layouts/spem/assets/images/Blank.png' AS UserImageUrl, " +
                    "UserInfo.tp_Login " +
                    "AS UserLogin, UserInfo.tp_Title AS UserTitle, " +
                    "UserInfo.tp_Email AS UserEmail, '' AS UserTypeName, UserInfo.tp_DomainGroup " +
                    "AS UserIsDomainGroup, UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, UserInfo.tp_IsActive AS UserIsActive " +
                "FROM Roles " +
                    "INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND Roles.RoleId = RoleAssignment.RoleId " +
                    "INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID " +
                    "INNER JOIN GroupMembership ON Groups.SiteId = GroupMembership.SiteId AND Groups.ID = GroupMembership.GroupId " +
                    "INNER JOIN UserInfo ON GroupMembership.SiteId = UserInfo.tp_SiteID AND GroupMembership.MemberId = UserInfo.tp_ID " +
                    "INNER JOIN Perms ON RoleAssignment.ScopeId = Perms.ScopeId AND RoleAssignment.SiteId = Perms.SiteId AND " +
                        "Roles.SiteId = Perms.SiteId AND Roles.WebId = Perms.RoleDefWebId " +
                    "INNER JOIN Webs ON Perms.WebId = Webs.Id AND Perms.SiteId = Webs.SiteId AND Perms.ScopeId = Webs.ScopeId " +
                "WHERE ((UserInfo.tp_Login = @UserLogin)[GroupsFilter]) [SiteCollectionsFilter]";
                
            //get the filter for the site collections
            sqlSitesFilter = GetSiteCollectionsFilter("Webs.SiteId", listSites);

            //replace the token
            sqlTextCmd = sqlTextCmd.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", sqlSitesFilter));

            // When listGroups is null or empty, no OR clauses are added and only @UserLogin is
            // matched.
            if (listGroups != null)
            {
                // For a one-dimensional array, GetLength(0) equals Length.
                for (int i = 0; i < listGroups.GetLength(0); i++)
                {
                    tmpSqlGroupParm = listGroups[i];
                    tmpSqlGroupTitle = string.Format("@GroupName{0}", i);
                    // Each Replace puts the token back at the end of the new clause, so the next
                    // iteration appends after it. For example, with two entries the WHERE becomes
                    // ((UserInfo.tp_Login = @UserLogin) OR (UserInfo.tp_Login = @GroupName0) OR
                    // (UserInfo.tp_Login = @GroupName1)).
                    sqlTextCmd = sqlTextCmd.Replace("[GroupsFilter]", string.Format(" OR (UserInfo.tp_Login = {0})[GroupsFilter]", tmpSqlGroupTitle));
                    // Keys come from the loop index, so Add never meets a duplicate key. Repeated
                    // values in listGroups only produce repeated OR tests.
                    dicParameters.Add(tmpSqlGroupTitle, tmpSqlGroupParm);
                }
            }

            // Removes the last remaining token so that it does not reach SQL Server.
            sqlTextCmd = sqlTextCmd.Replace("[GroupsFilter]", "");

            sqlTextCmd = string.Format("{0} ORDER BY GroupTitle", sqlTextCmd);

            using (da = new System.Data.SqlClient.SqlDataAdapter(sqlTextCmd, this.SqlDataConnection))
            {
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppGuid", System.Data.SqlDbType.UniqueIdentifier);
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar);
                da.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                da.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;

                // Adds one NVarChar parameter for each name inserted into the text by the loop
                // above. The values are bound as parameters and never spliced into the SQL.
                foreach (string s in dicParameters.Keys)
                {
                    tmpSqlGroupParm = dicParameters[s];
                    da.SelectCommand.Parameters.Add(s, System.Data.SqlDbType.NVarChar);
                    da.SelectCommand.Parameters[s].Value = tmpSqlGroupParm;
                }

                da.Fill(dataTable);
            }
        }
        #endregion Methods
    }
}
