using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ContentDatabase : Database
    {
        #region Search Methods

        /// <summary>
        /// 	<b>SearchLists (DataTable, major)</b>
        ///     <para>
        ///         Searches the lists and fills the DataTable
        ///     </para>
        /// </summary>
        /// <param name="title">The list title to search</param>
        /// <param name="minItemCount">The minimum item count for search</param>
        /// <param name="tableName">The name of the DataTable to fill</param>
        /// <param name="dateCreatedStart">The date to start the creation date search</param>
        /// <param name="dateCreatedEnd">The date to stop the creation date search</param>
        /// <param name="dateModifiedStart">The date to start the modified date search</param>
        /// <param name="dateModifiedEnd">The date to stop the modified date search</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        /// <param name="listTypes">A List of SPListType objects to use while searching</param>
        /// <param name="listSites">A List of Guids of the sites to use in the search, null for no filter</param>
        public void SearchLists(string title, int minItemCount, string tableName, DateTime dateCreatedStart, DateTime dateCreatedEnd, DateTime dateModifiedStart, DateTime dateModifiedEnd, DataTable dataTable, List<int> listTypes, List<Guid> listSites)
        {
            // Only SharePoint versions 12 and 14 are handled; for any other version neither branch
            // runs, no query is sent and dataTable is left as it was.
            if (Common.CurrentSharePointVersion == Common.SharePointVersion12)
            {
                // In this schema the modified date and item count are read straight from AllLists.
                // The title is wrapped in % on both sides, so an empty title matches every list,
                // and any %, _ or [ in the title keeps its LIKE meaning. minItemCount is an int,
                // so it goes into the text as plain digits.
                string sqlCmdText = @"SELECT Webs.SiteId AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllLists.tp_ID AS ListGuid, AllLists.tp_Title AS ListTitle, AllLists.tp_ServerTemplate AS ListType, AllLists.tp_Created AS ListDateCreated, AllLists.tp_Modified AS ListDateModified, AllLists.tp_LastSecurityChange AS ListDateLastSecurityChange, AllLists.tp_ImageUrl AS ListImageUrl, AllLists.tp_ItemCount AS ListItemCount, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id WHERE (AllLists.tp_Title LIKE N'%' + @Title + N'%') AND (AllLists.tp_Created BETWEEN @DateCreatedStart AND @DateCreatedEnd) AND (AllLists.tp_Modified BETWEEN @DateModifiedStart AND @DateModifiedEnd) AND (AllLists.tp_ItemCount >= " + minItemCount + ") ";
                if (listSites != null)
                {
                    sqlCmdText = string.Format("{0} AND ({1})", sqlCmdText, GetSiteCollectionsFilter(listSites));
                }
                string listTypesFilter = "";
                // Builds one OR chain of template numbers. For listTypes {100, 101} the result is
                // "(AllLists.tp_ServerTemplate = 100) OR (AllLists.tp_ServerTemplate = 101)".
                foreach (int listType in listTypes)
                {
                    if (listTypesFilter.Length == 0)
                    {
                        listTypesFilter = string.Format("(AllLists.tp_ServerTemplate = {0})", listType);
                    }
                    else
                    {
                        listTypesFilter = string.Format("{0} OR (AllLists.tp_ServerTemplate = {1})", listTypesFilter, listType);
                    }
                }
                // The outer parentheses keep the OR chain together as a single term, so it is not
                // split up by the ANDs before it.
                listTypesFilter = string.Format("({0})", listTypesFilter);
                sqlCmdText = string.Format("{0} AND {1}", sqlCmdText, listTypesFilter);
                // ORDER BY has to come after every AND term, so it is appended last.
                sqlCmdText = string.Format("{0} ORDER BY ListTitle", sqlCmdText);

                //Create the adapter object
                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
                {
                    //Set up the command properties
                    adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                    //Configure the command parameters
                    adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters.Add("@Title", SqlDbType.NVarChar);
                    // SqlDbType.DateTime only covers the years 1753 to 9999. A DateTime outside
                    // that range, such as DateTime.MinValue, fails when the command runs, so
                    // open-ended searches need in-range bounds.
                    adapter.SelectCommand.Parameters.Add("@DateCreatedStart", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateCreatedEnd", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateModifiedStart", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateModifiedEnd", SqlDbType.DateTime);

                    //Configure parameter values
                    adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                    adapter.SelectCommand.Parameters["@Title"].Value = title;
                    adapter.SelectCommand.Parameters["@DateCreatedStart"].Value = dateCreatedStart;
                    adapter.SelectCommand.Parameters["@DateCreatedEnd"].Value = dateCreatedEnd;
                    adapter.SelectCommand.Parameters["@DateModifiedStart"].Value = dateModifiedStart;
                    adapter.SelectCommand.Parameters["@DateModifiedEnd"].Value = dateModifiedEnd;

                    // Fill adds rows to the caller's table without clearing it first, and it opens
                    // and closes the connection itself when the connection is closed. The column
                    // names come from the AS aliases in the SELECT.
                    adapter.Fill(dataTable);
                }
            }
            else if (Common.CurrentSharePointVersion == Common.SharePointVersion14)
            {
                // In this schema the modified date and item count come from AllListsAux through a
                // LEFT OUTER JOIN. A list with no AllListsAux row gets NULL in both columns, and
                // the BETWEEN and >= tests then reject it, so such lists never appear.
                string sqlCmdText = @"SELECT Webs.SiteId AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllLists.tp_ID AS ListGuid, AllLists.tp_Title AS ListTitle, AllLists.tp_ServerTemplate AS ListType, AllLists.tp_Created AS ListDateCreated, AllListsAux.Modified AS ListDateModified, AllLists.tp_LastSecurityChange AS ListDateLastSecurityChange, AllLists.tp_ImageUrl AS ListImageUrl, AllListsAux.ItemCount AS ListItemCount, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id LEFT OUTER JOIN AllListsAux ON AllLists.tp_ID = AllListsAux.ListID WHERE (AllLists.tp_Title LIKE N'%' + @Title + N'%') AND (AllLists.tp_Created BETWEEN @DateCreatedStart AND @DateCreatedEnd) AND (AllListsAux.Modified BETWEEN @DateModifiedStart AND @DateModifiedEnd) AND (AllListsAux.ItemCount >= " + minItemCount + ") ";
                if (listSites != null)
                {
                    sqlCmdText = string.Format("{0} AND ({1})", sqlCmdText, GetSiteCollectionsFilter(listSites));
                }
                string listTypesFilter = "";
                // Builds the same OR chain as the version 12 branch. Only the source of the
                // modified date and item count differs between the two branches.
                foreach (int listType in listTypes)
                {
                    if (listTypesFilter.Length == 0)
                    {
                        listTypesFilter = string.Format("(AllLists.tp_ServerTemplate = {0})", listType);
                    }
                    else
                    {
                        listTypesFilter = string.Format("{0} OR (AllLists.tp_ServerTemplate = {1})", listTypesFilter, listType);
                    }
                }
                listTypesFilter = string.Format("({0})", listTypesFilter);
                sqlCmdText = string.Format("{0} AND {1}", sqlCmdText, listTypesFilter);
                sqlCmdText = string.Format("{0} ORDER BY ListTitle", sqlCmdText);

                //Create the adapter object
                using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
                {
                    //Set up the command properties
                    adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                    //Configure the command parameters
                    adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters.Add("@Title", SqlDbType.NVarChar);
                    adapter.SelectCommand.Parameters.Add("@DateCreatedStart", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateCreatedEnd", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateModifiedStart", SqlDbType.DateTime);
                    adapter.SelectCommand.Parameters.Add("@DateModifiedEnd", SqlDbType.DateTime);

                    //Configure parameter values
                    adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                    adapter.SelectCommand.Parameters["@Title"].Value = title;
                    adapter.SelectCommand.Parameters["@DateCreatedStart"].Value = dateCreatedStart;
                    adapter.SelectCommand.Parameters["@DateCreatedEnd"].Value = dateCreatedEnd;
                    adapter.SelectCommand.Parameters["@DateModifiedStart"].Value = dateModifiedStart;
                    adapter.SelectCommand.Parameters["@DateModifiedEnd"].Value = dateModifiedEnd;

                    // Fill adds rows to the caller's table without clearing it first.
                    adapter.Fill(dataTable);
                }
            }
        }

        /// <summary>
        /// <b>SearchSharePointGroups (DataTable)</b>
        ///     <para>
        ///         Searches the SharePointGroups and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="groupName">The name of the SharePointGroup to search</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        public void SearchSharePointGroups(string groupName, DataTable dataTable)
        {
            // Groups belong to a site collection, so the join on SiteId alone would give one row
            // per web. Keeping only the root web (ParentWebId IS NULL) leaves one row per group.
            // COUNT skips the NULLs from the LEFT JOIN, so a group with no members still appears
            // with a count of 0.
            string sqlCmdText =
@"SELECT DISTINCT Groups.SiteId AS SiteGuid, Webs.Id AS WebGuid, Groups.ID AS GroupID, Groups.Title AS GroupTitle, Webs.Title AS WebTitle, Webs.FullUrl AS WebServerRelativeUrl, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID, COUNT(GroupMembership.MemberId) AS GroupMemberCount FROM Groups INNER JOIN Webs ON Groups.SiteId = Webs.SiteId LEFT OUTER JOIN GroupMembership ON Groups.ID = GroupMembership.GroupId AND Groups.SiteId = GroupMembership.SiteId WHERE (Webs.ParentWebId IS NULL) AND (Groups.Title LIKE N'%' + @GroupName + N'%') ";
            // Every column in the SELECT that is not inside COUNT must appear in GROUP BY,
            // including the exact CONVERT expression. A column added to the SELECT must be added
            // here too.
            sqlCmdText +=
@"GROUP BY Webs.Title, Webs.FullUrl, Groups.Title, Groups.ID, Webs.Id, Groups.SiteId, Webs.FirstUniqueAncestorWebId, Webs.WebTemplate, CONVERT(int, Webs.ProvisionConfig) ORDER BY GroupTitle";

            //Create the adapter object
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
            {
                //Set up the command properties
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                //Configure the command parameters
                adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@GroupName", SqlDbType.NVarChar);

                //Configure parameter values
                adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                adapter.SelectCommand.Parameters["@GroupName"].Value = groupName;

                adapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// <b>SearchSiteCollectionUsers (DataTable, major)</b>
        ///     <para>
        ///         Searches the site collection users and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="login">The login or domain to search</param>
        /// <param name="title">The name to search</param>
        /// <param name="email">The email to search</param>
        /// <param name="tableName">The name of the DataTable to fill</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        public void SearchSiteCollectionUsers(string login, string title, string email, string tableName, DataTable dataTable)
        {
            // Passing null for listSites means the search is not limited to any site collections.
            SearchSiteCollectionUsers(login, title, email, tableName, dataTable, null);
        }

        /// <summary>
        /// <b>SearchSiteCollectionUsers (DataTable, major)</b>
        ///     <para>
        ///         Searches the site collection users and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="login">The login or domain to search</param>
        /// <param name="title">The name to search</param>
        /// <param name="email">The email to search</param>
        /// <param name="tableName">The name of the DataTable to fill</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        /// <param name="listSites">A List of Guids of the sites to use in the search, null for no filter</param>
        public void SearchSiteCollectionUsers(string login, string title, string email, string tableName, DataTable dataTable, List<Guid> listSites)
        {
            // The join on RootWebId gives one row per user per site collection, carrying the root
            // web's title and address. NOLOCK reads without taking shared locks, so rows from
            // unfinished transactions can be returned. A user whose login, title or email column
            // is NULL never matches, because LIKE against NULL is not true, even when the search
            // text is empty.
            string sqlCmdText =
@"SELECT Sites.Id AS SiteGuid, Webs.Id AS WebGuid, Webs.Title AS WebTitle, UserInfo.tp_Login AS Login, UserInfo.tp_Title AS DisplayName, UserInfo.tp_Email AS Email, UserInfo.tp_DomainGroup AS IsDomainGroup, UserInfo.tp_IsActive AS IsActive, UserInfo.tp_Deleted AS IsDeleted, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID FROM Webs WITH (NOLOCK) INNER JOIN Sites WITH (NOLOCK) ON Webs.Id = Sites.RootWebId AND Webs.SiteId = Sites.Id INNER JOIN UserInfo WITH (NOLOCK) ON Sites.Id = UserInfo.tp_SiteID WHERE (UserInfo.tp_Login LIKE N'%' + @Login + N'%') AND (UserInfo.tp_Title LIKE N'%' + @Title + N'%') AND (UserInfo.tp_Email LIKE N'%' + @Email + N'%') AND (UserInfo.tp_Deleted = 0) ";
            if (listSites != null)
            {
                // The site filter is wrapped in parentheses so that it joins the WHERE clause as a
                // single AND term.
                sqlCmdText = string.Format("{0} AND ({1})", sqlCmdText, GetSiteCollectionsFilter(listSites));
            }
            // ORDER BY is appended after any site filter so that it stays at the end of the query.
            sqlCmdText = string.Format("{0} ORDER BY WebTitle", sqlCmdText);

            //Create the adapter object
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
            {
                //Set up the command properties
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                //Configure the command parameters
                adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@Login", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@Title", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@Email", SqlDbType.NVarChar);

                //Configure parameter values
                adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                adapter.SelectCommand.Parameters["@Login"].Value = login;
                adapter.SelectCommand.Parameters["@Title"].Value = title;
                adapter.SelectCommand.Parameters["@Email"].Value = email;

                adapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// <b>SearchSiteGroups (DataTable)</b>
        ///     <para>
        ///         Searches the site collection groups and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="groupName">The name of the SharePointGroup to search</param>
        /// <param name="minMembersCount">The minimum member count for search</param>
        /// <param name="maxMembersCount">The max member count for search</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        /// <param name="listSites">A List of Guids of the sites to use in the search, null for no filter</param>
        public void SearchSiteGroups(string groupName, int minMembersCount, int maxMembersCount, DataTable dataTable, List<Guid> listSites)
        {
            // [SiteCollectionsFilter] is a placeholder inside the WHERE clause. It has to be
            // replaced before the query is run, because the site filter must act on rows before
            // they are grouped.
            string sqlCmdText =
@"SELECT DISTINCT Webs.SiteId AS SiteGuid, Webs.Id AS WebGuid, Groups.ID AS GroupID, Groups.Title AS GroupTitle, Webs.Title AS WebTitle, Webs.FullUrl AS WebServerRelativeUrl, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID, COUNT(GroupMembership.MemberId) AS GroupMemberCount FROM Groups INNER JOIN Webs ON Groups.SiteId = Webs.SiteId LEFT OUTER JOIN GroupMembership ON Groups.ID = GroupMembership.GroupId AND Groups.SiteId = GroupMembership.SiteId WHERE (Webs.ParentWebId IS NULL) [SiteCollectionsFilter]";
            // The group name is tested in HAVING after grouping. Groups.Title is a grouped column,
            // so this gives the same rows a WHERE test would.
            sqlCmdText +=
@"GROUP BY Webs.SiteId, Webs.Id, Groups.ID, Groups.Title, Webs.Title, Webs.FullUrl, Webs.FirstUniqueAncestorWebId, Webs.WebTemplate, CONVERT(int, Webs.ProvisionConfig) HAVING (Groups.Title LIKE N'%' + @GroupName + N'%') AND (COUNT(GroupMembership.MemberId) >= @MinMembersCount) AND (COUNT(GroupMembership.MemberId) <= @MaxMembersCount)";

            // Both branches replace the placeholder. If it were left in place, SQL Server would
            // read the bracketed text as an identifier.
            if (listSites != null)
            {
                sqlCmdText = sqlCmdText.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", GetSiteCollectionsFilter(listSites)));
            }
            else
            {
                sqlCmdText = sqlCmdText.Replace("[SiteCollectionsFilter]", "");
            }

            //Create the adapter object
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
            {
                //Set up the command properties
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                //Configure the command parameters
                adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@GroupName", SqlDbType.NVarChar);
                // Groups with no members count as 0, so a minMembersCount of 0 or less keeps every
                // group that matches the name.
                adapter.SelectCommand.Parameters.Add("@MinMembersCount", SqlDbType.Int);
                adapter.SelectCommand.Parameters.Add("@MaxMembersCount", SqlDbType.Int);

                //Configure parameter values
                adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                adapter.SelectCommand.Parameters["@GroupName"].Value = groupName;
                adapter.SelectCommand.Parameters["@MinMembersCount"].Value = minMembersCount;
                adapter.SelectCommand.Parameters["@MaxMembersCount"].Value = maxMembersCount;

                adapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// <b>SearchSiteRoles (DataTable, major)</b>
        ///     <para>
        ///         Searches the site roles and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="roleName">The name of the SharePointRole to search</param>
        /// <param name="tableName">The name of the DataTable to fill</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        /// <param name="listSites">A List of Guids of the sites to use in the search, null for no filter</param>
        public void SearchSiteRoles(string roleName, string tableName, DataTable dataTable, List<Guid> listSites)
        {
            // Roles are stored per web, so the join uses both SiteId and WebId to pair each role
            // only with the web it belongs to.
            string sqlCmdText =
@"SELECT Roles.SiteId AS SiteGuid, Roles.WebId AS WebGuid, Roles.RoleId AS RoleID, Roles.Title AS RoleTitle, Roles.Description AS RoleDescription, Roles.PermMask AS RolePermMask, Roles.PermMaskDeny AS RoleMaskDeny, Roles.Hidden AS RoleHidden, Roles.Type AS RoleType, Roles.WebGroupId AS RoleWebGroupID, Roles.RoleOrder, Webs.Title AS WebTitle, Webs.FullUrl AS WebServerRelativeUrl, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID FROM Roles INNER JOIN Webs ON Roles.SiteId = Webs.SiteId AND Roles.WebId = Webs.Id WHERE (Roles.Title LIKE N'%' + @RoleName + N'%') ";
            if (listSites != null)
            {
                // The site filter is wrapped in parentheses so that it joins the WHERE clause as a
                // single AND term.
                sqlCmdText = string.Format("{0} AND ({1})", sqlCmdText, GetSiteCollectionsFilter(listSites));
            }
            sqlCmdText = string.Format("{0} ORDER BY WebTitle", sqlCmdText);

            //Create the adapter object
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
            {
                //Set up the command properties
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                //Configure the command parameters
                adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@RoleName", SqlDbType.NVarChar);

                //Configure parameter values
                adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                adapter.SelectCommand.Parameters["@RoleName"].Value = roleName;

                adapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// <b>SearchSites (DataTable, major)</b>
        ///     <para>
        ///         Searches Sites and fills the DataTable.
        ///     </para>
        /// </summary>
        /// <param name="title">The name of the site to search</param>
        /// <param name="url">The url string to search</param>
        /// <param name="tableName">The name of the DataTable to fill</param>
        /// <param name="dateStart">The date to start the creation date search</param>
        /// <param name="dateEnd">The date to stop the creation date search</param>
        /// <param name="dataTable">The DataTable object that will be filled with the search results</param>
        /// <param name="listSites">A List of Guids of the sites to use in the search, null for no filter</param>
        public void SearchSites(string title, string url, string tableName, DateTime dateStart, DateTime dateEnd, DataTable dataTable, List<Guid> listSites)
        {
            // The url text is matched against the default address followed by the web's FullUrl,
            // so a caller can search with part of the full address as well as part of the relative
            // path. Both BETWEEN ends are inclusive. An empty title and an empty url match every
            // web.
            string sqlCmdText =
@"SELECT SiteId AS SiteGuid, Id AS WebGuid, FullUrl AS WebFullUrl, Title AS WebTitle, TimeCreated AS WebDateCreated, WebTemplate AS WebTemplateID, ProvisionConfig AS WebConfigID, @WebAppDefaultUrl AS WebAppUrl, Webs.FullUrl, Webs.FirstUniqueAncestorWebId AS SecurityGuid, Webs.WebTemplate AS DefinitionID, CONVERT(int, Webs.ProvisionConfig) AS ConfigID FROM Webs WHERE (Title LIKE N'%' + @Title + N'%') AND (@WebAppDefaultUrl + FullUrl LIKE N'%' + @Url + N'%') AND (TimeCreated BETWEEN @DateStart AND @DateEnd) ";
            if (listSites != null)
            {
                // The site filter is wrapped in parentheses so that it joins the WHERE clause as a
                // single AND term.
                sqlCmdText = string.Format("{0} AND ({1})", sqlCmdText, GetSiteCollectionsFilter(listSites));
            }
            // ORDER BY is appended after any site filter so that it stays at the end of the query.
            sqlCmdText = string.Format("{0} ORDER BY WebTitle", sqlCmdText);

            //Create the adapter object
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmdText, SqlDataConnection))
            {
                //Set up the command properties
                adapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;

                //Configure the command parameters
                adapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@Title", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@Url", SqlDbType.NVarChar);
                adapter.SelectCommand.Parameters.Add("@DateStart", SqlDbType.DateTime);
                adapter.SelectCommand.Parameters.Add("@DateEnd", SqlDbType.DateTime);

                //Configure parameter values
                adapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                adapter.SelectCommand.Parameters["@Title"].Value = title;
                adapter.SelectCommand.Parameters["@Url"].Value = url;
                adapter.SelectCommand.Parameters["@DateStart"].Value = dateStart;
                adapter.SelectCommand.Parameters["@DateEnd"].Value = dateEnd;

                adapter.Fill(dataTable);
            }
        }

        #endregion
    }
}
