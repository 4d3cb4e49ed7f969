/*
 * Reads permission, inheritance, audit and size data for one content database by running SQL
 * directly against its tables, and keeps a few object counts on the instance. Each Fill method
 * builds a query string and swaps the "[SiteCollectionsFilter]" placeholder for the condition from
 * GetSiteCollectionsFilter, or for nothing in some methods when the site list is null. It then
 * binds the web application id and default URL as parameters and loads the rows through a
 * SqlDataAdapter on the shared SqlDataConnection. The stats methods switch to the app pool
 * identity, count rows in four tables, and restore the caller's identity in a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ContentDatabase : Database
    {
        #region metodi

        #region get

        /// <summary>
        /// Loads every role assignment held by accountLogin, or by any login in listGroups, on webs
        /// in the chosen site collections into the table named tableName in dataSet. The rows come
        /// from two halves joined with UNION: assignments made straight to the principal, and
        /// assignments made to a group that the principal belongs to. Rows are added to dataSet,
        /// and the table is created there if it does not exist. Because the join requires
        /// Perms.ScopeId to equal Webs.ScopeId, only scopes that are a web's own scope produce
        /// rows.
        /// </summary>
        public void FillSecurityAccountSites(string accountLogin, string[] listGroups, string tableName, DataSet dataSet, List<Guid> listSites)
        {
            #region query
            // The direct half. The assigned principal is the UserInfo row itself, so GroupID is -1
            // and GroupTitle is empty. Callers can test for this to tell direct rows from
            // group-derived rows in the combined result.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                Roles.SiteId AS SiteGuid,
                                Perms.WebId AS WebGuid,
                                @WebAppDefaultUrl AS WebAppUrl,
                                Webs.FullUrl AS WebUrl,
                                Roles.RoleId AS RoleID,
                                Roles.Title AS RoleTitle,       
                                Roles.PermMask AS RolePermissions,
                                Roles.PermMaskDeny AS RolePermissionsDeny,
                                -1 AS GroupID,
                                '' AS GroupTitle,
                                RoleAssignment.PrincipalId AS UserID, 
                                UserInfo.tp_Login AS UserLogin, 
                                UserInfo.tp_Title AS UserTitle,
                                UserInfo.tp_Email AS UserEmail,
                                UserInfo.tp_DomainGroup AS UserIsDomainGroup,
                                UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, 
                                UserInfo.tp_IsActive  AS UserIsActive
                            FROM
                                Perms INNER JOIN Roles INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND Roles.RoleId = RoleAssignment.RoleId INNER JOIN
                                UserInfo ON RoleAssignment.SiteId = UserInfo.tp_SiteID AND RoleAssignment.PrincipalId = UserInfo.tp_ID ON 
                                    Perms.ScopeId = RoleAssignment.ScopeId AND Perms.SiteId = RoleAssignment.SiteId AND Perms.SiteId = Roles.SiteId AND Perms.RoleDefWebId = Roles.WebId INNER JOIN
                                Webs ON Perms.SiteId = Webs.SiteId AND Perms.WebId = Webs.Id AND Perms.ScopeId = Webs.ScopeId
                            WHERE
                                (UserInfo.tp_Login = @UserLogin) 
                                [SiteCollectionsFilter] ";

            // The group half. RoleAssignment.PrincipalId is a group ID here, and GroupMembership
            // maps it to its members. UserID is therefore the member and GroupID is the group. The
            // column list and order match the direct half, which UNION needs in order to combine
            // the two result sets.
            string groupQuery = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid,
                                Roles.SiteId AS SiteGuid,
                                Perms.WebId AS WebGuid,
                                @WebAppDefaultUrl AS WebAppUrl,
                                Webs.FullUrl AS WebUrl,
                                Roles.RoleId AS RoleID,
                                Roles.Title AS RoleTitle,
                                Roles.PermMask AS RolePermissions,
                                Roles.PermMaskDeny AS RolePermissionsDeny,
                                RoleAssignment.PrincipalId AS GroupID,
                                Groups.Title AS GroupTitle,
                                GroupMembership.MemberId AS UserID,
                                UserInfo.tp_Login AS UserLogin, 
                                UserInfo.tp_Title AS UserTitle,
                                UserInfo.tp_Email AS UserEmail,
                                UserInfo.tp_DomainGroup AS UserIsDomainGroup,
                                UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, 
                                UserInfo.tp_IsActive AS UserIsActive
                            FROM
                                Roles INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND Roles.RoleId = RoleAssignment.RoleId INNER JOIN 
                                Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID INNER JOIN 
                                GroupMembership ON Groups.SiteId = GroupMembership.SiteId AND Groups.ID = GroupMembership.GroupId INNER JOIN
                                Perms ON RoleAssignment.ScopeId = Perms.ScopeId AND RoleAssignment.SiteId = Perms.SiteId AND Roles.SiteId = Perms.SiteId AND Roles.WebId = Perms.RoleDefWebId INNER JOIN
                                UserInfo ON GroupMembership.MemberId = UserInfo.tp_ID AND GroupMembership.SiteId = UserInfo.tp_SiteID INNER JOIN
                                Webs ON Perms.SiteId = Webs.SiteId AND Perms.WebId = Webs.Id AND Perms.ScopeId = Webs.ScopeId
                            WHERE
                                (UserInfo.tp_Login = @UserLogin) 
                                [SiteCollectionsFilter] ";
            #endregion query
            
            #region where
            
            // Both halves get the same site condition, so neither side can return webs outside the
            // requested site collections.
            query = query.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", GetSiteCollectionsFilter("Webs.SiteId", listSites)));
            groupQuery = groupQuery.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", GetSiteCollectionsFilter("Webs.SiteId", listSites)));

            // Maps each generated parameter name to its group login. The values are bound only
            // after the command exists, because the SQL text has to be finished before the adapter
            // is built.
            Dictionary<string, string> listSqlParameters = new Dictionary<string, string>(0);

            // Filter for every group
            if (listGroups != null)
                for (int i = 0; i < listGroups.GetLength(0); i++)
                {
                    string groupName = listGroups[i];
                    // The name comes from the array index, so duplicate group logins still get
                    // different parameter names, and Add below never sees a duplicate key.
                    string parameterName = string.Format("@GroupName{0}", i);

                    // Each group login adds an OR term inside the login condition, ahead of the site
                    // filter. It goes into both
                    // halves so the UNION matches the same logins on each side. With three groups,
                    // @GroupName0 to @GroupName2 each appear once in every half, giving six OR
                    // terms but only three parameters.
                    query = query.Replace("(UserInfo.tp_Login = @UserLogin", string.Format("(UserInfo.tp_Login = @UserLogin OR UserInfo.tp_Login = {0}", parameterName));
                    groupQuery = groupQuery.Replace("(UserInfo.tp_Login = @UserLogin", string.Format("(UserInfo.tp_Login = @UserLogin OR UserInfo.tp_Login = {0}", parameterName));

                    listSqlParameters.Add(parameterName, groupName);
                }
            
            // UNION also drops rows that are identical on both sides. The ORDER BY covers the
            // whole union and sorts by the aliases RoleTitle, UserTitle and UserLogin, which both
            // halves share.
            string sqlCommand = string.Format("{0} UNION {1} ORDER BY RoleTitle, UserTitle, UserLogin", query, groupQuery);
            #endregion where
            
            // The adapter's SelectCommand uses the shared connection. Fill opens it when it is
            // closed and restores the previous state afterwards.
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, SqlDataConnection);
            sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
            
            #region parameters
            // These three parameters appear in both halves of the union. One binding serves every
            // occurrence because SQL Server resolves each name once per batch.
            sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
            sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
            sqlDataAdapter.SelectCommand.Parameters.Add("@UserLogin", SqlDbType.NVarChar);

            sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
            sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
            sqlDataAdapter.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;

            // Binds one NVarChar parameter for each group term added above. When listGroups is
            // null or empty, this loop adds nothing and the WHERE clause tests @UserLogin only.
            foreach (string parameterName in listSqlParameters.Keys)
            {
                string parameterValue = listSqlParameters[parameterName];
                
                sqlDataAdapter.SelectCommand.Parameters.Add(parameterName, SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters[parameterName].Value = parameterValue;
            }
            #endregion parameters
            
            // The using block disposes the adapter once Fill returns. It does not close the shared
            // connection.
            using(sqlDataAdapter)
            {
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }
        
        /// <summary>
        /// Loads the direct role assignments for accountLogin and any logins in listGroups into
        /// dataTable. These are assignments whose principal is the matching UserInfo row. Unlike
        /// FillSecurityAccountSites, there is no group-membership half. The result also adds web
        /// metadata and fixed image paths used for display.
        /// </summary>
        public void FillAccountDirectAccess(string accountLogin, string[] listGroups, DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // WebUrl here is DefaultUrl followed directly by Webs.FullUrl with no separator: a
            // DefaultUrl of "X" and a FullUrl of "Y" give "XY". ProvisionConfig is converted to
            // int for WebConfigID. The columns UserTypeName and GroupTitle are returned as empty
            // strings, and GroupID as -1.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl,
                                Roles.SiteId AS SiteGuid, 
                                Perms.WebId AS WebGuid, 
                                Webs.Title AS WebTitle, 
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, 
                                '/_layouts/spem/assets/images/Blank.png' AS WebImageUrl,
                                Webs.FirstUniqueAncestorWebId AS WebSecurityGuid, 
                                Webs.ScopeId AS WebScopeGuid, 
                                Webs.WebTemplate AS WebTemplateID, 
                                CONVERT(int, Webs.ProvisionConfig) AS WebConfigID,
                                Roles.RoleId AS RoleID,
                                Roles.Title AS RoleTitle, 
                                '/_layouts/spem/assets/images/SPRole.png' AS RoleImageUrl, 
                                Roles.PermMask AS RolePermissions,
                                Roles.PermMaskDeny AS RolePermissionsDeny,
                                -1 AS GroupID, 
                                '' AS GroupTitle, 
                                '/_layouts/spem/assets/images/SPGroup.png' AS GroupImageUrl, 
                                RoleAssignment.PrincipalId AS UserID, 
                                '/_layouts/spem/assets/images/Blank.png' AS UserImageUrl,
                                UserInfo.tp_Login AS UserLogin, 
                                UserInfo.tp_Title AS UserTitle, 
                                UserInfo.tp_Email AS UserEmail,
                                ''  AS UserTypeName,
                                UserInfo.tp_DomainGroup AS UserIsDomainGroup,
                                UserInfo.tp_SiteAdmin AS UserIsSiteAdmin, 
                                UserInfo.tp_IsActive AS UserIsActive
                            FROM
                                Perms INNER JOIN Roles INNER JOIN RoleAssignment ON Roles.SiteId = RoleAssignment.SiteId AND Roles.RoleId = RoleAssignment.RoleId INNER JOIN
                                UserInfo ON RoleAssignment.SiteId = UserInfo.tp_SiteID AND RoleAssignment.PrincipalId = UserInfo.tp_ID ON 
                                    Perms.ScopeId = RoleAssignment.ScopeId AND Perms.SiteId = RoleAssignment.SiteId AND Perms.SiteId = Roles.SiteId AND Perms.RoleDefWebId = Roles.WebId INNER JOIN
                                Webs ON Perms.SiteId = Webs.SiteId AND Perms.WebId = Webs.Id AND Perms.ScopeId = Webs.ScopeId
                            WHERE
                                (UserInfo.tp_Login = @UserLogin) [SiteCollectionsFilter]";

            #endregion query
            
            #region where
            // The site condition goes in before the group terms are added. The group loop only
            // rewrites the login comparison, which sits before the placeholder.
            query = query.Replace("[SiteCollectionsFilter]", string.Format("AND ({0})", GetSiteCollectionsFilter("Webs.SiteId", listSites)));
            
            Dictionary<string, string> listSqlParameters = new Dictionary<string, string>(0);

            // Filter for every group
            if (listGroups != null)
                for (int i = 0; i < listGroups.GetLength(0); i++)
                {
                    string groupName = listGroups[i];
                    string parameterName = string.Format("@GroupName{0}", i);
                    
                    // This uses the same insertion as FillSecurityAccountSites, so each group
                    // login becomes an extra OR term beside @UserLogin. Three groups add
                    // @GroupName0 to @GroupName2, in reverse order after @UserLogin.
                    query = query.Replace("(UserInfo.tp_Login = @UserLogin", string.Format("(UserInfo.tp_Login = @UserLogin OR UserInfo.tp_Login = {0}", parameterName));
                    
                    listSqlParameters.Add(parameterName, groupName);
                }

            // Every row from this query has an empty GroupTitle, so this ORDER BY does not fix any
            // order among the rows.
            query = string.Format("{0} ORDER BY GroupTitle", query);
            #endregion where

            
            // SqlDataAdapter's own command timeout default is replaced by SqlCommandTimeout before
            // Fill runs.
            SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection);
            sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

            #region parameters
            sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
            sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
            sqlDataAdapter.SelectCommand.Parameters.Add("@UserLogin", SqlDbType.NVarChar);

            sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
            sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
            sqlDataAdapter.SelectCommand.Parameters["@UserLogin"].Value = accountLogin;

            foreach (string parameterName in listSqlParameters.Keys)
            {
                string parameterValue = listSqlParameters[parameterName];
                
                sqlDataAdapter.SelectCommand.Parameters.Add(parameterName, SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters[parameterName].Value = parameterValue;
            }
            #endregion parameters
            
            using(sqlDataAdapter)
            {
                // Adds the rows to dataTable. If the table has no columns yet, Fill creates them
                // from the result set.
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Loads every web whose FirstUniqueAncestorWebId differs from its own Id, meaning its
        /// permissions come from an ancestor. This covers the chosen site collections, or every web
        /// in the database when listSites is null. The 13 output columns match those of the list
        /// and item methods, so callers can merge all of these results into one table.
        /// </summary>
        public void FillSitesSecurityInherit(DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // Site rows carry ListGuid set to Guid.Empty through @ListGuid, and ItemID 0.
            // DisplayText repeats the web title, and DisplayUrl repeats WebUrl. That way a site
            // row fills the same list and item columns that the other methods use for their own
            // values.
            string query = @"SELECT DISTINCT 
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl, 
                                SiteId AS SiteGuid, 
                                Id AS WebGuid, 
                                Title AS WebTitle, 
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, 
                                Title AS DisplayText, 
                                @WebAppDefaultUrl + Webs.FullUrl AS DisplayUrl, 
                                'Site' AS TypeName,
                                '/_layouts/spem/assets/images/Inherit.png' AS ImageUrl, 
                                @ListGuid AS ListGuid,
                                0 AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl
                            FROM Webs
                            WHERE (FirstUniqueAncestorWebId <> Id)
                                [SiteCollectionsFilter]";
            #endregion query

            #region where
            // A null listSites means no site restriction at all. The placeholder is then removed,
            // and the WHERE clause keeps only the inheritance test.
            if (listSites != null)
            {
                string filter = GetSiteCollectionsFilter("Webs.SiteId", listSites);
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                // @ListGuid is typed UniqueIdentifier so that the ListGuid column has the same
                // type as the list and item rows, whose ListGuid comes from AllLists.tp_ID.
                sqlDataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                
                sqlDataAdapter.SelectCommand.Parameters["@ListGuid"].Value = Guid.Empty;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Mirror of FillSitesSecurityInherit that keeps webs whose FirstUniqueAncestorWebId equals
        /// their own Id. These are webs that are the root of their own permission scope, shown with
        /// the Unique image.
        /// </summary>
        public void FillSitesSecurityUnique(DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // The only differences from the inherit query are the equality test and the image
            // path. The column list is identical, so rows from both can share one table.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl, 
                                SiteId AS SiteGuid, 
                                Id AS WebGuid, 
                                Title AS WebTitle, 
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl, 
                                Title AS DisplayText, 
                                @WebAppDefaultUrl + Webs.FullUrl AS DisplayUrl, 
                                'Site' AS TypeName, 
                                '/_layouts/spem/assets/images/Unique.png' AS ImageUrl, 
                                @ListGuid AS ListGuid, 
                                0 AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl 
                            FROM 
                                Webs
                            WHERE
                                (FirstUniqueAncestorWebId = Id)
                                [SiteCollectionsFilter]";
            #endregion query
            
            #region where
            // As in the inherit variant, a null listSites returns webs from every site collection
            // in the database.
            if (listSites != null)
            {
                string filter = GetSiteCollectionsFilter("Webs.SiteId", listSites);
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                
                sqlDataAdapter.SelectCommand.Parameters["@ListGuid"].Value = Guid.Empty;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Loads lists whose tp_ScopeId equals their web's ScopeId, meaning the list shares the
        /// web's permission scope. This covers the chosen site collections, or all of them when
        /// listSites is null.
        /// </summary>
        public void FillListsSecurityInherit(DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // DisplayUrl joins DefaultUrl, the web's FullUrl, a slash and the list title: "X", "Y"
            // and "Docs" give "XY/Docs". ItemID is 0 because these rows describe whole lists.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl,
                                Webs.SiteId AS SiteGuid, 
                                Webs.Id AS WebGuid, 
                                Webs.Title AS WebTitle,
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
                                AllLists.tp_Title AS DisplayText,
                                @WebAppDefaultUrl + Webs.FullUrl + '/' + AllLists.tp_Title AS DisplayUrl, 
                                'List' AS TypeName, 
                                '/_layouts/spem/assets/images/Inherit.png' AS ImageUrl, 
                                AllLists.tp_ID AS ListGuid, 
                                0 AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl
                            FROM
                                AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id AND AllLists.tp_ScopeId = Webs.ScopeId
                                [SiteCollectionsFilter]";
            #endregion query
            
            #region where
            // This query has no WHERE clause of its own, so the placeholder becomes a full WHERE
            // clause rather than an AND term.
            if (listSites != null)
            {
                string filter = GetSiteCollectionsFilter("Webs.SiteId", listSites);
                // GetSiteCollectionsFilter is applied to Webs.SiteId, so the site restriction
                // comes from the web each list joins to.
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }
        
        /// <summary>
        /// Mirror of FillListsSecurityInherit that keeps lists whose tp_ScopeId differs from their
        /// web's ScopeId, meaning the list has its own permission scope.
        /// </summary>
        public void FillListsSecurityUnique(DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // The join tests tp_WebId = Webs.Id together with tp_ScopeId <> Webs.ScopeId. Each
            // list is therefore matched only against its own web, and only when the scopes differ.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl,
                                Webs.SiteId AS SiteGuid, 
                                Webs.Id AS WebGuid, 
                                Webs.Title AS WebTitle,
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
                                AllLists.tp_Title AS DisplayText,
                                @WebAppDefaultUrl + Webs.FullUrl + '/' + AllLists.tp_Title AS DisplayUrl, 
                                'List' AS TypeName, 
                                '/_layouts/spem/assets/images/Unique.png' AS ImageUrl, 
                                AllLists.tp_ID AS ListGuid, 
                                0 AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl
                            FROM
                                AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id AND AllLists.tp_ScopeId <> Webs.ScopeId
                                [SiteCollectionsFilter]";
            #endregion query
            
            #region where
            // A null listSites leaves the join condition as the only filter, so unique lists from
            // every site collection are returned.
            if (listSites != null)
            {
                string filter = GetSiteCollectionsFilter("Webs.SiteId", listSites);
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }
        
        /// <summary>
        /// Loads current list items whose AllDocs.ScopeId equals their list's tp_ScopeId, meaning
        /// each item sits in its list's permission scope. This covers the chosen site collections,
        /// or all of them when listSites is null, and the rows are sorted by DisplayText.
        /// </summary>
        public void FillItemsSecurityInherit(string titleColumnName, DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // The inner joins to UserInfo for tp_Author and tp_Editor, and to the parent AllDocs
            // row, also act as filters. An item whose author, editor or parent document has no
            // matching row is left out. DisplayUrl is DefaultUrl, FullUrl, DirName, a slash and
            // LeafName, all concatenated.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl, 
                                AllDocs.SiteId AS SiteGuid, 
                                AllDocs.WebId AS WebGuid, 
                                Webs.Title AS WebTitle,
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
                                AllDocs.LeafName AS DisplayText, 
                                @WebAppDefaultUrl + Webs.FullUrl + AllDocs.DirName + '/' + AllDocs.LeafName AS DisplayUrl, 
                                'Item' AS TypeName, 
                                '/_layouts/spem/assets/images/Inherit.png' AS ImageUrl, 
                                AllLists.tp_ID AS ListGuid, 
                                AllUserData.tp_ID AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl
                            FROM
                                AllDocs INNER JOIN AllUserData ON AllDocs.SiteId = AllUserData.tp_SiteId AND AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID INNER JOIN
                                AllLists ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.ScopeId = AllLists.tp_ScopeId INNER JOIN
                                UserInfo AS UserInfo_3 ON AllUserData.tp_SiteId = UserInfo_3.tp_SiteID AND AllUserData.tp_Author = UserInfo_3.tp_ID INNER JOIN
                                UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID INNER JOIN
                                AllDocs AS AllDocs_1 ON AllDocs.ParentId = AllDocs_1.Id INNER JOIN
                                Webs ON AllLists.tp_WebId = Webs.Id
                            WHERE
                                (AllUserData.tp_DeleteTransactionId = 0) AND 
                                (AllDocs.DeleteTransactionId = 0) AND 
                                (NOT (AllDocs.DoclibRowId IS NULL)) AND
                                (AllUserData.tp_IsCurrent = 1)  [SiteCollectionsFilter]
                            ORDER BY 
                                DisplayText";
            #endregion query
            
            #region where
            // The site condition here tests AllDocs.SiteId, not Webs.SiteId. It is added as an AND
            // term to the existing WHERE clause.
            if (listSites != null)
            {
                string filter = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                sqlDataAdapter.SelectCommand.Parameters.Add("@ListTitleColumnName", SqlDbType.NVarChar);
                
                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                sqlDataAdapter.SelectCommand.Parameters["@ListTitleColumnName"].Value = titleColumnName;
                #endregion parameters
                
                // Rows must have both delete-transaction columns at 0, a non-null DoclibRowId and
                // tp_IsCurrent = 1. Items that fail any of these tests do not reach dataTable.
                sqlDataAdapter.Fill(dataTable);                
            }
        }

        /// <summary>
        /// Mirror of FillItemsSecurityInherit that keeps items whose AllDocs.ScopeId differs from
        /// their list's tp_ScopeId, meaning items with their own permission scope.
        /// </summary>
        public void FillItemsSecurityUnique(string titleColumnName, DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // Only the scope comparison in the AllLists join and the image path differ from the
            // inherit query. The joins to author, editor and parent document filter rows in the
            // same way.
            string query = @"SELECT DISTINCT
                                @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl, 
                                AllDocs.SiteId AS SiteGuid, 
                                AllDocs.WebId AS WebGuid, 
                                Webs.Title AS WebTitle,
                                @WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
                                AllDocs.LeafName AS DisplayText, 
                                @WebAppDefaultUrl + Webs.FullUrl + AllDocs.DirName + '/' + AllDocs.LeafName AS DisplayUrl, 
                                'Item' AS TypeName, 
                                '/_layouts/spem/assets/images/Unique.png' AS ImageUrl, 
                                AllLists.tp_ID AS ListGuid, 
                                AllUserData.tp_ID AS ItemID,
                                Webs.FullUrl AS PermissionsLinkUrl
                            FROM
                                AllDocs INNER JOIN AllUserData ON AllDocs.SiteId = AllUserData.tp_SiteId AND AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID INNER JOIN
                                AllLists ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.ScopeId <> AllLists.tp_ScopeId INNER JOIN
                                UserInfo AS UserInfo_3 ON AllUserData.tp_SiteId = UserInfo_3.tp_SiteID AND AllUserData.tp_Author = UserInfo_3.tp_ID INNER JOIN
                                UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID INNER JOIN
                                AllDocs AS AllDocs_1 ON AllDocs.ParentId = AllDocs_1.Id INNER JOIN
                                Webs ON AllLists.tp_WebId = Webs.Id
                            WHERE
                                (AllUserData.tp_DeleteTransactionId = 0) AND 
                                (AllDocs.DeleteTransactionId = 0) AND 
                                (NOT (AllDocs.DoclibRowId IS NULL)) AND
                                (AllUserData.tp_IsCurrent = 1)  [SiteCollectionsFilter]
                            ORDER BY 
                                        DisplayText";
            #endregion query
            
            #region where
            if (listSites != null)
            {
                // As in the inherit variant, the filter applies to AllDocs.SiteId, and a null
                // listSites removes it.
                string filter = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
                query = query.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", filter));
            }
            else
            {
                query = query.Replace("[SiteCollectionsFilter]", "");
            }
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);

                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Loads rows from AuditData joined to the UserInfo row of the user who caused each event,
        /// restricted to the chosen site collections. ItemTypeName, EventTypeName and
        /// EventSourceName are returned as empty strings, next to the numeric IDs they sit beside.
        /// </summary>
        public void FillAuditLog(DataTable dataTable, List<Guid> listSites)
        {
            #region query
            // The inner join means an audit row whose UserId has no UserInfo row in the same site
            // is dropped. DISTINCT also merges audit rows that are identical in every selected
            // column.
            string query = @"SELECT DISTINCT
	                            @WebAppGuid AS WebAppGuid, 
                                @WebAppDefaultUrl AS WebAppUrl, 
                                AuditData.SiteId AS SiteGuid, 
                                AuditData.ItemId AS ItemGuid, 
	                            AuditData.ItemType AS ItemTypeID, 
	                            '' AS ItemTypeName, 
	                            AuditData.UserId AS UserID, 
	                            UserInfo.tp_Login AS UserLogin, 
	                            UserInfo.tp_Title AS UserTitle, 
	                            UserInfo.tp_Email AS UserEmail, 
	                            AuditData.DocLocation,
	                            AuditData.Occurred AS EventDate, 
	                            AuditData.Event AS EventTypeID, 
	                            '' AS EventTypeName, 
	                            AuditData.EventSource AS EventSourceID, 
	                            '' AS EventSourceName, 
	                            AuditData.EventData
                            FROM 
                                AuditData INNER JOIN UserInfo ON AuditData.SiteId = UserInfo.tp_SiteID AND AuditData.UserId = UserInfo.tp_ID 
                                [SiteCollectionsFilter]";
            #endregion query
            
            #region where            
            // Unlike the security methods, this one has no null branch: listSites always goes to
            // GetSiteCollectionsFilter, and the result is always added as a WHERE clause.
            string filter = GetSiteCollectionsFilter("AuditData.SiteId", listSites);
            query = query.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", filter));
            #endregion where
            
            using(SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                
                #region parameters
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);

                sqlDataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = WebApplicationGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = DefaultUrl;
                #endregion parameters
                
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Returns true as soon as any id in listSites is found in Sites, and false for an empty
        /// list. A null listSites makes the foreach throw NullReferenceException.
        /// </summary>
        public bool ContainsSites(List<Guid> listSites)
        {
            foreach (Guid siteId in listSites)
                if (Sites.Contains(siteId))
                    return (true);

            return (false);
        }

        #endregion get

        #region read

        /// <summary>
        /// Looks up the creation date of databaseName in the server's "Databases" schema collection
        /// and returns DateTime.MinValue when no entry matches.
        /// </summary>
        public DateTime GetDatabaseCreatedDate(string databaseName)
        {
            DateTime createDate = DateTime.MinValue;
            
            // GetSchema needs an open connection. The connection is closed straight after, because
            // the returned DataTable is already disconnected and the loop below reads only that
            // table.
            SqlDataConnection.Open();
            DataTable databaseSchema = SqlDataConnection.GetSchema("Databases");
            SqlDataConnection.Close();
            
            foreach (DataRow row in databaseSchema.Rows)
            {
                string foundDatabaseName = (string)row["database_name"];
                DateTime foundCreateDate = (DateTime)row["create_date"];
                
                // string.Equals is an ordinal, case-sensitive comparison, so "WSS_Content" does
                // not match "wss_content" and the method would return MinValue.
                if (foundDatabaseName.Equals(databaseName))
                    return (foundCreateDate);
            }
            return (createDate);
        }
        
        /// <summary>
        /// Runs sp_spaceused with no arguments, which reports on the current database. Returns the
        /// first row of the table that GetDataTable yields, or null when that table is empty.
        /// </summary>
        public DataRow GetSpaceUsed()
        {
            DataTable dataTable = this.GetDataTable("exec sp_spaceused");

            if (dataTable.Rows.Count > 0)
                return (dataTable.Rows[0]);
            
            return (null);
        }

        /// <summary>
        /// Refreshes SitesCount, WebsCount, ImmedAlertsCount and SchedAlertsCount from row counts
        /// in four tables. Returns true on success and false if any step throws. Each count is
        /// stored as soon as its query finishes.
        /// </summary>
        public bool LoadDatabaseStats()
        {
            #region identity
            //update fondamentale per permettere qualsiasi azione sui database sql
            RevertToAppPool revertToAppPool = new RevertToAppPool();
            // The switch happens before the try block. The finally block below then restores the
            // caller's identity on every path, including a failure in any of the four queries.
            revertToAppPool.UseAppPoolIdentity();
            #endregion identity

            #region connessione
            //NOTA: non metto il connessione nella global perchè voglio forzarla solo in caso di try
            try
            {
            #endregion connessione
                
                #region db	
                // COUNT always returns exactly one row, even for an empty table, so Rows[0] exists
                // here and in the three queries below.
                using(DataTable dataTable = GetDataTable("SELECT COUNT(Id) AS SitesCount FROM Sites"))
                {
                    DataRow dataRow = dataTable.Rows[0];
                    this.SitesCount = dataRow.GetIntValue("SitesCount");
                }
                
                using(DataTable dataTable = GetDataTable("SELECT COUNT(Id) AS WebsCount FROM Webs"))
                {
                    DataRow dataRow = dataTable.Rows[0];
                    WebsCount = dataRow.GetIntValue("WebsCount");
                }
                
                using(DataTable dataTable = GetDataTable("SELECT COUNT(Id) AS ImmedSubscriptionsCount FROM ImmedSubscriptions"))
                {
                    DataRow dataRow = dataTable.Rows[0];
                    ImmedAlertsCount = dataRow.GetIntValue("ImmedSubscriptionsCount");
                }
                
                using(DataTable dataTable = GetDataTable("SELECT COUNT(Id) AS SchedSubscriptionsCount FROM SchedSubscriptions"))
                {
                    DataRow dataRow = dataTable.Rows[0];
                    SchedAlertsCount = dataRow.GetIntValue("SchedSubscriptionsCount");
                }
                #endregion db
                
                // If the Webs query throws, SitesCount already holds the new value while WebsCount
                // and both alert counts keep their old ones. A false return can therefore leave a
                // mix of fresh and stale counts.
                return (true);
            }
            #region connessione catch
            catch
            {
                // Every exception is turned into false, so a caller cannot tell a connection
                // failure from a missing table or a conversion error.
                return (false);
            }
            finally
            {
                // This runs after both the true and the false return. It closes the shared
                // connection and hands back the identity taken before the try block.
                SqlDataConnection.Close();
                revertToAppPool.ReturnToImpersonatingCurrentUser();
            }
            #endregion connessione catch
        }
        
        /// <summary>
        /// Collects the same four counts as LoadDatabaseStats and stores them only after all four
        /// queries have succeeded. Returns false if any of them throws.
        /// </summary>
        public bool VerifyDatabase()
        {
            #region identity
            //update fondamentale per permettere qualsiasi azione sui database sql
            RevertToAppPool revertToAppPool = new RevertToAppPool();
            revertToAppPool.UseAppPoolIdentity();
            #endregion identity

            #region connessione
            //NOTA: non metto il connessione nella global perchè voglio forzarla solo in caso di try
            try
            {
            #endregion connessione
				#region db
                // All four queries run before any count is read or stored. A failure in, say, the
                // SchedSubscriptions query leaves all four properties unchanged, unlike
                // LoadDatabaseStats.
                DataTable SitesCountTable = GetDataTable("SELECT COUNT(Id) AS SitesCount FROM Sites");
                DataTable WebsCountTable = GetDataTable("SELECT COUNT(Id) AS WebsCount FROM Webs");
                DataTable ImmedSubscriptionsCountTable = GetDataTable("SELECT COUNT(Id) AS ImmedSubscriptionsCount FROM ImmedSubscriptions");
                DataTable SchedSubscriptionsCountTable = GetDataTable("SELECT COUNT(Id) AS SchedSubscriptionsCount FROM SchedSubscriptions");

                DataRow SitesCountRow = SitesCountTable.Rows[0];
                DataRow WebsCountRow = WebsCountTable.Rows[0];
                DataRow ImmedSubscriptionsCountRow = ImmedSubscriptionsCountTable.Rows[0];
                DataRow SchedSubscriptionsCountRow = SchedSubscriptionsCountTable.Rows[0];
				
                // These properties are assigned only once every query has returned. If GetIntValue
                // throws partway, the counts assigned before it keep their new values.
                this.SitesCount = SitesCountRow.GetIntValue("SitesCount");
                this.WebsCount = WebsCountRow.GetIntValue("WebsCount");
                this.ImmedAlertsCount = ImmedSubscriptionsCountRow.GetIntValue("ImmedSubscriptionsCount");
                this.SchedAlertsCount = SchedSubscriptionsCountRow.GetIntValue("SchedSubscriptionsCount");
                #endregion db
                return (true);
			}
            #region connessione catch
            catch
            {
                // As in LoadDatabaseStats, every exception becomes false, including identity or
                // connection errors raised inside the try block.
                return (false);
            }
            finally
            {
                // Closes the connection and restores the caller's identity, the same cleanup that
                // LoadDatabaseStats performs.
                SqlDataConnection.Close();
                revertToAppPool.ReturnToImpersonatingCurrentUser();
            }
            #endregion connessione catch
        }

        #endregion read

        #endregion metodi
   }
}
