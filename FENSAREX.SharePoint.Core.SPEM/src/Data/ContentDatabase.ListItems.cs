/*
 * Reads the root web's creation date and list item rows from a content database with raw SQL. Each
 * listing query is run through a SqlDataAdapter on the shared SqlDataConnection with
 * SqlCommandTimeout, and the rows come back as a new DataTable. Every listing method returns one
 * row per current, undeleted list item, with its GUIDs, scope GUIDs, path, dates and author and
 * editor data. The two access methods also left-join per-item GUIDs that show whether a group or
 * member holds a Limited Access role or some other role on the item's scope. Caller-supplied title
 * column names go through QuoteTitleColumnName before being spliced into the SQL, and all other
 * inputs are bound parameters. Only GetRootWebDateCreated switches identity and catches errors;
 * the other methods let exceptions from Fill reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Reads site and list item data from a content database
    /// </summary>
    public partial class ContentDatabase : Database
    {

        #region "constructor/destructor"
         
         

        #endregion

        #region "methods"

        // public

        /// <summary>
        /// Gets root site web date created from the Sql database
        /// </summary>
        public DateTime GetRootWebDateCreated()
        {
            // The RevertToAppPool instance is kept in a local so that the same object that
            // switched identity is the one told to switch back in the finally block.
            RevertToAppPool _revert = new RevertToAppPool();

            // This call sits before the try, so the finally block only runs, and only restores the
            // identity, once the switch has returned normally; if it throws, the exception leaves
            // the method without reaching the catch.
            _revert.UseAppPoolIdentity();

            // The query looks for the web with no parent web and the empty FullUrl literal. If
            // several rows match, only Rows[0] is read, and without an ORDER BY the row that comes
            // first is not fixed.
            try
            {
                // statement
                string _statementSelect = "SELECT "
                + "SiteId AS SiteGuid, "
                + "Id AS WebGuid, "
                + "ParentWebId AS ParentWebGuid, "
                + "Title AS WebTitle, "
                + "FullUrl AS WebUrl, "
                + "TimeCreated AS WebDateCreated "
                + "FROM "
                + "Webs "
                + "WHERE "
                + "(FullUrl = N'') AND (ParentWebId IS NULL)";

                // get webs
                using (DataTable _dataTable = new DataTable("SPEMDataTable"))
                {

                    // open
                    using (SqlDataAdapter _dataAdapter = new SqlDataAdapter(_statementSelect, SqlDataConnection))
                    {

                        // set timeout
                        _dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                        // fill
                        _dataAdapter.Fill(_dataTable);

                    }

                    // test for empty
                    if (_dataTable.Rows.Count > 0)
                    {

                        // get current row
                        DataRow _dataRow = _dataTable.Rows[0];

                        // get
                        return _dataRow.GetDateTimeValue("WebDateCreated");

                    }
                    else
                    {

                        // no rows
                        return DateTime.MinValue;

                    }

                }

            }
            catch
            {
                // Any exception in the try, whether from the connection, the SQL or the
                // GetDateTimeValue extension, gives the same DateTime.MinValue as finding no row,
                // so a caller cannot tell a failure from an empty result.
                return DateTime.MinValue;
            }
            finally
            {
                // This runs on every path out of the try, including both returns inside the using
                // block and the catch, so the identity switch never outlives the method.
                _revert.ReturnToImpersonatingCurrentUser();
            }

        }

        /// <summary>
        /// Gets all items of a list and returns them in a data table
        /// </summary>
        public DataTable GetSiteListItemsAll(string titleColName, Guid listGuid, Guid webGuid, Guid siteGuid)
        {

            // ---------------------------------------------------------------------------
            // set up params
            // ---------------------------------------------------------------------------
            DataTable _retVal = null;

            // quoted title column
            string _titleColumn = QuoteTitleColumnName(titleColName);

            // statement
            string _statementSelect = @"SELECT DISTINCT
AllDocs.SiteId AS SiteGuid, 
AllDocs.WebId AS WebGuid, 
AllDocs.ListId AS ListGuid, 
AllDocs.Id AS DocGuid, 
AllDocs.DoclibRowId AS ItemID, 
AllLists.tp_ScopeId AS ListScopeGuid, 
AllDocs.ScopeId AS DocScopeGuid, 
AllDocs_1.ScopeId AS ParentDocScopeGuid, 
AllDocs.ParentId AS ParentGuid, 
AllDocs.LeafName, 
AllDocs.DirName AS DocPath, 
AllUserData." + _titleColumn + @" AS ItemTitle, 
AllDocs.Type AS ItemType, 
AllUserData.tp_Created AS DateCreated, 
AllUserData.tp_Author AS AuthorID, 
UserInfo_3.tp_Title AS AuthorName, 
AllUserData.tp_Modified AS DateModified,
AllUserData.tp_Editor AS EditorID,
UserInfo_1.tp_Title AS EditorName,
AllDocs.Extension AS FileExtension,
'/_layouts/spem/assets/images/item.png' AS ItemImageUrl,
'/_layouts/spem/assets/images/Inherit.png' AS SecurityImageUrl
FROM            
AllDocs INNER JOIN
AllUserData ON AllDocs.SiteId = AllUserData.tp_SiteId AND AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID INNER JOIN
AllLists ON AllDocs.ListId = AllLists.tp_ID INNER JOIN
UserInfo AS UserInfo_3 ON AllUserData.tp_SiteId = UserInfo_3.tp_SiteID AND AllUserData.tp_Author = UserInfo_3.tp_ID INNER JOIN 
UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID INNER JOIN 
AllDocs AS AllDocs_1 ON AllDocs.ParentId = AllDocs_1.Id 
WHERE        
(AllUserData.tp_DeleteTransactionId = 0) AND 
(AllDocs.DeleteTransactionId = 0) AND 
(AllDocs.ListId = @ListGuid) AND 
(AllDocs.WebId = @WebGuid) AND 
(AllDocs.SiteId = @SiteGuid) AND 
(NOT (AllDocs.DoclibRowId IS NULL)) AND 
(AllUserData.tp_IsCurrent = 1) 
ORDER BY ItemType DESC, AllUserData." + _titleColumn + @", AllDocs.LeafName  
"
;

            // ---------------------------------------------------------------------------
            // get rows
            // ---------------------------------------------------------------------------
            _retVal = new DataTable("SPEMDataTable");

            // fill table
            using (SqlDataAdapter _dataAdapter = new SqlDataAdapter(_statementSelect, SqlDataConnection))
            {

                // set timeout
                _dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                // add params
                _dataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);
                // SqlClient binds parameters by name, so the order of these Add calls does not
                // matter. The title column cannot be a parameter because it is an identifier,
                // which is why it is quoted and concatenated into the text above instead.
                _dataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                // Every join in the statement is an INNER JOIN, so an item is dropped unless it
                // has a matching AllUserData row, list row, parent AllDocs row and UserInfo rows
                // for both author and editor.
                _dataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                // set parameter values
                _dataAdapter.SelectCommand.Parameters["@ListGuid"].Value = listGuid;
                // The three GUIDs must describe the same item location. A list GUID combined with
                // a web or site GUID it does not belong to matches no rows and returns an empty
                // table rather than an error.
                _dataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;
                // The rows are ordered by ItemType descending, then the quoted title column, then
                // LeafName. DISTINCT collapses rows that the joins would repeat.
                _dataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // fill
                _dataAdapter.Fill(_retVal);

            }

            // ---------------------------------------------------------------------------
            // return 
            // ---------------------------------------------------------------------------
            return _retVal;
        }

        /// <summary>
        /// Gets the child items of a list folder and returns them in a data table
        /// </summary>
        /// <param name="parentGuid"></param>
        public DataTable GetSiteListItemsChildren(string titleColName, Guid parentGuid, Guid listGuid, Guid webGuid, Guid siteGuid)
        {

            // ---------------------------------------------------------------------------
            // set up params
            // ---------------------------------------------------------------------------
            DataTable _retVal = null;

            // quoted title column
            string _titleColumn = QuoteTitleColumnName(titleColName);

            // statement
            string _statementSelect = @"SELECT DISTINCT
AllDocs.SiteId AS SiteGuid, 
AllDocs.WebId AS WebGuid, 
AllDocs.ListId AS ListGuid, 
AllDocs.Id AS ItemGuid, 
AllDocs.DoclibRowId AS ItemID, 
AllLists.tp_ScopeId AS ListScopeGuid,
AllDocs.ScopeId AS ItemScopeGuid,
AllDocs.ParentId AS ParentGuid,
AllDocs_1.ScopeId AS ParentScopeGuid,
AllDocs.LeafName, 
AllDocs.DirName AS ItemPath, 
AllUserData." + _titleColumn + @" AS ItemTitle, 
AllDocs.Type AS ItemType, 
AllUserData.tp_Created AS DateCreated, 
AllUserData.tp_Modified AS DateModified,
AllUserData.tp_Author AS AuthorID, 
UserInfo_3.tp_Title AS AuthorName, 
AllUserData.tp_Editor AS EditorID,
UserInfo_1.tp_Title AS EditorName,
AllDocs.Extension AS FileExtension,
'/_layouts/spem/assets/images/item.png' AS ItemImageUrl,
'/_layouts/spem/assets/images/Inherit.png' AS SecurityImageUrl
FROM            
AllDocs INNER JOIN
AllUserData ON AllDocs.SiteId = AllUserData.tp_SiteId AND AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID INNER JOIN
AllLists ON AllDocs.ListId = AllLists.tp_ID INNER JOIN
UserInfo AS UserInfo_3 ON AllUserData.tp_SiteId = UserInfo_3.tp_SiteID AND AllUserData.tp_Author = UserInfo_3.tp_ID INNER JOIN 
UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID INNER JOIN 
AllDocs AS AllDocs_1 ON AllDocs.ParentId = AllDocs_1.Id  
WHERE        
(AllUserData.tp_DeleteTransactionId = 0) AND 
(AllDocs.DeleteTransactionId = 0) AND 
(AllDocs.ListId = @ListGuid) AND 
(AllDocs.WebId = @WebGuid) AND 
(AllDocs.SiteId = @SiteGuid) AND 
(NOT (AllDocs.DoclibRowId IS NULL)) AND 
(AllUserData.tp_IsCurrent = 1) AND 
(AllDocs.ParentId = @ParentGuid) 
ORDER BY ItemType DESC, AllUserData." + _titleColumn + @", AllDocs.LeafName 
"
;

            // ---------------------------------------------------------------------------
            // get rows
            // ---------------------------------------------------------------------------
            _retVal = new DataTable("SPEMDataTable");

            // fill table
            using (SqlDataAdapter _dataAdapter = new SqlDataAdapter(_statementSelect, SqlDataConnection))
            {

                // set timeout
                _dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                // add params
                _dataAdapter.SelectCommand.Parameters.Add("@ParentGuid", SqlDbType.UniqueIdentifier);
                // This adds @ParentGuid to the same filter set that GetSiteListItemsAll uses. Some
                // aliases differ from that method (ItemGuid, ItemScopeGuid, ParentScopeGuid and
                // ItemPath instead of DocGuid, DocScopeGuid, ParentDocScopeGuid and DocPath), so
                // code that reads columns by name must use the set that matches the method it
                // called.
                _dataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);
                // The joins and ordering here match GetSiteListItemsAll, so items whose author,
                // editor or parent row is missing are also left out of a folder's children.
                _dataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                // Parameter order is free here as well, because SqlClient matches each placeholder
                // by name.
                _dataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                // set parameter values
                _dataAdapter.SelectCommand.Parameters["@ParentGuid"].Value = parentGuid;
                // The parent GUID is compared with AllDocs.ParentId, so only direct children of
                // that folder row are returned; deeper descendants need one call per folder level.
                _dataAdapter.SelectCommand.Parameters["@ListGuid"].Value = listGuid;
                // The web and site GUIDs still have to agree with the list, because all the
                // equality filters are combined with AND.
                _dataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;
                // Fill leaves an empty table if nothing matches; it does not return null.
                _dataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // fill
                _dataAdapter.Fill(_retVal);

            }

            // ---------------------------------------------------------------------------
            // return 
            // ---------------------------------------------------------------------------
            return _retVal;
        }

        /// <summary>
        /// Gets the items of a list with the access a group has to them and returns them in a data table
        /// </summary>
        public DataTable GetSiteListItemsSPGroupAccessAll(bool userIsSiteAdmin, string groupName, Guid listGuid)
        {

            // ---------------------------------------------------------------------------
            // set up params
            // ---------------------------------------------------------------------------
            // statement
            string _statementSelect =
@"SELECT DISTINCT 
@UserIsSiteAdmin AS UserIsSiteAdmin,
@WebAppGuid AS WebAppGuid,
@WebAppDefaultUrl AS WebAppUrl, 
AllDocs.SiteId AS SiteGuid, 
AllDocs.WebId AS WebGuid, 
Webs.Title AS WebTitle,
@WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
AllDocs.ListId AS ListGuid, 
AllLists.tp_ScopeId AS ListScopeGuid,
AllDocs.Id AS ItemGuid,
AllDocs.ParentId AS ItemParentGuid,
AllDocs.ScopeId AS ItemScopeGuid,  
AllDocs_2.ScopeId AS ItemParentScopeGuid,  
spem_AccessTable.DocId AS ItemAccountAccessGuid,
spem_LimitedAccessTable.DocId AS ItemAccountLimitedAccessGuid,
AllDocs.DoclibRowId AS ItemID,  
AllDocs.Type AS ItemTypeID,
'' AS ItemTitle, 
AllDocs.LeafName AS ItemLeafName,
AllDocs_2.LeafName AS ItemParentLeafName,
AllDocs.DirName AS ItemPath, 
AllDocs.Extension AS ItemExtension,
AllDocs.ExtensionForFile AS ItemFileExtension,
AllUserData.tp_Created AS ItemDateCreated, 
AllUserData.tp_Author AS ItemAuthorID, 
UserInfo.tp_Title AS ItemAuthorTitle,
AllUserData.tp_Modified AS ItemDateModified,
AllUserData.tp_Editor AS ItemEditorID,
UserInfo_1.tp_Title AS ItemEditorTitle  
FROM AllDocs 
INNER JOIN AllUserData ON AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID 
INNER JOIN AllLists ON AllDocs.ListId = AllLists.tp_ID 
INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id    
INNER JOIN AllDocs AS AllDocs_2 ON AllDocs.SiteId = AllDocs_2.SiteId AND AllDocs.WebId = AllDocs_2.WebId AND AllDocs.ParentId = AllDocs_2.Id
LEFT OUTER JOIN 
(SELECT DISTINCT 
AllDocs_1.SiteId, 
AllDocs_1.WebId, 
AllDocs_1.ListId, 
AllDocs_1.Id AS DocId, 
AllDocs_1.DoclibRowId AS ItemId, 
Groups_1.Title
FROM AllDocs AS AllDocs_1 
INNER JOIN Perms AS Perms_1 ON AllDocs_1.SiteId = Perms_1.SiteId AND AllDocs_1.ScopeId = Perms_1.ScopeId 
INNER JOIN RoleAssignment AS RoleAssignment_1 ON Perms_1.SiteId = RoleAssignment_1.SiteId AND Perms_1.ScopeId = RoleAssignment_1.ScopeId 
INNER JOIN Groups AS Groups_1 ON RoleAssignment_1.SiteId = Groups_1.SiteId AND RoleAssignment_1.PrincipalId = Groups_1.ID 
INNER JOIN Roles AS Roles_1 ON RoleAssignment_1.SiteId = Roles_1.SiteId AND RoleAssignment_1.RoleId = Roles_1.RoleId 
WHERE (Roles_1.Title = N'Limited Access') AND (AllDocs_1.ListId = @ListGuid) AND 
(NOT(AllDocs_1.DoclibRowId IS NULL)) AND (Groups_1.Title = @GroupName) AND (AllDocs_1.DeleteTransactionId = 0)) 
AS spem_LimitedAccessTable ON AllDocs.SiteId = spem_LimitedAccessTable.SiteId AND AllDocs.WebId = spem_LimitedAccessTable.WebId AND AllDocs.Id = spem_LimitedAccessTable.DocId
LEFT OUTER JOIN 
(SELECT DISTINCT 
AllDocs_1.SiteId, 
AllDocs_1.WebId, 
AllDocs_1.ListId, 
AllDocs_1.Id AS DocId, 
AllDocs_1.DoclibRowId AS ItemId, 
Groups.Title
FROM AllDocs AS AllDocs_1 INNER JOIN 
Perms ON AllDocs_1.SiteId = Perms.SiteId AND AllDocs_1.ScopeId = Perms.ScopeId 
INNER JOIN RoleAssignment ON Perms.SiteId = RoleAssignment.SiteId AND Perms.ScopeId = RoleAssignment.ScopeId 
INNER JOIN Groups ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID 
INNER JOIN Roles ON RoleAssignment.SiteId = Roles.SiteId AND RoleAssignment.RoleId = Roles.RoleId  
WHERE (NOT(Roles.Title = N'Limited Access')) AND (AllDocs_1.ListId = @ListGuid) AND 
(NOT(AllDocs_1.DoclibRowId IS NULL)) AND (Groups.Title = @GroupName) AND (AllDocs_1.DeleteTransactionId = 0)) 
AS spem_AccessTable ON AllDocs.WebId = spem_AccessTable.WebId AND AllDocs.SiteId = spem_AccessTable.SiteId AND AllDocs.Id = spem_AccessTable.DocId 
LEFT OUTER JOIN UserInfo ON AllUserData.tp_SiteId = UserInfo.tp_SiteID AND AllUserData.tp_Author = UserInfo.tp_ID 
LEFT OUTER JOIN UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID  
WHERE (AllDocs.ListId = @ListGuid) AND (NOT (AllDocs.DoclibRowId IS NULL)) AND 
(AllDocs.DeleteTransactionId = 0) AND (AllUserData.tp_DeleteTransactionId = 0) AND 
(AllUserData.tp_IsCurrent = 1) AND (AllDocs.IsCurrentVersion = 1)
ORDER BY ItemTypeID DESC, ItemTitle, ItemLeafName
"
;

            // ---------------------------------------------------------------------------
            // get rows
            // ---------------------------------------------------------------------------
            DataTable _retVal = new DataTable("ListItems");

            // fill table
            using (SqlDataAdapter _dataAdapter = new SqlDataAdapter(_statementSelect, SqlDataConnection))
            {

                // set timeout
                _dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                // add params
                _dataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                // @WebAppGuid, @WebAppDefaultUrl and @UserIsSiteAdmin never filter anything. They
                // are echoed into every row as constant columns, and WebUrl is built by
                // concatenating the default URL with Webs.FullUrl.
                _dataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                // The site-admin flag is only copied into the UserIsSiteAdmin column of each row,
                // so the rows returned are the same whatever value the caller passes.
                _dataAdapter.SelectCommand.Parameters.Add("@UserIsSiteAdmin", SqlDbType.Bit);

                // @ListGuid is used three times, in the outer WHERE and inside both derived
                // tables, and one bound parameter serves every occurrence.
                _dataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);
                // @GroupName is compared with Groups.Title in both derived tables.
                // ItemAccountLimitedAccessGuid is non-null where the group holds the Limited
                // Access role on the item's scope, and ItemAccountAccessGuid is non-null where it
                // holds any other role. Both are LEFT OUTER JOINs, so every current item of the
                // list is still returned.
                _dataAdapter.SelectCommand.Parameters.Add("@GroupName", SqlDbType.NVarChar);

                // set parameter values
                _dataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                // The web application GUID and default URL come from this instance, not from the
                // caller, so they are the same in every row of the result.
                _dataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // The author and editor joins here are LEFT OUTER, unlike the listing methods, so
                // items whose UserInfo rows are missing still appear, with null titles.
                _dataAdapter.SelectCommand.Parameters["@UserIsSiteAdmin"].Value = userIsSiteAdmin;
                // The outer WHERE also requires AllDocs.IsCurrentVersion = 1, a filter the two
                // listing methods do not apply.
                _dataAdapter.SelectCommand.Parameters["@ListGuid"].Value = listGuid;
                // Each derived table uses SELECT DISTINCT on its columns, and the outer query is
                // DISTINCT too, so several role assignments of one group on the same scope
                // collapse to one row per item.
                _dataAdapter.SelectCommand.Parameters["@GroupName"].Value = groupName;

                // fill
                _dataAdapter.Fill(_retVal);

            }

            // ---------------------------------------------------------------------------
            // return 
            // ---------------------------------------------------------------------------
            return _retVal;

        }

        /// <summary>
        /// Gets the items of a list with the access a member has to them and returns them in a data table
        /// </summary>
        public DataTable GetSiteListItemsUserAccessAll(bool userIsSiteAdmin, string titleColName, FENSAREX.SharePoint.Core.SPEM.Security.SecurityMember member, Guid listGuid)
        {

            // ---------------------------------------------------------------------------
            // set up params
            // ---------------------------------------------------------------------------
            // part 1
            string _statementSelect =
@"SELECT DISTINCT 
@UserIsSiteAdmin AS UserIsSiteAdmin,
@WebAppGuid AS WebAppGuid,
@WebAppDefaultUrl AS WebAppUrl,
AllDocs.SiteId AS SiteGuid, 
AllDocs.WebId AS WebGuid, 
Webs.Title AS WebTitle,
@WebAppDefaultUrl + Webs.FullUrl AS WebUrl,
AllDocs.ListId AS ListGuid, 
AllLists.tp_ScopeId AS ListScopeGuid,
AllDocs.Id AS ItemGuid,
AllDocs.ParentId AS ItemParentGuid,
AllDocs.ScopeId AS ItemScopeGuid,
AllDocs_3.ScopeId AS ItemParentScopeGuid, 
spem_AccessTable.DocId AS ItemAccountAccessGuid,
spem_LimitedAccessTable.DocId AS ItemAccountLimitedAccessGuid,   
AllDocs.DoclibRowId AS ItemID,
AllDocs.Type AS ItemTypeID,
AllUserData." + QuoteTitleColumnName(titleColName) + @" AS ItemTitle,  
AllDocs.LeafName AS ItemLeafName,
AllDocs.ParentLeafName AS ItemParentLeafName,
AllDocs.DirName AS ItemPath, 
AllDocs.Extension AS ItemExtension,
AllDocs.ExtensionForFile AS ItemFileExtension,
AllUserData.tp_Created AS ItemDateCreated, 
AllUserData.tp_Author AS ItemAuthorID, 
UserInfo_3.tp_Title AS ItemAuthorTitle,
AllUserData.tp_Modified AS ItemDateModified,
AllUserData.tp_Editor AS ItemEditorID,
UserInfo_1.tp_Title AS ItemEditorTitle    
FROM AllDocs WITH(NOLOCK) 
INNER JOIN AllUserData WITH(NOLOCK) ON AllDocs.ListId = AllUserData.tp_ListId AND AllDocs.DoclibRowId = AllUserData.tp_ID 
INNER JOIN AllLists WITH(NOLOCK) ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId 
INNER JOIN Webs WITH(NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId  
INNER JOIN AllDocs AS AllDocs_3 ON AllDocs.ParentId = AllDocs_3.Id AND AllDocs.SiteId = AllDocs_3.SiteId AND AllDocs.WebId = AllDocs_3.WebId 
LEFT OUTER JOIN "
;

            // statement
            string _statementSelect_spem_LimitedAccessTable =
@"SELECT DISTINCT 
AllDocs_3.SiteId, 
AllDocs_3.WebId, 
AllDocs_3.ListId, 
AllDocs_3.Id AS DocId, 
AllDocs_3.Id AS AccessDocId, 
AllDocs_3.DoclibRowId AS ItemId,
AllLists_3.tp_ScopeId AS ListScopeId, 
AllDocs_3.ScopeId AS DocScopeId, 
AllDocs_3.DirName AS DocPath 
FROM AllDocs AS AllDocs_3 
INNER JOIN Perms AS Perms_2 WITH(NOLOCK) ON AllDocs_3.SiteId = Perms_2.SiteId AND AllDocs_3.ScopeId = Perms_2.ScopeId 
INNER JOIN RoleAssignment AS RoleAssignment_2 WITH(NOLOCK) ON Perms_2.SiteId = RoleAssignment_2.SiteId AND Perms_2.ScopeId = RoleAssignment_2.ScopeId 
INNER JOIN Groups AS Groups_1 WITH(NOLOCK) ON RoleAssignment_2.SiteId = Groups_1.SiteId AND RoleAssignment_2.PrincipalId = Groups_1.ID 
INNER JOIN GroupMembership AS GroupMembership_1 WITH(NOLOCK) ON Groups_1.SiteId = GroupMembership_1.SiteId AND Groups_1.ID = GroupMembership_1.GroupId 
INNER JOIN UserInfo AS UserInfo_4 WITH(NOLOCK) ON GroupMembership_1.SiteId = UserInfo_4.tp_SiteID AND GroupMembership_1.MemberId = UserInfo_4.tp_ID 
INNER JOIN Roles AS Roles_2 WITH(NOLOCK) ON RoleAssignment_2.SiteId = Roles_2.SiteId AND RoleAssignment_2.RoleId = Roles_2.RoleId
INNER JOIN AllLists AS AllLists_3 ON AllDocs_3.ListId = AllLists_3.tp_ID AND AllDocs_3.WebId = AllLists_3.tp_WebId 
WHERE (NOT(AllDocs_3.DoclibRowId IS NULL)) AND (Roles_2.Title = N'Limited Access') AND (AllDocs_3.ListId = @ListGuid) AND (AllDocs_3.DeleteTransactionId = 0) 
AND ((UserInfo_4.tp_Login = @UserLogin) 
"
;

            // This fragment finds Limited Access assignments made straight to a principal in
            // UserInfo, with no group in between. It is combined by UNION with the
            // group-membership fragment above, so both must select the same nine columns in the
            // same order and with compatible types. A column added to one must be added to the
            // other.
            string _statementSelect_spem_LimitedAccessTable_User =
@"SELECT DISTINCT 
AllDocs_1.SiteId, 
AllDocs_1.WebId, 
AllDocs_1.ListId, 
AllDocs_1.Id AS DocId, 
AllDocs_1.Id AS AccessDocId, 
AllDocs_1.DoclibRowId AS ItemId, 
AllLists_1.tp_ScopeId AS ListScopeId, 
AllDocs_1.ScopeId AS DocScopeId, 
AllDocs_1.DirName AS DocPath 
FROM AllDocs AS AllDocs_1 
INNER JOIN Perms AS Perms_1 ON AllDocs_1.ScopeId = Perms_1.ScopeId AND AllDocs_1.SiteId = Perms_1.SiteId 
INNER JOIN RoleAssignment AS RoleAssignment_1 ON Perms_1.SiteId = RoleAssignment_1.SiteId AND Perms_1.ScopeId = RoleAssignment_1.ScopeId 
INNER JOIN Roles AS Roles_1 ON RoleAssignment_1.SiteId = Roles_1.SiteId AND RoleAssignment_1.RoleId = Roles_1.RoleId 
INNER JOIN UserInfo AS UserInfo_2 ON RoleAssignment_1.SiteId = UserInfo_2.tp_SiteID AND RoleAssignment_1.PrincipalId = UserInfo_2.tp_ID 
INNER JOIN AllLists AS AllLists_1 ON AllDocs_1.ListId = AllLists_1.tp_ID AND AllDocs_1.WebId = AllLists_1.tp_WebId
WHERE (NOT(AllDocs_1.DoclibRowId IS NULL)) AND (Roles_1.Title = N'Limited Access') AND (AllDocs_1.ListId = @ListGuid) AND (AllDocs_1.DeleteTransactionId = 0) 
AND ((UserInfo_2.tp_Login = @UserLogin) 
"
;
            // This is the ON clause for the derived table aliased spem_LimitedAccessTable. It ends
            // with the next "LEFT OUTER JOIN " so that the access derived table can follow
            // directly when the pieces are joined by string.Format below.
            string _statementSelect_spem_LimitedAccessTable_Join = @"
ON AllDocs.SiteId = spem_LimitedAccessTable.SiteId AND AllDocs.WebId = spem_LimitedAccessTable.WebId AND AllDocs.Id = spem_LimitedAccessTable.DocId 
LEFT OUTER JOIN "
;

            // Group-based assignments with any role other than Limited Access, reached through
            // Groups and GroupMembership down to UserInfo. Like the other three fragments, its
            // WHERE ends with an unclosed "((", which is closed only after the OR terms have been
            // appended.
            string _statementSelect_spem_AccessTable =
@"SELECT DISTINCT 
AllDocs_2.SiteId, 
AllDocs_2.WebId, 
AllDocs_2.ListId, 
AllDocs_2.Id AS DocId, 
AllDocs_2.Id AS AccessDocId, 
AllDocs_2.DoclibRowId AS ItemId, 
AllLists_2.tp_ScopeId AS ListScopeId, 
AllDocs_2.ScopeId AS DocScopeId, 
AllDocs_2.DirName AS DocPath 
FROM AllDocs AS AllDocs_2 
INNER JOIN Perms WITH(NOLOCK) ON AllDocs_2.SiteId = Perms.SiteId AND AllDocs_2.ScopeId = Perms.ScopeId 
INNER JOIN RoleAssignment WITH(NOLOCK) ON Perms.SiteId = RoleAssignment.SiteId AND Perms.ScopeId = RoleAssignment.ScopeId 
INNER JOIN Groups WITH(NOLOCK) ON RoleAssignment.SiteId = Groups.SiteId AND RoleAssignment.PrincipalId = Groups.ID 
INNER JOIN GroupMembership WITH(NOLOCK) ON Groups.SiteId = GroupMembership.SiteId AND Groups.ID = GroupMembership.GroupId 
INNER JOIN UserInfo WITH(NOLOCK) ON GroupMembership.SiteId = UserInfo.tp_SiteID AND GroupMembership.MemberId = UserInfo.tp_ID 
INNER JOIN Roles WITH(NOLOCK) ON RoleAssignment.SiteId = Roles.SiteId AND RoleAssignment.RoleId = Roles.RoleId 
INNER JOIN AllLists AS AllLists_2 ON AllDocs_2.ListId = AllLists_2.tp_ID AND AllDocs_2.WebId = AllLists_2.tp_WebId 
WHERE (NOT(AllDocs_2.DoclibRowId IS NULL)) AND (NOT(Roles.Title = N'Limited Access')) AND (AllDocs_2.ListId = @ListGuid) AND (AllDocs_2.DeleteTransactionId = 0) 
AND ((UserInfo.tp_Login = @UserLogin) 
"
;

            // Direct, non-Limited Access assignments to the principal. The UNION with the group
            // fragment above removes duplicate rows, so a member who has access both directly and
            // through a group yields one row per item.
            string _statementSelect_spem_AccessTable_User =
@"SELECT DISTINCT 
AllDocs_1.SiteId, 
AllDocs_1.WebId, 
AllDocs_1.ListId, 
AllDocs_1.Id AS DocId, 
AllDocs_1.Id AS AccessDocId, 
AllDocs_1.DoclibRowId AS ItemId, 
AllLists_1.tp_ScopeId AS ListScopeId, 
AllDocs_1.ScopeId AS DocScopeId, 
AllDocs_1.DirName AS DocPath 
FROM AllDocs AS AllDocs_1 
INNER JOIN Perms AS Perms_1 ON AllDocs_1.ScopeId = Perms_1.ScopeId AND AllDocs_1.SiteId = Perms_1.SiteId 
INNER JOIN RoleAssignment AS RoleAssignment_1 ON Perms_1.SiteId = RoleAssignment_1.SiteId AND Perms_1.ScopeId = RoleAssignment_1.ScopeId 
INNER JOIN Roles AS Roles_1 ON RoleAssignment_1.SiteId = Roles_1.SiteId AND RoleAssignment_1.RoleId = Roles_1.RoleId 
INNER JOIN UserInfo AS UserInfo_2 ON RoleAssignment_1.SiteId = UserInfo_2.tp_SiteID AND RoleAssignment_1.PrincipalId = UserInfo_2.tp_ID 
INNER JOIN AllLists AS AllLists_1 ON AllDocs_1.ListId = AllLists_1.tp_ID AND AllDocs_1.WebId = AllLists_1.tp_WebId
WHERE (NOT(AllDocs_1.DoclibRowId IS NULL)) AND (NOT(Roles_1.Title = N'Limited Access')) AND (AllDocs_1.ListId = @ListGuid) AND (AllDocs_1.DeleteTransactionId = 0) 
AND ((UserInfo_2.tp_Login = @UserLogin) 
"
;

            // This closes the statement: the ON clause for spem_AccessTable, the author and editor
            // joins aliased UserInfo_3 and UserInfo_1 that the SELECT list relies on, and the
            // outer WHERE. There is no ORDER BY here because it is appended after assembly.
            string _statementSelect_spem_AccessTable_Join =
@" ON AllDocs.SiteId = spem_AccessTable.SiteId AND AllDocs.WebId = spem_AccessTable.WebId AND AllDocs.Id = spem_AccessTable.DocId 
LEFT OUTER JOIN UserInfo AS UserInfo_3 ON AllUserData.tp_SiteId = UserInfo_3.tp_SiteID AND AllUserData.tp_Author = UserInfo_3.tp_ID 
LEFT OUTER JOIN UserInfo AS UserInfo_1 ON AllUserData.tp_SiteId = UserInfo_1.tp_SiteID AND AllUserData.tp_Editor = UserInfo_1.tp_ID 
WHERE (AllDocs.ListId = @ListGuid) AND (NOT(AllDocs.DoclibRowId IS NULL)) AND (AllDocs.DeleteTransactionId = 0) AND (AllUserData.tp_DeleteTransactionId = 0) 
AND (AllUserData.tp_IsCurrent = 1) AND (AllDocs.IsCurrentVersion = 1)" 
;

            // member groups
            string[] _memberRoles = null;

            // determine type
            if (member is FENSAREX.SharePoint.Core.SPEM.Security.SecurityUser)
            {

                // get reference
                FENSAREX.SharePoint.Core.SPEM.Security.SecurityUser _user = (FENSAREX.SharePoint.Core.SPEM.Security.SecurityUser)member;

                // get roles
                _memberRoles = _user.GetGroups();

            }

            // declare params
            Dictionary<string, string> _params = new Dictionary<string, string>(0);

            // test for member roles and update param lists 
            if (_memberRoles != null)
            {

                // loop
                for (int i = 0; i < _memberRoles.GetLength(0); i++)
                {

                    // get current
                    string _currentGroupName = _memberRoles[i];

                    // param
                    string _paramName = string.Format("@GroupName{0}", i);

                    // add to where clauses
                    _statementSelect_spem_LimitedAccessTable = string.Format("{0} OR (UserInfo_4.tp_Login = {1})", _statementSelect_spem_LimitedAccessTable, _paramName);
                    // Each group name widens all four fragments by one OR term bound to the same
                    // @GroupName{i} parameter. With two groups, every fragment's condition becomes
                    // "((… = @UserLogin) OR (… = @GroupName0) OR (… = @GroupName1))" once the
                    // closing parenthesis is added below.
                    _statementSelect_spem_LimitedAccessTable_User = string.Format("{0} OR (UserInfo_2.tp_Login = {1})", _statementSelect_spem_LimitedAccessTable_User, _paramName);
                    // The parameter names are built from the loop index, so they are unique and
                    // the Dictionary.Add below cannot throw even if the same group name appears
                    // twice.
                    _statementSelect_spem_AccessTable = string.Format("{0} OR (UserInfo.tp_Login = {1})", _statementSelect_spem_AccessTable, _paramName);
                    // When _memberRoles is null, because the member is not a SecurityUser or
                    // GetGroups returned null, or when it is empty, no OR terms are added and only
                    // @UserLogin is tested.
                    _statementSelect_spem_AccessTable_User = string.Format("{0} OR (UserInfo_2.tp_Login = {1})", _statementSelect_spem_AccessTable_User, _paramName);

                    // add parameter
                    _params.Add(_paramName, _currentGroupName);

                }

            }

            // These four closing parentheses match the "((" opened at the end of each fragment's
            // WHERE. They must come after the loop, and exactly once each, or the generated SQL
            // will not parse.
            _statementSelect_spem_LimitedAccessTable += ")";
            // This closes the direct-user Limited Access fragment.
            _statementSelect_spem_LimitedAccessTable_User += ")";
            // This closes the group-based access fragment.
            _statementSelect_spem_AccessTable += ")";
            // This closes the direct-user access fragment.
            _statementSelect_spem_AccessTable_User += ")";

            // The two Limited Access sources become one derived table. It is wrapped in
            // parentheses and aliased spem_LimitedAccessTable by the format string below, which
            // places it after the base SELECT's trailing "LEFT OUTER JOIN ".
            string _statementSelectSub_Join =
string.Format("{0} UNION {1}",
    _statementSelect_spem_LimitedAccessTable,
    _statementSelect_spem_LimitedAccessTable_User);

            // The two non-Limited Access sources are combined the same way into the derived table
            // aliased spem_AccessTable.
            string _statementSelect_Join =
string.Format("{0} UNION {1}",
    _statementSelect_spem_AccessTable,
    _statementSelect_spem_AccessTable_User);

            // join it up
            _statementSelect =
string.Format(@"{0} ({1}) AS spem_LimitedAccessTable {2} ({3}) AS spem_AccessTable {4}",
    _statementSelect,
    _statementSelectSub_Join,
    _statementSelect_spem_LimitedAccessTable_Join,
    _statementSelect_Join,
    _statementSelect_spem_AccessTable_Join
);


            // finish
            _statementSelect = string.Format("{0} ORDER BY ItemTypeID DESC, ItemTitle, ItemLeafName",
                _statementSelect);

            // ---------------------------------------------------------------------------
            // get rows
            // ---------------------------------------------------------------------------
            DataTable _retVal = new DataTable("SPEMDataTable");

            // fill table
            using (SqlDataAdapter _dataAdapter = new SqlDataAdapter(_statementSelect, SqlDataConnection))
            {

                // set timeout
                _dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                // add params
                _dataAdapter.SelectCommand.Parameters.Add("@WebAppGuid", SqlDbType.UniqueIdentifier);
                // As in the group method, the web application GUID, default URL and admin flag are
                // only echoed into constant columns, and WebUrl is the default URL concatenated
                // with Webs.FullUrl.
                _dataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                // The site-admin flag is copied into every row and has no effect on which rows are
                // returned.
                _dataAdapter.SelectCommand.Parameters.Add("@UserIsSiteAdmin", SqlDbType.Bit);

                // @UserLogin appears in all four fragments, and a single bound parameter serves
                // each occurrence.
                _dataAdapter.SelectCommand.Parameters.Add("@UserLogin", SqlDbType.NVarChar);
                // @ListGuid appears in all four fragments and in the outer WHERE.
                _dataAdapter.SelectCommand.Parameters.Add("@ListGuid", SqlDbType.UniqueIdentifier);

                // set parameter values
                _dataAdapter.SelectCommand.Parameters["@WebAppGuid"].Value = this.WebApplicationGuid;
                // These values come from this instance, so they are identical in every row.
                _dataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // The flag is only copied into the UserIsSiteAdmin column.
                _dataAdapter.SelectCommand.Parameters["@UserIsSiteAdmin"].Value = userIsSiteAdmin;

                // member.Login is bound for every fragment whatever the member's runtime type,
                // whereas group parameters exist only for SecurityUser members.
                _dataAdapter.SelectCommand.Parameters["@UserLogin"].Value = member.Login;
                // The title column is quoted by QuoteTitleColumnName when the base SELECT is
                // built, and it feeds ItemTitle, which is the second sort key after ItemTypeID
                // descending.
                _dataAdapter.SelectCommand.Parameters["@ListGuid"].Value = listGuid;


                // test for params
                if (_params.Count > 0)
                {

                    // This loop must stay in step with the loop that spliced @GroupName{i} into
                    // the SQL. Every name referenced in the statement needs a matching parameter
                    // here, and the dictionary holds exactly those names, each bound as NVarChar
                    // to its group name.
                    foreach (string _k in _params.Keys)
                    {

                        // get value
                        string _v = _params[_k];

                        // add
                        _dataAdapter.SelectCommand.Parameters.Add(_k, SqlDbType.NVarChar);

                        // set value
                        _dataAdapter.SelectCommand.Parameters[_k].Value = _v;

                    }

                }

                // fill
                _dataAdapter.Fill(_retVal);

            }

            // ---------------------------------------------------------------------------
            // return 
            // ---------------------------------------------------------------------------
            return _retVal;

        }

        // private

        /// <summary>
        /// Quotes a column name for use as an identifier in a statement
        /// </summary>
        private static string QuoteTitleColumnName(string titleColName)
        {
            // A null name is treated as an empty string. Any "]" is doubled and the result is
            // wrapped in brackets, so "Title]x" becomes "[Title]]x]" and the whole value stays one
            // bracket-quoted identifier instead of ending the quoting early.
            return "[" + (titleColName ?? string.Empty).Replace("]", "]]") + "]";
        }

        #endregion

    }

}
