/*
 * Reads list and permission data for one SharePoint web straight from the content database with
 * parameterized SQL SELECT statements, filling each result into a new DataTable named
 * "SPEMDataTable". All three methods use the inherited SqlDataConnection and SqlCommandTimeout,
 * and all filter on web.ID bound as @WebGuid. GetSiteLists picks one of two SQL texts by comparing
 * Common.CurrentSharePointVersion against two constants. The two access methods join Perms,
 * RoleAssignment, Roles and AllLists on the permission scope, so each row pairs a list with a role
 * granted on that list's scope. GetSiteUserListsAccess assembles its SQL at run time, adding one
 * parameter for each group of a SecurityUser.
 */
using System.Collections.Generic;
using System.Data;
using Microsoft.SharePoint;
using System.Data.SqlClient;
using FENSAREX.SharePoint.Core.SPEM.Security;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Represents Sharepoint's content database.
    /// </summary>
    public partial class ContentDatabase : Database
    {
        /// <summary>
        /// Returns the lists of the specified web, together with their item counts.
        /// </summary>
        /// <param name="web">A Microsoft.SharePoint.SPWeb object corresponding to the current SharePoint Web, which may not always
        /// be the same as the SPContext.Current.Web</param>
        /// <returns>A DataTable containing the following columns: WebAppGuid, WebAppUrl, SiteGuid, WebGuid, WebTitle, WebUrl,
        /// WebScopeGuid, ListGuid, ListTitle, ListImageUrl, ListDateCreated, ListDateModified, ListTemplateID, ListScopeGuid, 
        /// ListItemCount, ListInheritItemCount, ListUniqueItemCount</returns>
        public DataTable GetSiteLists(SPWeb web)
        {
            // Stays null when the current version matches neither constant, so callers then get
            // null rather than an empty table.
            DataTable results = null;

            // The two branches differ only in where the modified date and item count come from:
            // AllLists columns here, and the joined AllListsAux table in the other branch.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // WebAppGuid and WebAppUrl repeat the same parameter values on every row. The two
                // subqueries count AllDocs rows that belong to the list, have a DoclibRowId and
                // have DeleteTransactionId 0, split by whether the row's ScopeId equals the list's
                // ScopeId. COUNT(DirName) skips NULL DirName values. For example, 10 such rows
                // with 3 in other scopes give ListInheritItemCount 7 and ListUniqueItemCount 3.
                string query = "SELECT " +
                    "@WebAppGuid AS WebAppGuid, " +
                    "@WebAppDefaultUrl AS WebAppUrl, " +
                    "Webs.SiteId AS SiteGuid, " +
                    "AllLists.tp_WebId AS WebGuid, " +
                    "Webs.Title AS WebTitle, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                    "Webs.ScopeId AS WebScopeGuid, " +
                    "AllLists.tp_ID AS ListGuid, " +
                    "AllLists.tp_Title AS ListTitle, " +
                    "AllLists.tp_ImageUrl AS ListImageUrl, " +
                    "AllLists.tp_Created AS ListDateCreated, " +
                    "AllLists.tp_Modified AS ListDateModified, " +
                    "AllLists.tp_ServerTemplate AS ListTemplateID, " +
                    "AllLists.tp_ScopeId AS ListScopeGuid, " +
                    "AllLists.tp_ItemCount AS ListItemCount, " +
                    "(SELECT COUNT(DirName) AS IdCount FROM AllDocs " +
                    "WHERE (WebId = Webs.Id) AND (ListId = AllLists.tp_ID) AND (DoclibRowId IS NOT NULL) AND (ScopeId = AllLists.tp_ScopeId) AND (DeleteTransactionId = 0)) AS ListInheritItemCount, " +
                    "(SELECT COUNT(DirName) AS IdCount FROM AllDocs AS AllDocs_1 " +
                    "WHERE (WebId = Webs.Id) AND (ListId = AllLists.tp_ID) AND (DoclibRowId IS NOT NULL) AND (ScopeId <> AllLists.tp_ScopeId) AND (DeleteTransactionId = 0)) AS ListUniqueItemCount " +
                    "FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id WHERE (AllLists.tp_WebId = @WebGuid)";

                // Fill creates the columns from the result set, so no schema is declared here.
                results = new DataTable("SPEMDataTable");

                // If the connection is closed, the adapter opens it for Fill and closes it
                // afterwards; an already open connection is left open.
                using (SqlDataAdapter adapter = new SqlDataAdapter(query, SqlDataConnection))
                {
                    adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                    // NVarChar is added without a size, so the size is taken from the assigned
                    // value.
                    adapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                    adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);

                    adapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                    adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                    // web must not be null, or reading ID throws before any query runs.
                    adapter.SelectCommand.Parameters["@WebGuid"].Value = web.ID;

                    // When no lists match, the table gets its columns but zero rows.
                    adapter.Fill(results);
                }
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // The inner join on AllListsAux drops any list that has no AllListsAux row with a
                // matching ListID.
                string query = "SELECT " +
                    "@WebAppGuid AS WebAppGuid, " +
                    "@WebAppDefaultUrl AS WebAppUrl, " +
                    "Webs.SiteId AS SiteGuid, " +
                    "AllLists.tp_WebId AS WebGuid, " +
                    "Webs.Title AS WebTitle, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                    "@WebAppDefaultUrl + Webs.FullUrl AS WebUrl, " +
                    "Webs.ScopeId AS WebScopeGuid, " +
                    "AllLists.tp_ID AS ListGuid, " +
                    "AllLists.tp_Title AS ListTitle, " +
                    "AllLists.tp_ImageUrl AS ListImageUrl, " +
                    "AllLists.tp_Created AS ListDateCreated, " +
                    "AllListsAux.Modified AS ListDateModified, " +
                    "AllLists.tp_ServerTemplate AS ListTemplateID, " +
                    "AllLists.tp_ScopeId AS ListScopeGuid, " +
                    "AllListsAux.ItemCount AS ListItemCount, " +
                    "(SELECT COUNT(DirName) AS IdCount FROM AllDocs " +
                    "WHERE (WebId = Webs.Id) AND (ListId = AllLists.tp_ID) AND (DoclibRowId IS NOT NULL) AND (ScopeId = AllLists.tp_ScopeId) AND (DeleteTransactionId = 0)) AS ListInheritItemCount, " +
                    "(SELECT COUNT(DirName) AS IdCount FROM AllDocs AS AllDocs_1 " +
                    "WHERE (WebId = Webs.Id) AND (ListId = AllLists.tp_ID) AND (DoclibRowId IS NOT NULL) AND (ScopeId <> AllLists.tp_ScopeId) AND (DeleteTransactionId = 0)) AS ListUniqueItemCount " +
                    "FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id INNER JOIN AllListsAux ON AllLists.tp_ID = AllListsAux.ListID WHERE (AllLists.tp_WebId = @WebGuid)";

                // A separate table instance is filled in this branch, just as in the other.
                results = new DataTable("SPEMDataTable");

                using (SqlDataAdapter adapter = new SqlDataAdapter(query, SqlDataConnection))
                {
                    // The same timeout and parameters are set as in the other branch, because each
                    // branch builds its own adapter.
                    adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                    adapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                    adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);

                    adapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                    adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                    adapter.SelectCommand.Parameters["@WebGuid"].Value = web.ID;

                    adapter.Fill(results);
                }
            }

            // The result is either null or a table filled by exactly one of the branches.
            return results;
        }

        /// <summary>
        /// Returns a list of lists on which the specified SharePoint Group has access.
        /// </summary>
        /// <param name="groupName">The title of the SharePoint Group whose list access will be checked.</param>
        /// <param name="web">A Microsoft.SharePoint.SPWeb object corresponding to the current SharePoint Web, which may not always
        /// be the same as the SPContext.Current.Web</param>
        /// <returns>A DataTable containing the following columns: SiteGuid, WebGuid, ListGuid, ListTitle, ListScopeGuid, GroupTitle, RoleTitle</returns>
        public DataTable GetSiteSPGroupListAccess(string groupName, SPWeb web)
        {
            DataTable results = null;

            // The join runs from scope (Perms) to its role assignments, whose principal must be a
            // group (Groups.ID), then to the role definitions. AllLists is matched on the scope,
            // which yields the lists that use it. Only lists in the web that are not deleted are
            // kept, and the group is matched by title against @GroupName. A group holding several
            // roles on one scope yields one row per role.
            string query = "SELECT Perms.SiteId AS SiteGuid, AllLists.tp_WebId AS WebGuid, AllLists.tp_ID AS ListGuid, " +
                "AllLists.tp_Title AS ListTitle, AllLists.tp_ScopeId AS ListScopeGuid, Groups.Title AS GroupTitle,  " +
                "Roles.Title AS RoleTitle FROM Perms INNER JOIN RoleAssignment ON Perms.SiteId = RoleAssignment.SiteId  " +
                "AND Perms.ScopeId = RoleAssignment.ScopeId INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId  " +
                "AND RoleAssignment.PrincipalId = Groups.ID INNER JOIN Roles ON RoleAssignment.SiteId = Roles.SiteId  " +
                "AND RoleAssignment.RoleId = Roles.RoleId INNER JOIN AllLists ON Perms.ScopeId = AllLists.tp_ScopeId WHERE  " +
                "(AllLists.tp_WebId = @WebGuid) AND (AllLists.tp_DeleteTransactionId = 0) AND (Groups.Title = @GroupName)";

            results = new DataTable("SPEMDataTable");

            using (SqlDataAdapter adapter = new SqlDataAdapter(query, SqlDataConnection))
            {
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                adapter.SelectCommand.Parameters.Add("@GroupName", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);

                adapter.SelectCommand.Parameters["@GroupName"].Value = groupName;
                adapter.SelectCommand.Parameters["@WebGuid"].Value = web.ID;

                // Rows that share a scope repeat the same group and role for every list in that
                // scope.
                adapter.Fill(results);
            }

            return results;
        }

        /// <summary>
        /// Returns a list of lists on which the specified member has access.
        /// </summary>
        /// <param name="member">The security member whose list access will be checked. For a user, the user's groups are checked as well.</param>
        /// <param name="web">A Microsoft.SharePoint.SPWeb object corresponding to the current SharePoint Web, which may not always
        /// be the same as the SPContext.Current.Web</param>
        /// <returns>A DataTable containing the following columns: SiteGuid, WebGuid, ListGuid, ListTitle, ListScopeGuid, GroupTitle, RoleTitle</returns>
        public DataTable GetSiteUserListsAccess(SecurityMember member, SPWeb web)
        {
            DataTable results = null;

            // The text ends with an unclosed "((" condition so that OR alternatives can be
            // appended later. This half reaches the member through GroupMembership into UserInfo,
            // so GroupTitle is the group that carries the role.
            string query = "SELECT Perms.SiteId AS SiteGuid, AllLists.tp_WebId AS WebGuid, AllLists.tp_ID AS ListGuid, " +
                "AllLists.tp_Title AS ListTitle, AllLists.tp_ScopeId AS ListScopeGuid, Groups.Title AS GroupTitle, Roles.Title AS RoleTitle FROM Perms  " +
                "INNER JOIN RoleAssignment ON Perms.SiteId = RoleAssignment.SiteId AND Perms.ScopeId = RoleAssignment.ScopeId  " +
                "INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID  " +
                "INNER JOIN GroupMembership ON Groups.SiteId = GroupMembership.SiteId AND Groups.ID = GroupMembership.GroupId  " +
                "INNER JOIN UserInfo ON GroupMembership.SiteId = UserInfo.tp_SiteID AND GroupMembership.MemberId = UserInfo.tp_ID  " +
                "INNER JOIN Roles ON RoleAssignment.SiteId = Roles.SiteId AND RoleAssignment.RoleId = Roles.RoleId  " +
                "INNER JOIN AllLists ON Perms.ScopeId = AllLists.tp_ScopeId WHERE (AllLists.tp_WebId = @WebGuid) " +
                "AND (AllLists.tp_DeleteTransactionId = 0) " +
                "AND ((UserInfo.tp_Login = @UserLogin)";

            // The direct half joins the role assignment's principal straight to UserInfo and
            // labels the rows with the literal 'Direct Permissions'. It is left open in the same
            // way as the group half.
            string queryDirect = "SELECT Perms.SiteId AS SiteGuid, AllLists.tp_WebId AS WebGuid, AllLists.tp_ID AS ListGuid, " +
                "AllLists.tp_Title AS ListTitle, AllLists.tp_ScopeId AS ListScopeGuid, 'Direct Permissions' AS GroupTitle, Roles.Title AS RoleTitle FROM Perms  " +
                "INNER JOIN RoleAssignment ON Perms.SiteId = RoleAssignment.SiteId AND Perms.ScopeId = RoleAssignment.ScopeId  " +
                "INNER JOIN Roles ON RoleAssignment.SiteId = Roles.SiteId AND RoleAssignment.RoleId = Roles.RoleId  " +
                "INNER JOIN UserInfo ON RoleAssignment.SiteId = UserInfo.tp_SiteID AND RoleAssignment.PrincipalId = UserInfo.tp_ID  " +
                "INNER JOIN AllLists ON Perms.ScopeId = AllLists.tp_ScopeId WHERE (AllLists.tp_DeleteTransactionId = 0) AND (AllLists.tp_WebId = @WebGuid) " +
                "AND ((UserInfo.tp_Login = @UserLogin)";

            string[] groups = null;

            // Only a SecurityUser contributes extra alternatives. Any other SecurityMember is
            // matched on its Login alone.
            if (member is SecurityUser)
            {
                SecurityUser user = ((SecurityUser)member);
                groups = user.GetGroups();
            }

            // Parameter names map to their values here, so they can be bound once the adapter
            // exists.
            Dictionary<string, string> sqlParameters = new Dictionary<string, string>(0);
            if (groups != null)
            {
                // For groups ["A","B"], both queries gain " OR (UserInfo.tp_Login = @GroupName0)
                // OR (UserInfo.tp_Login = @GroupName1)". Indexed names keep the parameters
                // distinct, and both halves share them. The group names reach SQL only as
                // parameter values.
                for (int i = 0; i < groups.GetLength(0); i++)
                {
                    string groupName = groups[i];
                    string parameterName = string.Format("@GroupName{0}", i);
                    query = string.Format("{0} OR (UserInfo.tp_Login = {1})", query, parameterName);
                    queryDirect = string.Format("{0} OR (UserInfo.tp_Login = {1})", queryDirect, parameterName);
                    sqlParameters.Add(parameterName, groupName);
                }
            }

            // Closes the parenthesis opened in the base text. With no groups, the condition is
            // just ((UserInfo.tp_Login = @UserLogin)).
            query = string.Format("{0})", query);
            queryDirect = string.Format("{0})", queryDirect);
            // UNION removes duplicate rows. A list reached both directly and through a group still
            // appears twice, because the GroupTitle values differ.
            string finalQuery = string.Format("{0} UNION {1}", query, queryDirect);

            results = new DataTable("SPEMDataTable");

            using (SqlDataAdapter adapter = new SqlDataAdapter(finalQuery, SqlDataConnection))
            {
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                adapter.SelectCommand.Parameters.Add("@UserLogin", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);

                // @UserLogin is bound once but used by both halves of the union.
                adapter.SelectCommand.Parameters["@UserLogin"].Value = member.Login;
                adapter.SelectCommand.Parameters["@WebGuid"].Value = web.ID;

                // Each @GroupNameN added to the SQL text gets its matching NVarChar parameter
                // here. Without these parameters, the command would fail on undeclared variables.
                foreach (string parameterName in sqlParameters.Keys)
                {
                    string groupName = sqlParameters[parameterName];
                    adapter.SelectCommand.Parameters.Add(parameterName, SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters[parameterName].Value = groupName;
                }

                // The whole union runs as one command, so a single Fill brings back both the
                // group-based and the direct rows.
                adapter.Fill(results);
            }

            return results;
        }
    }
}
