/*
 * Runs fixed, parameterized SELECT queries against content tables such as Webs, AllDocs,
 * AllDocVersions, RecycleBin and AllUserData, and loads the results into caller-supplied DataTable
 * or DataSet objects for reporting. The first group of methods scopes each query to one site GUID;
 * the second group repeats the same queries with an extra WebId filter for a single web. Every
 * method follows the same path: build the SQL text, create a SqlDataAdapter on the shared
 * SqlDataConnection, apply the shared SqlCommandTimeout, bind typed parameters, then call Fill.
 * Callers own the target table or set, and rows are added to whatever that container already
 * holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Allow for wat to many stored procedures to be written for this type of database.
    /// Consider this a dataLayer that is generic in nature.
    /// </summary>
    public partial class ContentDatabase : Database
    {
        #region Site Collection Methods
        /// <summary>
        /// This is for a later update to the Dashboard UI
        /// </summary>
        public void ReportNewSitesCount(Guid siteGuid, DataTable dataTable)
        {
            // Returns a single row with six counts of Webs rows for the site, bucketed by
            // TimeCreated relative to the server clock. For example, a web created 45 days ago
            // falls into Days31_60, and one created 400 days ago falls into Year1Plus, which uses
            // a strict less-than against one year back. COUNT(Title) counts only rows whose Title
            // is not null.
            string sqlCommand = @"SELECT (SELECT COUNT(Title) AS SiteCount FROM Webs WHERE (TimeCreated BETWEEN DATEADD(day, - 30, { fn NOW() }) AND { fn NOW() }) AND SiteId = @SiteGuid) AS Days0_30, (SELECT COUNT(Title) AS SiteCount FROM Webs AS Webs WHERE (TimeCreated BETWEEN DATEADD(day, - 60, { fn NOW() }) AND DATEADD(day, - 31, { fn NOW() })) AND SiteId = @SiteGuid) AS Days31_60, (SELECT COUNT(Title) AS SiteCount FROM Webs AS Webs WHERE (TimeCreated BETWEEN DATEADD(day, - 90, { fn NOW() }) AND DATEADD(day, - 61, { fn NOW() })) AND SiteId = @SiteGuid) AS Days61_90, (SELECT COUNT(Title) AS SiteCount FROM Webs AS Webs WHERE (TimeCreated BETWEEN DATEADD(day, - 180, { fn NOW() }) AND DATEADD(day, - 91, { fn NOW() })) AND SiteId = @SiteGuid) AS Days91_180, (SELECT COUNT(Title) AS SiteCount FROM Webs AS Webs WHERE (TimeCreated BETWEEN DATEADD(year, - 1, { fn NOW() }) AND DATEADD(day, - 181, { fn NOW() })) AND SiteId = @SiteGuid) AS Months6_12, (SELECT COUNT(Title) AS SiteCount FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 1, { fn NOW() })) AND SiteId = @SiteGuid) AS Year1Plus";
            // The adapter is disposed by the using block. Fill opens the connection itself if it
            // is closed and restores that state afterwards, so callers do not need to open it
            // first.
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                // Uses the timeout configured on this database object rather than the adapter's
                // default, because these aggregate queries can scan large tables.
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                // The parameter is added with an explicit UniqueIdentifier type so that the Guid
                // binds as a SQL uniqueidentifier rather than having its type inferred.
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                // One parameter object serves all six subqueries, because each of them references
                // @SiteGuid.
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // Fill adds rows to the passed table without clearing it, so calling this twice on
                // the same table yields two result rows unless the caller clears it in between.
                sqlDataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// This is for a later update to the Dashboard UI
        /// </summary>
        public DataTable ReportWebTemplateCount(Guid siteGuid, DataTable dataTable)
        {
            // Groups the site's Webs rows by WebTemplate, producing one row per distinct template
            // value together with its count. A site with no webs produces zero rows rather than a
            // row of zeros.
            string sqlCommand = @"SELECT WebTemplate AS WebTemplateID, COUNT(WebTemplate) AS WebTemplateCount FROM dbo.Webs WHERE SiteId = @SiteGuid GROUP BY WebTemplate";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // The DataTable is filled in place. Columns WebTemplateID and WebTemplateCount are
                // created on first fill if the table has no schema yet.
                sqlDataAdapter.Fill(dataTable);
            }
            // Returns the same instance that was passed in, so the call can be chained. No new
            // table is created.
            return dataTable;
        }

        /// <summary>
        /// Writes into a named table inside the caller's DataSet, so several DocComp reports can be
        /// collected side by side in one set under different table names.
        /// </summary>
        public void ReportDocCompPublished(Guid siteGuid, string tableName, DataSet dataSet)
        {
            // Selects AllDocs rows for the site with DeleteTransactionId 0 and Level 1, skipping
            // rows whose extension is empty or '000', grouped by extension. DiskUsed adds Size,
            // MetaInfoSize and UnVersionedMetaInfoSize, with nulls taken as 0, plus a fixed 152
            // per row. For example, 1000 + 200 + null gives 1000 + 200 + 0 + 152 = 1352. The casts
            // to BIGINT occur before summing, so the total is computed in 64-bit arithmetic.
            string sqlCommand = @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid GROUP BY ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // Fill(dataSet, tableName) creates the named table if the set lacks it, otherwise
                // it appends rows to the existing table with that name.
                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Shares the same shape and columns as ReportDocCompPublished, so both results can be
        /// compared column for column.
        /// </summary>
        public void ReportDocCompWorkingDrafts(Guid siteGuid, string tableName, DataSet dataSet)
        {
            // Identical to the Level = 1 query except that the filter is inverted to NOT ([Level]
            // = 1). Together the two queries partition the non-deleted AllDocs rows that have a
            // usable extension.
            string sqlCommand = @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid GROUP BY ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Reports per-extension counts and sizes from AllDocVersions, grouped by the extension of
        /// the matching AllDocs row.
        /// </summary>
        public void ReportDocCompVersions(Guid siteGuid, string tableName, DataSet dataSet)
        {
            // The join requires AllDocs.IsCurrentVersion = 1 and matches on Id and SiteId. The
            // extension filter and site scope are applied to the AllDocs side, while the deletion
            // check is applied to AllDocVersions. Unlike the AllDocs queries, DiskUsed here adds
            // no fixed 152 and has no UnVersionedMetaInfoSize term. The outer ISNULL turns the
            // NULL from SUM over an empty group into 0.
            string sqlCommand = @"SELECT AllDocs.ExtensionForFile AS FileExtension, COUNT(AllDocs.DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid GROUP BY AllDocs.ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Reports recycle-bin contents per file extension by joining RecycleBin entries back to
        /// their AllDocs rows.
        /// </summary>
        public void ReportDocCompRecycleBins(Guid siteGuid, string tableName, DataSet dataSet)
        {
            // A RecycleBin row is counted only when SiteId, WebId, ListId and DocId all match an
            // AllDocs row, so entries without a matching document are not included. DiskUsed sums
            // RecycleBin.Size directly. There is no DeleteTransactionId filter here, unlike the
            // other DocComp queries.
            string sqlCommand = @"SELECT dbo.AllDocs.ExtensionForFile AS FileExtension, COUNT(dbo.AllDocs.DirName) AS FileCount, ISNULL(SUM(RecycleBin.Size), 0) AS DiskUsed FROM dbo.RecycleBin AS RecycleBin INNER JOIN dbo.AllDocs ON RecycleBin.SiteId = dbo.AllDocs.SiteId AND RecycleBin.WebId = dbo.AllDocs.WebId AND RecycleBin.ListId = dbo.AllDocs.ListId AND RecycleBin.DocId = dbo.AllDocs.Id WHERE (NOT (dbo.AllDocs.ExtensionForFile = N'')) AND (NOT (dbo.AllDocs.ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid GROUP BY dbo.AllDocs.ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);

                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Returns one row with four counts for the site. Each count takes the items whose computed
        /// size lies within minSize..maxSize, with both ends inclusive.
        /// </summary>
        public void ReportDocCountBySize(Guid siteGuid, long minSize, long maxSize, DataTable dataTable)
        {
            // Each subquery reuses the filters of the matching DocComp method and adds the size
            // bounds. The sizes are computed the same way as the DiskUsed formulas: AllDocs rows
            // include the fixed 152, versions use Size plus MetaInfoSize, and the recycle bin uses
            // Size alone. With @MinSize = 1024 and @MaxSize = 2047, a published row of 1000 + 0 +
            // 0 + 152 = 1152 is counted, while one of 1900 + 0 + 0 + 152 = 2052 is not. If minSize
            // is greater than maxSize, all four counts are 0.
            string sqlCommand = @"SELECT (SELECT COUNT(DirName) AS FileCount FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize) AND AllDocs.SiteId = @SiteGuid) AS PublishedFileCount, (SELECT COUNT(DirName) AS FileCount FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize) AND AllDocs.SiteId = @SiteGuid) AS WorkingDraftsFileCount, (SELECT COUNT(AllDocs.DirName) AS FileCount FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000')) AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) >= @MinSize) AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) <= @MaxSize) AND AllDocs.SiteId = @SiteGuid) AS VersionsFileCount, (SELECT COUNT(AllDocs_1.DirName) AS FileCount FROM dbo.RecycleBin AS RecycleBin INNER JOIN dbo.AllDocs AS AllDocs_1 ON RecycleBin.SiteId = AllDocs_1.SiteId AND RecycleBin.WebId = AllDocs_1.WebId AND RecycleBin.ListId = AllDocs_1.ListId AND RecycleBin.DocId = AllDocs_1.Id WHERE (NOT (AllDocs_1.ExtensionForFile = N'')) AND (NOT (AllDocs_1.ExtensionForFile = N'000')) AND (ISNULL(RecycleBin.Size, 0) >= @MinSize) AND (ISNULL(RecycleBin.Size, 0) <= @MaxSize) AND AllDocs_1.SiteId = @SiteGuid) AS RecycleBinsCount";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                // Both bounds are bound as BIGINT so callers can pass sizes above the 32-bit range
                // without truncation.
                sqlDataAdapter.SelectCommand.Parameters.Add("@MinSize", SqlDbType.BigInt);
                sqlDataAdapter.SelectCommand.Parameters.Add("@MaxSize", SqlDbType.BigInt);
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@MinSize"].Value = minSize;
                sqlDataAdapter.SelectCommand.Parameters["@MaxSize"].Value = maxSize;
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // As with the other single-row reports, rows accumulate in the caller's table
                // across calls.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion
        #region Sites Methods
        /// <summary>
        /// Produces one row of sixteen columns for a single web identified by both siteGuid and
        /// webGuid. The columns cover object counts, alert subscription counts, disk usage per
        /// storage table and recycle-bin counts. It returns the filled table for chaining.
        /// </summary>
        public DataTable ReportSiteStats(Guid siteGuid, Guid webGuid, DataTable dataTable)
        {
            // ListCount and ItemCount use a LEFT JOIN to RecycleBin with an IS NULL test, so lists
            // and items that have a recycle-bin entry are excluded. DocCount counts only AllDocs
            // rows with a non-null Size. Every DiskUsed column wraps SUM in ISNULL(..., 0), so a
            // web with no rows in a table reports 0 rather than NULL. The two RecycleBin counts
            // split entries by BinId 1 and BinId 2. ContentTypes are matched to the web through
            // Scope = FullUrl rather than by Id.
            string sqlCommand = @"SELECT (SELECT COUNT(Title) AS InnerCount FROM dbo.Webs WHERE SiteId = @SiteGuid AND Id = @WebGuid) AS SiteCount, (SELECT COUNT(AllLists.tp_Title) AS InnerCount FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id LEFT OUTER JOIN RecycleBin ON AllLists.tp_WebId = RecycleBin.WebId AND AllLists.tp_ID = RecycleBin.ListId WHERE (RecycleBin.ListId IS NULL) AND (Webs.SiteId = @SiteGuid) AND (Webs.Id = @WebGuid)) AS ListCount, (SELECT COUNT(DirName) AS DocCount FROM AllDocs WHERE (NOT (Size IS NULL)) AND (DeleteTransactionId = 0) AND SiteId = @SiteGuid AND WebId = @WebGuid) AS DocCount, (SELECT COUNT(AllUserData.tp_ID) AS InnerCount FROM AllUserData INNER JOIN AllLists ON AllUserData.tp_ListId = AllLists.tp_ID LEFT OUTER JOIN RecycleBin AS RecycleBin_2 ON AllUserData.tp_SiteId = RecycleBin_2.SiteId AND AllUserData.tp_ListId = RecycleBin_2.ListId AND AllUserData.tp_ID = RecycleBin_2.ListItemId WHERE (RecycleBin_2.ListItemId IS NULL) AND (AllUserData.tp_SiteId = @SiteGuid) AND (AllLists.tp_WebId = @WebGuid)) AS ItemCount, (SELECT COUNT(UserId) AS InnerCount FROM dbo.ImmedSubscriptions WHERE SiteId = @SiteGuid AND WebId = @WebGuid) AS ImmedAlertCount, (SELECT COUNT(UserId) AS InnerCount FROM dbo.SchedSubscriptions WHERE SiteId = @SiteGuid AND WebId = @WebGuid) AS SchedAlertCount, (SELECT ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocs WHERE (DeleteTransactionId = 0) AND SiteId = @SiteGuid AND WebId = @WebGuid) AS DiskUsedAllDocs, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs ON dbo.AllDocVersions.Id = dbo.AllDocs.Id AND dbo.AllDocVersions.SiteId = dbo.AllDocs.SiteId AND dbo.AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS DiskUsedAllDocVersions, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllUserData.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.AllUserData INNER JOIN dbo.AllLists ON dbo.AllUserData.tp_ListId = dbo.AllLists.tp_ID WHERE (dbo.AllUserData.tp_DeleteTransactionId = 0) AND tp_SiteId = @SiteGuid AND tp_WebId = @WebGuid) AS DiskUsedAllUserData, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ComMd.Size, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.ComMd INNER JOIN dbo.AllDocs ON dbo.ComMd.SiteId = dbo.AllDocs.SiteId AND dbo.ComMd.DocId = dbo.AllDocs.Id WHERE AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS DiskUsedComMd, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ContentTypes.Size, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.ContentTypes INNER JOIN dbo.Webs ON dbo.ContentTypes.SiteId = dbo.Webs.SiteId AND dbo.ContentTypes.Scope = dbo.Webs.FullUrl WHERE ContentTypes.SiteId = @SiteGuid AND Webs.Id = @WebGuid) AS DiskUsedContentTypes, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.Personalization.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.Personalization INNER JOIN dbo.AllDocs ON dbo.Personalization.tp_PageUrlID = dbo.AllDocs.Id WHERE AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS DiskUsedPersonalization, (SELECT ISNULL(SUM(Size), 0) AS DiskUsed FROM dbo.RecycleBin WHERE SiteId = @SiteGuid AND WebId = @WebGuid) AS DiskUsedRecycleBin, (SELECT ISNULL(SUM(CAST(ISNULL(dbo.WebParts.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.WebParts INNER JOIN dbo.AllDocs ON dbo.WebParts.tp_PageUrlID = dbo.AllDocs.Id WHERE AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS DiskUsedWebParts, (SELECT COUNT(BinId) AS InnerCount FROM RecycleBin WHERE (BinId = 1) AND SiteId = @SiteGuid AND WebId = @WebGuid) AS RecycleBinEndUserCount, (SELECT COUNT(BinId) AS InnerCount FROM RecycleBin WHERE (BinId = 2) AND SiteId = @SiteGuid AND WebId = @WebGuid) AS RecycleBinSiteCollectionCount";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);

                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                // Both GUID parameters are required. A webGuid that does not belong to siteGuid
                // makes the web-scoped counts 0 rather than raising an error.
                sqlDataAdapter.Fill(dataTable);
            }
            // Returns the caller's own table instance after Fill has appended the single result
            // row.
            return dataTable;
        }

        /// <summary>
        /// This overload takes webGuid and narrows the site-level version of the report to one web.
        /// The result columns are the same, so both scopes can be loaded into one DataSet under
        /// different table names.
        /// </summary>
        public void ReportDocCompPublished(Guid siteGuid, Guid webGuid, string tableName, DataSet dataSet)
        {
            // Identical to the site-level query except for the added AllDocs.WebId = @WebGuid
            // filter.
            string sqlCommand = @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid GROUP BY ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Narrows the site-level working-drafts report to one web, keeping the same NOT ([Level] =
        /// 1) partition.
        /// </summary>
        public void ReportDocCompWorkingDrafts(Guid siteGuid, Guid webGuid, string tableName, DataSet dataSet)
        {
            // Identical to the site-level query except for the added AllDocs.WebId = @WebGuid
            // filter, so the results for a site's webs can be compared against the site-wide
            // totals.
            string sqlCommand = @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid GROUP BY ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Narrows the site-level versions report to one web, scoping it through the joined current
        /// AllDocs row.
        /// </summary>
        public void ReportDocCompVersions(Guid siteGuid, Guid webGuid, string tableName, DataSet dataSet)
        {
            // The WebId filter applies to AllDocs, so versions are attributed to a web through
            // their current document row.
            string sqlCommand = @"SELECT AllDocs.ExtensionForFile AS FileExtension, COUNT(AllDocs.DirName) AS FileCount, ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid GROUP BY AllDocs.ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Narrows the site-level recycle-bin report to one web.
        /// </summary>
        public void ReportDocCompRecycleBins(Guid siteGuid, Guid webGuid, string tableName, DataSet dataSet)
        {
            // WebId already appears in the join condition, and the added AllDocs.WebId = @WebGuid
            // filter restricts both sides to the requested web.
            string sqlCommand = @"SELECT dbo.AllDocs.ExtensionForFile AS FileExtension, COUNT(dbo.AllDocs.DirName) AS FileCount, ISNULL(SUM(RecycleBin.Size), 0) AS DiskUsed FROM dbo.RecycleBin AS RecycleBin INNER JOIN dbo.AllDocs ON RecycleBin.SiteId = dbo.AllDocs.SiteId AND RecycleBin.WebId = dbo.AllDocs.WebId AND RecycleBin.ListId = dbo.AllDocs.ListId AND RecycleBin.DocId = dbo.AllDocs.Id WHERE (NOT (dbo.AllDocs.ExtensionForFile = N'')) AND (NOT (dbo.AllDocs.ExtensionForFile = N'000')) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid GROUP BY dbo.AllDocs.ExtensionForFile";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                sqlDataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Narrows the site-level size-band counts to one web. It keeps the same inclusive
        /// minSize..maxSize bounds and the same four output columns.
        /// </summary>
        public void ReportDocCountBySize(Guid siteGuid, Guid webGuid, long minSize, long maxSize, DataTable dataTable)
        {
            // Each of the four subqueries gains an AllDocs.WebId or AllDocs_1.WebId = @WebGuid
            // filter. Apart from that, the size formulas and exclusions match the site-level
            // version exactly.
            string sqlCommand = @"SELECT (SELECT COUNT(DirName) AS FileCount FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS PublishedFileCount, (SELECT COUNT(DirName) AS FileCount FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000')) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize) AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS WorkingDraftsFileCount, (SELECT COUNT(AllDocs.DirName) AS FileCount FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000')) AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) >= @MinSize) AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) <= @MaxSize) AND AllDocs.SiteId = @SiteGuid AND AllDocs.WebId = @WebGuid) AS VersionsFileCount, (SELECT COUNT(AllDocs_1.DirName) AS FileCount FROM dbo.RecycleBin AS RecycleBin INNER JOIN dbo.AllDocs AS AllDocs_1 ON RecycleBin.SiteId = AllDocs_1.SiteId AND RecycleBin.WebId = AllDocs_1.WebId AND RecycleBin.ListId = AllDocs_1.ListId AND RecycleBin.DocId = AllDocs_1.Id WHERE (NOT (AllDocs_1.ExtensionForFile = N'')) AND (NOT (AllDocs_1.ExtensionForFile = N'000')) AND (ISNULL(RecycleBin.Size, 0) >= @MinSize) AND (ISNULL(RecycleBin.Size, 0) <= @MaxSize) AND AllDocs_1.SiteId = @SiteGuid AND AllDocs_1.WebId = @WebGuid) AS RecycleBinsCount";
            using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand, this.SqlDataConnection))
            {
                sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                // Parameters are added before their values are assigned by name. Each name must
                // match its placeholder in the SQL text exactly, or execution fails.
                sqlDataAdapter.SelectCommand.Parameters.Add("@MinSize", SqlDbType.BigInt);
                sqlDataAdapter.SelectCommand.Parameters.Add("@MaxSize", SqlDbType.BigInt);
                sqlDataAdapter.SelectCommand.Parameters.Add("@SiteGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters.Add("@WebGuid", SqlDbType.UniqueIdentifier);
                sqlDataAdapter.SelectCommand.Parameters["@MinSize"].Value = minSize;
                sqlDataAdapter.SelectCommand.Parameters["@MaxSize"].Value = maxSize;
                sqlDataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;
                sqlDataAdapter.SelectCommand.Parameters["@WebGuid"].Value = webGuid;

                // Fill runs the whole batch as a single statement, so the four counts reflect one
                // execution.
                sqlDataAdapter.Fill(dataTable);
            }
        }
        #endregion
    }
}
