/*
 * Runs read-only aggregate reports against a content database by sending fixed SQL text and
 * filling caller-supplied DataTable or DataSet objects with the result. Every method follows the
 * same path: build the query, wrap it in a SqlDataAdapter over the shared SqlDataConnection, apply
 * the shared SqlCommandTimeout, bind typed parameters where the query uses them, then call Fill.
 * The summary reports return one row made of scalar subqueries, while the per-extension and
 * per-template reports return one row per group. ReportDocCountBySize, ReportSitesStats and the
 * Guid overload of ReportTotalSitesCount are the methods that bind SQL parameters.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ContentDatabase : Database
    {
        #region Methods

        /// <summary>
        /// Builds one row of counts and byte totals over the whole content database, with no site
        /// filter. The caller's table is filled and also returned, so the call can be chained or
        /// assigned.
        /// </summary>
        public DataTable ReportFarmStats(DataTable dataTable)
        {
            // Each column is a scalar subquery, so the outer SELECT has no FROM and always yields
            // exactly one row. The List and Item counts use a LEFT OUTER JOIN to RecycleBin and
            // keep only rows with no match, which leaves out anything that has a recycle bin
            // entry. COUNT of a column skips NULLs, so a web with a NULL Title is not counted.
            // Each disk total is wrapped in ISNULL(SUM(...), 0) because SUM over no rows gives
            // NULL. For example, an AllDocs row with Size 1000, MetaInfoSize NULL and
            // UnVersionedMetaInfoSize 48 adds 1000 + 0 + 48 + 152 = 1200 to DiskUsedAllDocs.
            String queryString =
                @"SELECT
                    (SELECT COUNT(OwnerID) AS InnerCount FROM dbo.Sites) AS SiteCollectionCount, 
                    (SELECT COUNT(Title) AS InnerCount FROM dbo.Webs) AS SiteCount, 
                    (SELECT
		                COUNT(dbo.AllLists.tp_Title) AS InnerCount
	                FROM
		                dbo.AllLists LEFT OUTER JOIN
		                dbo.RecycleBin ON dbo.AllLists.tp_WebId = dbo.RecycleBin.WebId AND 
			                dbo.AllLists.tp_ID = dbo.RecycleBin.ListId
	                WHERE
		                (dbo.RecycleBin.ListId IS NULL)) AS ListCount, 
                    (SELECT COUNT(DirName) AS DocCount FROM AllDocs WHERE (NOT (Size IS NULL)) AND (DeleteTransactionId = 0)) AS DocCount, 
                    (SELECT
		                COUNT(dbo.AllUserData.tp_ID) AS InnerCount
	                FROM
		                dbo.AllUserData LEFT OUTER JOIN
		                dbo.RecycleBin AS RecycleBin_2 ON 
		                dbo.AllUserData.tp_ListId = RecycleBin_2.ListId AND 
		                dbo.AllUserData.tp_SiteId = RecycleBin_2.SiteId AND
		                dbo.AllUserData.tp_ID = RecycleBin_2.ListItemId
	                WHERE  (RecycleBin_2.ListItemId IS NULL)) AS ItemCount, 
                    (SELECT COUNT(UserId) AS InnerCount FROM dbo.ImmedSubscriptions) AS ImmedAlertCount,
                    (SELECT COUNT(UserId) AS InnerCount FROM dbo.SchedSubscriptions) AS SchedAlertCount, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.AllDocs WHERE (DeleteTransactionId = 0)) AS DiskUsedAllDocs, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed
                        FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs ON dbo.AllDocVersions.Id = dbo.AllDocs.Id
                            AND dbo.AllDocVersions.SiteId = dbo.AllDocs.SiteId AND dbo.AllDocs.IsCurrentVersion = 1 WHERE (dbo.AllDocVersions.DeleteTransactionId = 0)) AS DiskUsedAllDocVersions, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllUserData.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.AllUserData INNER JOIN dbo.AllLists ON dbo.AllUserData.tp_ListId = dbo.AllLists.tp_ID
                            WHERE (dbo.AllUserData.tp_DeleteTransactionId = 0)) AS DiskUsedAllUserData, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ComMd.Size, 0) AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.ComMd INNER JOIN dbo.AllDocs ON dbo.ComMd.SiteId = dbo.AllDocs.SiteId AND dbo.ComMd.DocId = dbo.AllDocs.Id) AS DiskUsedComMd, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ContentTypes.Size, 0) AS BIGINT)), 0) AS DiskUsed
                        FROM dbo.ContentTypes INNER JOIN dbo.Webs ON dbo.ContentTypes.SiteId = dbo.Webs.SiteId
                            AND dbo.ContentTypes.Scope = dbo.Webs.FullUrl) AS DiskUsedContentTypes, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.Personalization.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM
		                dbo.Personalization INNER JOIN
		                dbo.AllDocs ON dbo.Personalization.tp_PageUrlID = dbo.AllDocs.Id) AS DiskUsedPersonalization, 
                    (SELECT ISNULL(SUM(Size), 0) AS DiskUsed FROM dbo.RecycleBin) AS DiskUsedRecycleBin, 
                    (SELECT
		                ISNULL(SUM(CAST(ISNULL(dbo.WebParts.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM
		                dbo.WebParts INNER JOIN
		                dbo.AllDocs ON dbo.WebParts.tp_PageUrlID = dbo.AllDocs.Id) AS DiskUsedWebParts,
                    (SELECT COUNT(BinId) AS InnerCount FROM RecycleBin WHERE (BinId = 1)) AS RecycleBinEndUserCount,
                    (SELECT COUNT(BinId) AS InnerCount FROM RecycleBin WHERE (BinId = 2)) AS RecycleBinSiteCollectionCount";

            // Fill opens the connection if it is closed and closes it again afterwards; if the
            // connection is already open, Fill leaves it open. The using block disposes the
            // adapter but not the shared connection.
            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                // Without this line the command keeps the ADO.NET default of 30 seconds, and these
                // many-subquery scans can exceed that on a large database.
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                // Fill adds the single result row to the table. If the table has no matching
                // columns, Fill creates them from the aliases in the query, such as
                // SiteCollectionCount and DiskUsedWebParts.
                dataAdapter.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// Counts webs by age. The buckets are cumulative rather than disjoint: a web created 45
        /// days ago is counted in Days0 and Days30, but not in Days60 or any later column.
        /// </summary>
        public DataTable ReportTotalSitesCount(DataTable dataTable)
        {
            // Days0 has no date filter, so it counts every web. Each later column counts webs
            // created strictly before NOW minus the given span. { fn NOW() } is the ODBC escape
            // for the server's current time, so ages are measured against the database clock, not
            // the client clock. The span for Months6 is calendar months and the span for Years1
            // and Years2 is calendar years, not fixed day counts.
            String queryString =
                @"SELECT
                    (SELECT COUNT(Title) AS SiteCount 
                        FROM Webs) AS Days0, 
                    (SELECT COUNT(Title) AS SiteCount 
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 30, { fn NOW() }))) AS Days30, 
                    (SELECT COUNT(Title) AS SiteCount 
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 60, { fn NOW() }))) AS Days60, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 90, { fn NOW() }))) AS Days90, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(month, - 6, { fn NOW() }))) AS Months6, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 1, { fn NOW() }))) AS Years1, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 2, { fn NOW() }))) AS Years2";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                // The same timeout rule as in the other reports applies here.
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                dataAdapter.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// Sorts webs into disjoint creation-age bands, unlike the cumulative
        /// ReportTotalSitesCount. Nothing is returned, so the result is read from the table the
        /// caller passed in.
        /// </summary>
        public void ReportNewSitesCount(DataTable dataTable)
        {
            // Days0_30 uses BETWEEN, which includes both ends. The next band is bounded by <
            // NOW-30, so a web created exactly 30 days ago lands only in Days0_30 and is not
            // counted twice. Each later band includes its older edge (>=) and excludes its newer
            // edge (<). Months6_12 starts at 180 days rather than six calendar months. A web with
            // a TimeCreated later than NOW falls in no band.
            String queryString =
                @"SELECT
                    (SELECT COUNT(Title) AS SiteCount 
                        FROM Webs WHERE (TimeCreated BETWEEN DATEADD(day, - 30, { fn NOW() }) AND { fn NOW() })) AS Days0_30, 
                    (SELECT COUNT(Title) AS SiteCount 
                        FROM Webs AS Webs WHERE (TimeCreated >= DATEADD(day, - 60, { fn NOW() })
                            AND TimeCreated < DATEADD(day, - 30, { fn NOW() }))) AS Days31_60, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated >= DATEADD(day, - 90, { fn NOW() })
                            AND TimeCreated < DATEADD(day, - 60, { fn NOW() }))) AS Days61_90, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated >= DATEADD(day, - 180, { fn NOW() })
                            AND TimeCreated < DATEADD(day, - 90, { fn NOW() }))) AS Days91_180, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated >= DATEADD(year, - 1, { fn NOW() })
                            AND TimeCreated < DATEADD(day, - 180, { fn NOW() }))) AS Months6_12, 
		            (SELECT COUNT(Title) AS SiteCount
                        FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 1, { fn NOW() }))) AS Year1Plus";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                // As in the other reports, the one result row is appended to the caller's table.
                dataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Returns one row per distinct WebTemplate value with the number of webs using it. A NULL
        /// WebTemplate forms its own group, and its count is 0 because COUNT of a column ignores
        /// NULLs.
        /// </summary>
        public DataTable ReportWebTemplateCount(DataTable dataTable)
        {
            String queryString =
                @"SELECT WebTemplate AS WebTemplateID, COUNT(WebTemplate) AS WebTemplateCount FROM dbo.Webs GROUP BY WebTemplate";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                dataAdapter.Fill(dataTable);
            }

            return dataTable;
        }

        /// <summary>
        /// Produces the same columns as ReportFarmStats minus the two recycle bin count columns,
        /// and fills the caller's table without returning it.
        /// </summary>
        public void ReportDatabaseStats(DataTable dataTable)
        {
            // ListCount here groups the unmatched join rows by RecycleBin.BinId and keeps only the
            // NULL group. When no list lacks a recycle bin match, that subquery returns no row and
            // the column comes back NULL rather than 0. ItemCount tests RecycleBin_2.BinId IS NULL
            // where ReportFarmStats tests ListItemId; the join conditions are the same three
            // columns in a different order.
            String queryString =
                @"SELECT
                    (SELECT COUNT(OwnerID) AS InnerCount FROM dbo.Sites) AS SiteCollectionCount, 
                    (SELECT COUNT(Title) AS InnerCount FROM dbo.Webs) AS SiteCount, 
                    (SELECT COUNT(dbo.AllLists.tp_Title) AS InnerCount
	                FROM dbo.AllLists LEFT OUTER JOIN dbo.RecycleBin ON 
                        dbo.AllLists.tp_WebId = dbo.RecycleBin.WebId AND dbo.AllLists.tp_ID = dbo.RecycleBin.ListId
	                GROUP BY dbo.RecycleBin.BinId HAVING (dbo.RecycleBin.BinId IS NULL)) AS ListCount, 
                    (SELECT COUNT(DirName) AS DocCount FROM AllDocs WHERE (NOT (Size IS NULL)) AND (DeleteTransactionId = 0)) AS DocCount, 
                    (SELECT COUNT(dbo.AllUserData.tp_ID) AS InnerCount
	                FROM dbo.AllUserData LEFT OUTER JOIN dbo.RecycleBin AS RecycleBin_2 ON 
                        dbo.AllUserData.tp_SiteId = RecycleBin_2.SiteId AND dbo.AllUserData.tp_ListId = RecycleBin_2.ListId AND
                        dbo.AllUserData.tp_ID = RecycleBin_2.ListItemId WHERE (RecycleBin_2.BinId IS NULL)) AS ItemCount, 
                    (SELECT COUNT(UserId) AS InnerCount FROM dbo.ImmedSubscriptions) AS ImmedAlertCount, 
                    (SELECT COUNT(UserId) AS InnerCount FROM dbo.SchedSubscriptions) AS SchedAlertCount, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.AllDocs WHERE (DeleteTransactionId = 0)) AS DiskUsedAllDocs, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs ON dbo.AllDocVersions.Id = dbo.AllDocs.Id AND dbo.AllDocVersions.SiteId = dbo.AllDocs.SiteId AND dbo.AllDocs.IsCurrentVersion = 1
                        WHERE (dbo.AllDocVersions.DeleteTransactionId = 0)) AS DiskUsedAllDocVersions, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllUserData.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.AllUserData INNER JOIN dbo.AllLists ON dbo.AllUserData.tp_ListId = dbo.AllLists.tp_ID
                        WHERE (dbo.AllUserData.tp_DeleteTransactionId = 0)) AS DiskUsedAllUserData, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ComMd.Size, 0) AS BIGINT)), 0) AS DiskUsed 
                        FROM dbo.ComMd INNER JOIN dbo.AllDocs ON dbo.ComMd.SiteId = dbo.AllDocs.SiteId AND dbo.ComMd.DocId = dbo.AllDocs.Id) AS DiskUsedComMd, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ContentTypes.Size, 0) AS BIGINT)), 0) AS DiskUsed
                        FROM dbo.ContentTypes INNER JOIN dbo.Webs ON dbo.ContentTypes.SiteId = dbo.Webs.SiteId AND dbo.ContentTypes.Scope = dbo.Webs.FullUrl) AS DiskUsedContentTypes, 
                    (SELECT ISNULL(SUM(CAST(ISNULL(dbo.Personalization.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM
		                dbo.Personalization INNER JOIN dbo.AllDocs ON dbo.Personalization.tp_PageUrlID = dbo.AllDocs.Id) AS DiskUsedPersonalization, 
                    (SELECT ISNULL(SUM(Size), 0) AS DiskUsed FROM dbo.RecycleBin) AS DiskUsedRecycleBin, 
                    (SELECT
		                ISNULL(SUM(CAST(ISNULL(dbo.WebParts.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM
		                dbo.WebParts INNER JOIN dbo.AllDocs ON dbo.WebParts.tp_PageUrlID = dbo.AllDocs.Id) AS DiskUsedWebParts";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                // The result row is appended to the caller's table.
                dataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Groups documents with [Level] = 1 by file extension, giving a count and a byte total per
        /// extension. The rows go into the DataSet table named tableName.
        /// </summary>
        public void ReportDocCompPublished(String tableName, DataSet dataSet)
        {
            // Rows with an empty extension or the value '000' are left out. Under SQL NULL rules,
            // NOT (x = value) is unknown when x is NULL, so rows with a NULL ExtensionForFile or
            // NULL Level also drop out. DiskUsed uses the same per-row formula as DiskUsedAllDocs.
            String queryString =
                @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, 
                    ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed 
                    FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) 
                    AND (NOT (ExtensionForFile = N'000')) GROUP BY ExtensionForFile";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                // Fill with a table name writes into the DataSet table of that name, creating it
                // if the DataSet lacks one. Calling the method twice with the same name appends a
                // second set of rows.
                dataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Does the same as ReportDocCompPublished but over rows whose [Level] is not 1. A row with
        /// a NULL Level therefore appears in neither report.
        /// </summary>
        public void ReportDocCompWorkingDrafts(String tableName, DataSet oDataSet)
        {
            String queryString =
                @"SELECT ExtensionForFile AS FileExtension, COUNT(DirName) AS FileCount, 
                    ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed 
                    FROM dbo.AllDocs AS AllDocs WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) 
                    AND (NOT (ExtensionForFile = N'000')) GROUP BY ExtensionForFile";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                dataAdapter.Fill(oDataSet, tableName);
            }
        }

        /// <summary>
        /// Per-extension totals over document versions. The extension comes from the parent AllDocs
        /// row, matched on Id and SiteId, its current row only (IsCurrentVersion = 1).
        /// </summary>
        public void ReportDocCompVersions(String tableName, DataSet dataSet)
        {
            // FileCount counts joined version rows, so a document with three live versions adds 3
            // to its extension's count. The version size formula has no fixed 152 term, unlike the
            // AllDocs formula.
            String queryString =
                @"SELECT AllDocs.ExtensionForFile AS FileExtension, COUNT(AllDocs.DirName) AS FileCount, 
                    ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1
	                WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N''))
		                AND (NOT (AllDocs.ExtensionForFile = N'000')) GROUP BY AllDocs.ExtensionForFile";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                dataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Groups recycle bin entries by the extension of the document they point to.
        /// </summary>
        public void ReportDocCompRecycleBins(String tableName, DataSet dataSet)
        {
            // The join must match site, web, list and document id, so only recycle bin rows that
            // point at an AllDocs row are reported. DiskUsed sums RecycleBin.Size, not the
            // document's own size columns, and no DeleteTransactionId filter is applied to
            // AllDocs.
            String queryString =
                @"SELECT
                    dbo.AllDocs.ExtensionForFile AS FileExtension, COUNT(dbo.AllDocs.DirName) AS FileCount, 
                    ISNULL(SUM(RecycleBin.Size), 0) AS DiskUsed 
	                FROM dbo.RecycleBin AS RecycleBin INNER JOIN dbo.AllDocs ON RecycleBin.SiteId = dbo.AllDocs.SiteId 
		                AND RecycleBin.WebId = dbo.AllDocs.WebId AND RecycleBin.ListId = dbo.AllDocs.ListId AND
		                RecycleBin.DocId = dbo.AllDocs.Id WHERE (NOT (dbo.AllDocs.ExtensionForFile = N'')) AND (NOT (dbo.AllDocs.ExtensionForFile = N'000'))
	                GROUP BY dbo.AllDocs.ExtensionForFile";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                dataAdapter.Fill(dataSet, tableName);
            }
        }

        /// <summary>
        /// Returns one row with four counts of files whose computed size lies in the closed range
        /// from minSize to maxSize, in bytes. For example, with the range 1024 to 2048, a published
        /// document with Size 1800, MetaInfoSize 100 and a NULL UnVersionedMetaInfoSize computes
        /// 1800 + 100 + 0 + 152 = 2052 and is not counted. If minSize is greater than maxSize,
        /// every count is 0.
        /// </summary>
        public void ReportDocCountBySize(Int64 minSize, Int64 maxSize, DataTable dataTable)
        {
            // Each column applies the same size formula as its matching DiskUsed column elsewhere,
            // so a range report lines up with the per-extension totals.
            String queryString =
                @"SELECT
	                (SELECT
		                COUNT(DirName) AS FileCount
	                FROM
		                dbo.AllDocs AS AllDocs
	                WHERE (DeleteTransactionId = 0) AND ([Level] = 1) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000'))
		                AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize)
		                AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize)) AS PublishedFileCount, 
	                (SELECT
		                COUNT(DirName) AS FileCount
	                FROM
		                dbo.AllDocs AS AllDocs
	                WHERE (DeleteTransactionId = 0) AND (NOT ([Level] = 1)) AND (NOT (ExtensionForFile = N'')) AND (NOT (ExtensionForFile = N'000'))
		                AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 >= @MinSize)
		                AND (ISNULL(Size, 0) + ISNULL(MetaInfoSize, 0) + ISNULL(UnVersionedMetaInfoSize, 0) + 152 <= @MaxSize)) AS WorkingDraftsFileCount, 
	                (SELECT
		                COUNT(AllDocs.DirName) AS FileCount
	                FROM
		                dbo.AllDocVersions INNER JOIN dbo.AllDocs AS AllDocs ON dbo.AllDocVersions.Id = AllDocs.Id AND dbo.AllDocVersions.SiteId =  AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1
	                WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000'))
		                AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) >= @MinSize)
		                AND (ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) <= @MaxSize)) AS VersionsFileCount, 
	                (SELECT
		                COUNT(AllDocs.DirName) AS FileCount
	                FROM
		                dbo.RecycleBin AS RecycleBin INNER JOIN
		                dbo.AllDocs AS AllDocs ON RecycleBin.SiteId = AllDocs.SiteId AND RecycleBin.WebId = AllDocs.WebId AND RecycleBin.ListId = AllDocs.ListId AND RecycleBin.DocId = AllDocs.Id
	                WHERE (NOT (AllDocs.ExtensionForFile = N'')) AND (NOT (AllDocs.ExtensionForFile = N'000'))
		                AND (ISNULL(RecycleBin.Size, 0) >= @MinSize) AND (ISNULL(RecycleBin.Size, 0) <= @MaxSize)) AS RecycleBinsCount";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;
                // Declaring both parameters as BigInt matches the Int64 arguments, so large bounds
                // reach the server without narrowing.
                dataAdapter.SelectCommand.Parameters.Add("@MinSize", System.Data.SqlDbType.BigInt);
                dataAdapter.SelectCommand.Parameters.Add("@MaxSize", System.Data.SqlDbType.BigInt);

                // The values are set after Add by looking the parameters up by name. The names
                // must match the @MinSize and @MaxSize markers in the query text exactly, or the
                // command fails when it runs.
                dataAdapter.SelectCommand.Parameters["@MinSize"].Value = minSize;
                dataAdapter.SelectCommand.Parameters["@MaxSize"].Value = maxSize;

                // The single result row is appended to the caller's table.
                dataAdapter.Fill(dataTable);
            }
        }

        /// <summary>
        /// Builds per-site counts and byte totals for the site collection whose id is siteGuid,
        /// plus user, group and recycle bin counts. The caller's table is filled and returned. An
        /// id that matches no rows yields one row of zeros, because COUNT returns 0 and each SUM is
        /// wrapped in ISNULL.
        /// </summary>
        public DataTable ReportSitesStats(Guid siteGuid, DataTable dataTable)
        {
            // Every subquery filters on the same @SiteGuid, each through whichever table holds the
            // site id. UserInfo rows with tp_DomainGroup 0 are counted as users and rows with 1 as
            // groups. The ItemCount join here matches on site, list and item id.
            String queryString =
                @"SELECT
	                (SELECT COUNT(Title) AS InnerCount
	                FROM dbo.Webs WHERE SiteId = @SiteGuid) AS SiteCount, 
	                (SELECT COUNT(AllLists.tp_Title) AS InnerCount
	                FROM AllLists INNER JOIN Webs ON AllLists.tp_WebId = Webs.Id 
	                LEFT OUTER JOIn RecycleBin ON AllLists.tp_WebId = RecycleBin.WebId AND AllLists.tp_ID = RecycleBin.ListId
	                WHERE (RecycleBin.ListId IS NULL) AND (Webs.SiteId = @SiteGuid)) AS ListCount, 
	                (SELECT COUNT(DirName) AS DocCount FROM AllDocs WHERE (NOT (Size IS NULL)) AND (DeleteTransactionId = 0) AND SiteId = @SiteGuid) AS DocCount, 
	                (SELECT COUNT(dbo.AllUserData.tp_Author) AS InnerCount
	                FROM dbo.AllUserData LEFT OUTER JOIN dbo.RecycleBin AS RecycleBin_2 ON 
	                dbo.AllUserData.tp_SiteId = RecycleBin_2.SiteId AND dbo.AllUserData.tp_ListId = RecycleBin_2.ListId AND
	                dbo.AllUserData.tp_ID = RecycleBin_2.ListItemId
	                WHERE (RecycleBin_2.ListItemId IS NULL) AND (tp_SiteId = @SiteGuid)) AS ItemCount, 
	                (SELECT COUNT(UserId) AS InnerCount FROM dbo.ImmedSubscriptions WHERE SiteId = @SiteGuid) AS ImmedAlertCount, 
	                (SELECT COUNT(UserId) AS InnerCount FROM dbo.SchedSubscriptions WHERE SiteId = @SiteGuid) AS SchedAlertCount, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(Size, 0) AS BIGINT) + CAST(ISNULL(MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) AS DiskUsed 
	                FROM dbo.AllDocs WHERE (DeleteTransactionId = 0) AND SiteId = @SiteGuid) AS DiskUsedAllDocs, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllDocVersions.Size, 0) + ISNULL(dbo.AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM dbo.AllDocVersions INNER JOIN dbo.AllDocs ON dbo.AllDocVersions.Id = dbo.AllDocs.Id AND dbo.AllDocVersions.SiteId = dbo.AllDocs.SiteId AND dbo.AllDocs.IsCurrentVersion = 1
	                WHERE (dbo.AllDocVersions.DeleteTransactionId = 0) AND AllDocs.SiteId = @SiteGuid) AS DiskUsedAllDocVersions, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(dbo.AllUserData.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed 
		                FROM dbo.AllUserData INNER JOIN dbo.AllLists ON dbo.AllUserData.tp_ListId = dbo.AllLists.tp_ID
	                WHERE (dbo.AllUserData.tp_DeleteTransactionId = 0) AND tp_SiteId = @SiteGuid) AS DiskUsedAllUserData, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ComMd.Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM dbo.ComMd INNER JOIN dbo.AllDocs ON dbo.ComMd.SiteId = dbo.AllDocs.SiteId AND dbo.ComMd.DocId = dbo.AllDocs.Id
	                WHERE AlLDocs.SiteId = @SiteGuid) AS DiskUsedComMd, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(dbo.ContentTypes.Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM dbo.ContentTypes INNER JOIN dbo.Webs ON dbo.ContentTypes.SiteId = dbo.Webs.SiteId
	                AND dbo.ContentTypes.Scope = dbo.Webs.FullUrl WHERE ContentTypes.SiteId = @SiteGuid) AS DiskUsedContentTypes, 
	                (SELECT ISNULL(SUM(CAST(ISNULL(dbo.Personalization.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
		                FROM dbo.Personalization INNER JOIN dbo.AllDocs ON dbo.Personalization.tp_PageUrlID = dbo.AllDocs.Id
	                WHERE AllDocs.SiteId = @SiteGuid) AS DiskUsedPersonalization, 
	                (SELECT ISNULL(SUM(Size), 0) AS DiskUsed FROM dbo.RecycleBin WHERE SiteId = @SiteGuid) AS DiskUsedRecycleBin, 
	                (SELECT
		                ISNULL(SUM(CAST(ISNULL(dbo.WebParts.tp_Size, 0) AS BIGINT)), 0) AS DiskUsed
	                FROM
		                dbo.WebParts INNER JOIN dbo.AllDocs ON dbo.WebParts.tp_PageUrlID = dbo.AllDocs.Id
	                WHERE AllDocs.SiteId = @SiteGuid) AS DiskUsedWebParts,
	                (SELECT COUNT(BinId) AS InnerCount 
		                FROM RecycleBin WHERE (BinId = 1) AND SiteId = @SiteGuid) AS RecycleBinEndUserCount,
	                (SELECT COUNT(BinId) AS InnerCount
		                FROM RecycleBin WHERE (BinId = 2) AND SiteId = @SiteGuid) AS RecycleBinSiteCollectionCount,
                    (SELECT COUNT(tp_ID) AS InnerCount
                        FROM UserInfo WHERE (tp_DomainGroup = 0 AND tp_SiteID = @SiteGuid)) AS SecurityUserCount,
                    (SELECT COUNT(tp_ID) AS InnerCount
                        FROM UserInfo WHERE (tp_DomainGroup = 1 AND tp_SiteID = @SiteGuid)) AS SecurityGroupCount,
                    (SELECT COUNT(ID) AS InnerCount
                        FROM Groups WHERE (SiteId = @SiteGuid)) AS SharePointGroupCount";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                // The parameter is typed UniqueIdentifier so that the Guid is compared as a GUID
                // on the server instead of as text.
                dataAdapter.SelectCommand.Parameters.Add("@SiteGuid", System.Data.SqlDbType.UniqueIdentifier);
                dataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                dataAdapter.Fill(dataTable);
            }

            // Returning the same table that was passed in lets a caller chain calls or assign the
            // result directly.
            return dataTable;
        }

        /// <summary>
        /// Is the per-site form of ReportTotalSitesCount: it gives the same cumulative age columns,
        /// restricted to webs whose SiteId equals siteGuid.
        /// </summary>
        public DataTable ReportTotalSitesCount(Guid siteGuid, DataTable dataTable)
        {
            // The site filter is ANDed after the age test in every subquery, including Days0. For
            // example, in a site with webs aged 10, 40 and 400 days, Days0 is 3, Days30 is 2,
            // Days60, Days90, Months6 and Years1 are each 1, and Years2 is 0.
            String queryString =
                @"SELECT
	                (SELECT COUNT(Title) AS SiteCount 
		                FROM Webs WHERE SiteId = @SiteGuid) AS Days0, 
	                (SELECT COUNT(Title) AS SiteCount 
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 30, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Days30, 
	                (SELECT COUNT(Title) AS SiteCount 
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 60, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Days60, 
	                (SELECT COUNT(Title) AS SiteCount
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(day, - 90, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Days90, 
	                (SELECT COUNT(Title) AS SiteCount
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(month, - 6, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Months6, 
	                (SELECT COUNT(Title) AS SiteCount
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 1, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Years1, 
	                (SELECT COUNT(Title) AS SiteCount
		                FROM Webs AS Webs WHERE (TimeCreated < DATEADD(year, - 2, { fn NOW() }))
		                AND SiteId = @SiteGuid) AS Years2";

            using (SqlDataAdapter dataAdapter = new SqlDataAdapter(queryString, this.SqlDataConnection))
            {
                dataAdapter.SelectCommand.CommandTimeout = SqlCommandTimeout;

                dataAdapter.SelectCommand.Parameters.Add("@SiteGuid", System.Data.SqlDbType.UniqueIdentifier);
                // This value is bound before Fill runs, and each subquery reads the same
                // @SiteGuid.
                dataAdapter.SelectCommand.Parameters["@SiteGuid"].Value = siteGuid;

                // The single result row is appended to the caller's table, which is then returned.
                dataAdapter.Fill(dataTable);
            }

            return dataTable;
        }

        #endregion
    }
}
