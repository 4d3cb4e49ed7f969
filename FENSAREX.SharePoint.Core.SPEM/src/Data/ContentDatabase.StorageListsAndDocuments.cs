/*
 * Builds and runs storage reports on the content database tables, one grouped per list and one
 * grouped per document, summing sizes for published rows, non-published levels, historical
 * versions and recycle-bin entries. Each method holds four SQL templates and splices the same
 * site-collection filter into each at the [SiteCollectionsFilter] marker. The templates picked by
 * the four flags are then joined with UNION in a fixed order: published, drafts, versions,
 * deleted. The combined text runs as one command whose two parameters, the DefaultUrl value and
 * the minimum size, are shared by every branch. Rows go into the caller's DataTable, and a literal
 * ReportType column tells which branch produced each row.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;


namespace FENSAREX.SharePoint.Core.SPEM.Data
{
  /// <summary>
  /// Represents SharePoint Content database
  /// <para>All SharePoint data is stored in a SQL Server database that is referred to as the content database.</para>
  /// </summary>
  public partial class ContentDatabase : Database
  {
    /// <summary>
    /// Fills dataTable with one row per list and per selected state whose summed byte size reaches
    /// minSize. Each row carries web and list identity, an item count and the size in B, KB, MB and
    /// GB. listSites is handed to GetSiteCollectionsFilter to limit which AllDocs.SiteId values are
    /// read.
    /// </summary>
    public void ReportStorageLists(
      ulong minSize, 
      bool searchStatePublished, 
      bool searchStateDrafts, 
      bool searchStateVersions, 
      bool searchStateDeleted, 
      System.Data.DataTable dataTable, 
      System.Collections.Generic.List<System.Guid> listSites)
    {
      // Published branch: AllDocs rows at Level 1 whose DeleteTransactionId is the empty binary
      // 0x. Each row adds Size, MetaInfoSize and UnVersionedMetaInfoSize, with nulls read as 0,
      // plus 152. The FLOAT sums feed the display columns, while HAVING repeats the sum in BIGINT
      // to compare with the BigInt @MinSize. Example: three documents each with Size 1000,
      // MetaInfoSize 200 and a null UnVersionedMetaInfoSize give 1352 each, so ListSizeB is 4056
      // and ListSizeKB is about 3.96. A minSize of 4000 keeps the list; 5000 drops it.
      string strPublishedItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentpublished.png' AS ReportIcon, 'Published' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) AS ListSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 AS ListSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 AS ListSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ListSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId INNER JOIN AllLists WITH (NOLOCK) ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId WHERE (AllDocs.Level = 1) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, Webs.Title, Webs.FullUrl, AllLists.tp_Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BIGINT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) >= @MinSize) ";
      // Draft branch: the published formula applied to every AllDocs row whose Level is not 1.
      // Each such row adds its own 152, so a document with two non-published rows is counted twice
      // in ItemCount and in the size.
      string strDraftsItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdraft.png' AS ReportIcon, 'Draft' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) AS ListSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 AS ListSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 AS ListSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ListSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId INNER JOIN AllLists WITH (NOLOCK) ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId WHERE (NOT (AllDocs.Level = 1)) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, Webs.Title, Webs.FullUrl, AllLists.tp_Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BIGINT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) >= @MinSize) ";
      // Version branch: sums Size plus MetaInfoSize of AllDocVersions rows with
      // DeleteTransactionId 0, with no 152 added. Each version row is joined to the AllDocs row of
      // the same Id and SiteId marked IsCurrentVersion = 1 to reach its web and list.
      // COUNT(AllDocs.Id) counts joined version rows, not distinct documents. Given one current
      // row per document, two documents with three version rows each report an ItemCount of 6.
      string strVersionsItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentversion.png' AS ReportIcon, 'Version' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) AS ListSizeB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 AS ListSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 / 1024 AS ListSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ListSizeGB FROM AllDocVersions WITH (NOLOCK) INNER JOIN AllDocs WITH (NOLOCK) ON AllDocVersions.Id = AllDocs.Id AND AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId INNER JOIN AllLists WITH (NOLOCK) ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId WHERE (AllDocVersions.DeleteTransactionId = 0) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, Webs.Title, Webs.FullUrl, AllLists.tp_Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) >= @MinSize) ";
      // Deleted branch: sums RecycleBin.Size for recycle-bin rows matched to AllDocs on site, web,
      // list and document Id, and ItemCount counts those matched rows. This template has no WHERE
      // clause of its own, which is why its filter is spliced in with WHERE instead of AND.
      string strDeletedItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdeleted.png' AS ReportIcon, 'Deleted' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(RecycleBin.Size), 0) AS ListSizeB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 AS ListSizeKB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 AS ListSizeMB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 / 1024 AS ListSizeGB FROM RecycleBin WITH (NOLOCK) INNER JOIN AllDocs WITH (NOLOCK) ON RecycleBin.SiteId = AllDocs.SiteId AND RecycleBin.WebId = AllDocs.WebId AND RecycleBin.ListId = AllDocs.ListId AND RecycleBin.DocId = AllDocs.Id INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id INNER JOIN AllLists WITH (NOLOCK) ON AllDocs.WebId = AllLists.tp_WebId AND AllDocs.ListId = AllLists.tp_ID  [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, Webs.Title, Webs.FullUrl, AllLists.tp_Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(RecycleBin.Size), 0) >= @MinSize) ";

      // The filter text is built once and reused in all four templates, so every branch covers the
      // same site collections. It is inserted into the SQL as text, not passed as a parameter.
      string siteCollectionsFilter = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
      // The marker follows the last WHERE condition, so the filter is joined with AND. The
      // parentheses keep any OR inside the filter from binding looser than the conditions before
      // it.
      strPublishedItemsQuery = strPublishedItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      strDraftsItemsQuery = strDraftsItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      strVersionsItemsQuery = strVersionsItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      strDeletedItemsQuery = strDeletedItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", siteCollectionsFilter));

      // Result columns are matched by position across UNION branches, and their names come from
      // the first branch. All four list templates must therefore keep the same 17 columns in the
      // same order with compatible types. Each branch emits a different ReportType literal, and
      // its GROUP BY already makes rows unique, so UNION's duplicate removal drops no rows.
      string sql = "";
      if (searchStatePublished)
      {
        // An empty sql means no earlier branch was chosen, so the first selected template stands
        // alone without a leading UNION.
        if (sql.Length == 0)
        {
          sql = strPublishedItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strPublishedItemsQuery);
        }
      }
      // With published and drafts both set, the result reads "published UNION drafts", and later
      // branches append the same way.
      if (searchStateDrafts)
      {
        if (sql.Length == 0)
        {
          sql = strDraftsItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strDraftsItemsQuery);
        }
      }
      if (searchStateVersions)
      {
        if (sql.Length == 0)
        {
          sql = strVersionsItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strVersionsItemsQuery);
        }
      }
      // Deleted is appended last; its spliced WHERE is part of its own SELECT and does not affect
      // earlier branches.
      if (searchStateDeleted)
      {
        if (sql.Length == 0)
        {
          sql = strDeletedItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strDeletedItemsQuery);
        }
      }
      // Fill opens SqlDataConnection if it is closed and closes it again afterwards; an already
      // open connection is left open.
      using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sql, this.SqlDataConnection))
      {
        // CommandTimeout is in seconds and applies to the whole UNION text, which runs as a single
        // command.
        sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
        // Each parameter is declared once even though every selected branch reads it; SQL Server
        // lets one parameter appear many times in a statement.
        sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
        sqlDataAdapter.SelectCommand.Parameters.Add("@MinSize", System.Data.SqlDbType.BigInt);
        sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
        // minSize is compared in each HAVING against the group's byte total, so 0 keeps every
        // group that has rows.
        sqlDataAdapter.SelectCommand.Parameters["@MinSize"].Value = minSize;
        // Fill adds the result rows to dataTable and creates any missing columns from the first
        // branch's aliases. Rows already in the table stay, and without ORDER BY the row order is
        // not fixed.
        sqlDataAdapter.Fill(dataTable);
      }
    }



    /// <summary>
    /// Same flow as ReportStorageLists, but grouped per document. Each row adds ItemGuid,
    /// ItemDirName, ItemLeafName and ItemFileExtension, reports sizes in ItemSize columns, and has
    /// no item count.
    /// </summary>
    public void ReportStorageDocuments(
      ulong minSize, 
      bool searchStatePublished, 
      bool searchStateDrafts, 
      bool searchStateVersions, 
      bool searchStateDeleted, 
      System.Data.DataTable dataTable, 
      System.Collections.Generic.List<System.Guid> listSites)
    {
      // Grouping on AllDocs.Id together with its path and web columns makes the SUM cover the rows
      // of one document. Example: Size 5000, MetaInfoSize 300, UnVersionedMetaInfoSize 100 gives
      // 5000 + 300 + 100 + 152 = 5552 for ItemSizeB, and 5552 / 1024 = 5.42 for ItemSizeKB.
      string strPublishedItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentpublished.png' AS ReportIcon, 'Published' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, AllDocs.Id AS ItemGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.DirName AS ItemDirName, AllDocs.LeafName AS ItemLeafName, AllDocs.Extension AS ItemFileExtension, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) AS ItemSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 AS ItemSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 AS ItemSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ItemSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN AllLists ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId WHERE (AllDocs.Level = 1) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, AllDocs.DirName, AllDocs.LeafName, AllDocs.Extension, AllLists.tp_Title, Webs.Title, Webs.FullUrl, AllDocs.Id, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BIGINT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) >= @MinSize) ";
      // All non-Level-1 rows of one document that share the grouped columns are summed into one
      // row. Example: two draft rows with Size 2000 and no metadata give (2000 + 152) * 2 = 4304
      // bytes.
      string strDraftsItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdraft.png' AS ReportIcon, 'Draft' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, AllDocs.Id AS ItemGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.DirName AS ItemDirName, AllDocs.LeafName AS ItemLeafName, AllDocs.Extension AS ItemFileExtension, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) AS ItemSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 AS ItemSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 AS ItemSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS FLOAT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS FLOAT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS FLOAT) + CAST(152 AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ItemSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN AllLists ON AllDocs.ListId = AllLists.tp_ID AND AllDocs.WebId = AllLists.tp_WebId INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId WHERE (NOT (AllDocs.Level = 1)) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, AllDocs.DirName, AllDocs.LeafName, AllDocs.Extension, AllLists.tp_Title, Webs.Title, Webs.FullUrl, AllDocs.Id, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BIGINT) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BIGINT) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BIGINT) + CAST(152 AS BIGINT)), 0) >= @MinSize) ";
      // The extension comes from ExtensionForFile here, not Extension, but it still fills the
      // ItemFileExtension position. Every live version row of the document is summed. Example:
      // versions of 1000 and 1200 bytes, each with MetaInfoSize 100, give 2400 bytes.
      string strVersionsItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentversion.png' AS ReportIcon, 'Version' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, AllDocs.Id AS ItemGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.DirName AS ItemDirName, AllDocs.LeafName AS ItemLeafName, AllDocs.ExtensionForFile AS ItemFileExtension, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) AS ItemSizeB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 AS ItemSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 / 1024 AS ItemSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS FLOAT)), 0) / 1024 / 1024 / 1024 AS ItemSizeGB FROM AllDocVersions WITH (NOLOCK) INNER JOIN AllDocs WITH (NOLOCK) ON AllDocVersions.Id = AllDocs.Id AND AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 INNER JOIN Webs WITH (NOLOCK) ON AllDocs.WebId = Webs.Id AND AllDocs.SiteId = Webs.SiteId INNER JOIN AllLists WITH (NOLOCK) ON AllDocs.WebId = AllLists.tp_WebId AND AllDocs.ListId = AllLists.tp_ID WHERE (AllDocVersions.DeleteTransactionId = 0) [SiteCollectionsFilter] GROUP BY AllDocs.ExtensionForFile, AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, AllDocs.Id, AllDocs.DirName, Webs.Title, Webs.FullUrl, AllLists.tp_Title, AllDocs.LeafName, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS BIGINT)), 0) >= @MinSize) ";
      // Sums the RecycleBin.Size of every recycle-bin entry matched to this document. As in the
      // list report, this template has no WHERE clause before the marker.
      string strDeletedItemsQuery = @"SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdeleted.png' AS ReportIcon, 'Deleted' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, AllDocs.ListId AS ListGuid, AllLists.tp_Title AS ListTitle, AllDocs.Id AS ItemGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, AllDocs.DirName AS ItemDirName, AllDocs.LeafName AS ItemLeafName, AllDocs.ExtensionForFile AS ItemFileExtension, ISNULL(SUM(RecycleBin.Size), 0) AS ItemSizeB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 AS ItemSizeKB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 AS ItemSizeMB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 / 1024 AS ItemSizeGB FROM RecycleBin WITH (NOLOCK) INNER JOIN AllDocs WITH (NOLOCK) ON RecycleBin.SiteId = AllDocs.SiteId AND RecycleBin.WebId = AllDocs.WebId AND RecycleBin.ListId = AllDocs.ListId AND RecycleBin.DocId = AllDocs.Id INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id INNER JOIN AllLists ON AllDocs.WebId = AllLists.tp_WebId AND AllDocs.ListId = AllLists.tp_ID  [SiteCollectionsFilter] GROUP BY AllDocs.ExtensionForFile, AllDocs.SiteId, AllDocs.WebId, AllDocs.ListId, AllDocs.Id, AllDocs.DirName, Webs.Title, Webs.FullUrl, AllLists.tp_Title, AllDocs.LeafName, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(RecycleBin.Size), 0) >= @MinSize) ";

      // This builds the same filter as the list report, so both reports cover the same site
      // collections for a given listSites.
      string siteCollectionsFilter = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
      strPublishedItemsQuery = strPublishedItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      strDraftsItemsQuery = strDraftsItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      strVersionsItemsQuery = strVersionsItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", siteCollectionsFilter));
      // WHERE is used here because this template has no condition of its own for AND to extend.
      strDeletedItemsQuery = strDeletedItemsQuery.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", siteCollectionsFilter));

      // Branches are assembled exactly as in the list report. All four document templates share
      // one 20-column layout, and the UNION relies on that layout.
      string sql = "";
      if (searchStatePublished)
      {
        if (sql.Length == 0)
        {
          sql = strPublishedItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strPublishedItemsQuery);
        }
      }
      if (searchStateDrafts)
      {
        if (sql.Length == 0)
        {
          sql = strDraftsItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strDraftsItemsQuery);
        }
      }
      if (searchStateVersions)
      {
        if (sql.Length == 0)
        {
          sql = strVersionsItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strVersionsItemsQuery);
        }
      }
      if (searchStateDeleted)
      {
        if (sql.Length == 0)
        {
          sql = strDeletedItemsQuery;
        }
        else
        {
          sql = string.Format("{0} UNION {1}", sql, strDeletedItemsQuery);
        }
      }
      // Both parameters and the timeout are set the same way as in the list report, and all
      // selected states come back in one round trip.
      using (System.Data.SqlClient.SqlDataAdapter sqlDataAdapter = new System.Data.SqlClient.SqlDataAdapter(sql, this.SqlDataConnection))
      {
        sqlDataAdapter.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
        sqlDataAdapter.SelectCommand.Parameters.Add("@WebAppDefaultUrl", System.Data.SqlDbType.NVarChar);
        sqlDataAdapter.SelectCommand.Parameters.Add("@MinSize", System.Data.SqlDbType.BigInt);
        sqlDataAdapter.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
        sqlDataAdapter.SelectCommand.Parameters["@MinSize"].Value = minSize;
        // Rows are added after any the table already holds, with columns named from the first
        // branch, such as ItemSizeB.
        sqlDataAdapter.Fill(dataTable);
      }
    }

  }
}
