/*
 * Builds and runs SQL reports of storage used in a SharePoint content database.
 * ReportStorageSiteCollections sums storage per site collection and ReportStorageSites sums it per
 * web. Each method holds four SELECT templates, for published, draft, version and recycle-bin
 * storage, and inserts a site-collection scope expression from GetSiteCollectionsFilter into each
 * one. It then joins the templates chosen by the four flags with UNION and fills the caller's
 * DataTable through a SqlDataAdapter on SqlDataConnection. Both methods use the class members
 * DefaultUrl, SqlCommandTimeout and SqlDataConnection. Within a method every branch returns its
 * columns in the same order, because UNION matches columns by position. Each branch tags its rows
 * with its own ReportType literal and icon path.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Security;
using System.Data.SqlClient;
using System.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ContentDatabase : Database
    {
        #region Public methods

        /// <summary>
        /// Report storage consumed per site collection
        /// </summary>
        /// <param name="minSize">Minimum storage to report on (bytes)</param>
        /// <param name="searchStatePublished">Report on Published storage</param>
        /// <param name="searchStateDrafts">Report on Draft storage</param>
        /// <param name="searchStateVersions">Report on Version storage</param>
        /// <param name="searchStateDeleted">Report on Deleted storage</param>
        /// <param name="dataTable">The populated datatable passed by the service</param>
        /// <param name="listSites">Site collections that exist where scoped</param>
        public void ReportStorageSiteCollections(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable, List<Guid> listSites)
        {
            // Setup the SQL queries

            // Get all items published not in the recycle bin are published and not in its original state
            string squeryPublished = "SELECT @WebAppDefaultUrl AS WebAppUrl, "
                + "'/_layouts/spem/assets/images/documentpublished.png' AS ReportIcon, 'Published' AS ReportType, AllDocs.SiteId AS SiteGuid, "
                + "Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.Id AS WebGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, "
                + "Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) AS SiteCollectionSizeB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 AS SiteCollectionSizeKB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 AS SiteCollectionSizeMB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 / 1024 AS SiteCollectionSizeGB "
                + "FROM AllDocs WITH (NOLOCK) "
                + "INNER JOIN Sites WITH (NOLOCK) ON AllDocs.SiteId = Sites.Id "
                + "INNER JOIN Webs WITH (NOLOCK) ON Sites.RootWebId = Webs.Id AND Sites.Id = Webs.SiteId "
                + "WHERE (AllDocs.Level = 1) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, Webs.Id, Webs.FullUrl, Webs.Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate "
                + "HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BigInt) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BigInt) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BigInt) + CAST(152 AS BigInt)), 0) >= @MinSize) ";

            // Get all items draft not in the recycle bin are not published and either not in its original state or in folder docution libraries
            string squeryDraft = "SELECT @WebAppDefaultUrl AS WebAppUrl, "
                + "'/_layouts/spem/assets/images/documentdraft.png' AS ReportIcon, 'Draft' AS ReportType, AllDocs.SiteId AS SiteGuid, "
                + "Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.Id AS WebGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, "
                + "Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) AS SiteCollectionSizeB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 AS SiteCollectionSizeKB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 AS SiteCollectionSizeMB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 / 1024 AS SiteCollectionSizeGB "
                + "FROM AllDocs WITH (NOLOCK) "
                + "INNER JOIN Sites WITH (NOLOCK) ON AllDocs.SiteId = Sites.Id "
                + "INNER JOIN Webs WITH (NOLOCK) ON Sites.RootWebId = Webs.Id AND Sites.Id = Webs.SiteId "
                + "WHERE (NOT (AllDocs.Level = 1)) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, Webs.Id, Webs.FullUrl, Webs.Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate "
                + "HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BigInt) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BigInt) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BigInt) + CAST(152 AS BigInt)), 0) >= @MinSize) ";

            // Get all items versions
            string squeryVersion = "SELECT @WebAppDefaultUrl AS WebAppUrl, "
                + "'/_layouts/spem/assets/images/documentversion.png' AS ReportIcon, 'Version' AS ReportType, AllDocs.SiteId AS SiteGuid, "
                + "Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.Id AS WebGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, "
                + "Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) AS SiteCollectionSizeB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 AS SiteCollectionSizeKB, "
                + "ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 / 1024 AS SiteCollectionSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 / 1024 / 1024 AS SiteCollectionSizeGB "
                + "FROM AllDocVersions WITH (NOLOCK) "
                + "INNER JOIN AllDocs WITH (NOLOCK) ON AllDocVersions.Id = AllDocs.Id AND AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 "
                + "INNER JOIN Sites WITH (NOLOCK) ON AllDocs.SiteId = Sites.Id "
                + "INNER JOIN Webs WITH (NOLOCK) ON Sites.RootWebId = Webs.Id AND Sites.Id = Webs.SiteId "
                + "WHERE (AllDocVersions.DeleteTransactionId = 0) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, Webs.Id, Webs.FullUrl, Webs.Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate "
                + "HAVING(ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS BigInt)), 0) >= @MinSize) ";

            // Get all items in the recycle bin (recylce bin icon as on the site)
            string squeryDeleted = "SELECT @WebAppDefaultUrl AS WebAppUrl, "
                + "'/_layouts/spem/assets/images/documentdeleted.png' AS ReportIcon, 'Deleted' AS ReportType, AllDocs.SiteId AS SiteGuid, "
                + "Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.Id AS WebGuid, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, "
                + "Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, "
                + "ISNULL(SUM(RecycleBin.Size), 0) AS SiteCollectionSizeB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 AS SiteCollectionSizeKB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 AS SiteCollectionSizeMB, "
                + "ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 / 1024 AS SiteCollectionSizeGB "
                + "FROM RecycleBin WITH (NOLOCK) "
                + "INNER JOIN AllDocs WITH (NOLOCK) ON RecycleBin.SiteId = AllDocs.SiteId AND RecycleBin.WebId = AllDocs.WebId AND RecycleBin.ListId = AllDocs.ListId AND RecycleBin.DocId = AllDocs.Id "
                + "INNER JOIN Sites WITH (NOLOCK) ON AllDocs.SiteId = Sites.Id "
                + "INNER JOIN Webs WITH (NOLOCK) ON Sites.RootWebId = Webs.Id AND Sites.Id = Webs.SiteId "
                + " [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, Webs.Id, Webs.FullUrl, Webs.Title, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate "
                + "HAVING (ISNULL(SUM(RecycleBin.Size), 0) >= @MinSize) ";

            // Get the site collection scoping filter
            string sfilterSites = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
            // The filter is built once against AllDocs.SiteId, which every template joins. It is
            // spliced into each template by plain text replacement of the [SiteCollectionsFilter]
            // marker. The published, draft and version templates already have a WHERE clause, so
            // the expression is appended with AND. The parentheses stop any OR inside the filter
            // from mixing with the conditions before it.
            squeryPublished = squeryPublished.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            squeryDraft = squeryDraft.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            squeryVersion = squeryVersion.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            // The recycle-bin template has no WHERE clause of its own, and its marker follows the
            // last JOIN directly. So here the marker becomes the WHERE clause itself, where an AND
            // would not form valid SQL.
            squeryDeleted = squeryDeleted.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", sfilterSites));

            // Build the search query union based on search results
            string squery = "";
            // Branches are appended in the fixed order published, draft, version, deleted. An
            // empty squery means nothing has been added yet, so the first chosen branch is taken
            // as it is and later ones are joined with UNION. For example, drafts plus deleted
            // gives "draft UNION deleted". If every flag is false, squery is still empty when the
            // adapter is created below.
            if (searchStatePublished == true)
            {
                // UNION, unlike UNION ALL, removes duplicate rows. Rows from different branches
                // can never be equal, because each carries its own ReportType literal. Within one
                // branch, GROUP BY already makes each row unique, so the merge drops nothing.
                if (squery.Length == 0)
                    squery = squeryPublished;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryPublished);
            }
            // Draft storage is the complement of published storage at document level: rows whose
            // Level is anything but 1, with the same DeleteTransactionId test. A document row is
            // therefore counted in at most one of the two branches. A row with a NULL Level falls
            // in neither, since both Level = 1 and NOT (Level = 1) are unknown for NULL.
            if (searchStateDrafts == true)
            {
                if (squery.Length == 0)
                    squery = squeryDraft;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryDraft);
            }
            // Version storage sums AllDocVersions rows joined to the AllDocs row marked
            // IsCurrentVersion = 1. It adds only Size and MetaInfoSize, with no fixed per-row
            // amount. COUNT(AllDocs.Id) runs after the join, so ItemCount gives one count per
            // joined version row rather than one per document.
            if (searchStateVersions == true)
            {
                if (squery.Length == 0)
                    squery = squeryVersion;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryVersion);
            }
            // Deleted storage takes RecycleBin.Size as stored and joins to AllDocs on site, web,
            // list and document id to reach the web columns. A recycle-bin entry with no matching
            // AllDocs row drops out of the inner join and is not counted.
            if (searchStateDeleted == true)
            {
                if (squery.Length == 0)
                    squery = squeryDeleted;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryDeleted);
            }

            // Perform the query and report the values back to the data table for return processing
            using (SqlDataAdapter da = new SqlDataAdapter(squery, this.SqlDataConnection))
            {
                // The timeout comes from the class member SqlCommandTimeout. The whole UNION runs
                // under this one limit, however many branches it has.
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                // Both parameters are declared once and serve every UNION branch, since each
                // template refers to @WebAppDefaultUrl and @MinSize by these names. A new branch
                // must use the same names to share them.
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@MinSize", SqlDbType.BigInt);
                // DefaultUrl is selected as a constant, so every row carries it as WebAppUrl next
                // to the web's FullUrl.
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // Each HAVING clause compares minSize with the sum computed as BigInt, in exact
                // bytes. Example for published storage: two documents of 1,000 and 2,000 bytes
                // with no metadata sizes give (1,000 + 152) + (2,000 + 152) = 3,304. That group is
                // kept for a minSize of 3,000 and dropped for 4,000. BigInt is signed 64-bit, so
                // its maximum is 9,223,372,036,854,775,807, which is below the ulong maximum.
                da.SelectCommand.Parameters["@MinSize"].Value = minSize;
                // Fill appends the result rows to the caller's DataTable and by default adds any
                // columns the table lacks. If SqlDataConnection is closed, Fill opens it and
                // closes it again. In this report the size columns are named SiteCollectionSizeB,
                // KB, MB and GB. They describe the root web, which is reached through
                // Sites.RootWebId.
                da.Fill(dataTable);
            }
        }

        /// <summary>
        /// Report storage consumed per site (web)
        /// </summary>
        /// <param name="minSize">Minimum storage to report on (bytes)</param>
        /// <param name="searchStatePublished">Report on Published storage</param>
        /// <param name="searchStateDrafts">Report on Draft storage</param>
        /// <param name="searchStateVersions">Report on Version storage</param>
        /// <param name="searchStateDeleted">Report on Deleted storage</param>
        /// <param name="dataTable">The populated datatable passed by the service</param>
        /// <param name="listSites">Site collections that exist where scoped</param>
        public void ReportStorageSites(ulong minSize, bool searchStatePublished, bool searchStateDrafts, bool searchStateVersions, bool searchStateDeleted, DataTable dataTable, List<Guid> listSites)
        {
            // Setup the SQL queries

            // Get all items published not in the recycle bin are published and not in its original state
            string squeryPublished = "SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentpublished.png' AS ReportIcon, 'Published' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) AS WebSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 AS WebSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 AS WebSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 / 1024 AS WebSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id WHERE (AllDocs.Level = 1) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, Webs.Title, Webs.FullUrl, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BigInt) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BigInt) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BigInt) + CAST(152 AS BigInt)), 0) >= @MinSize) ";

            // Get all items draft not in the recycle bin are not published and either not in its original state or in folder docution libraries
            string squeryDraft = "SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdraft.png' AS ReportIcon, 'Draft' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float)+ CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) AS WebSizeB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 AS WebSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 AS WebSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS Float) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS Float) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS Float) + CAST(152 AS Float)), 0) / 1024 / 1024 / 1024 AS WebSizeGB FROM AllDocs WITH (NOLOCK) INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id WHERE (NOT (AllDocs.Level = 1)) AND (AllDocs.DeleteTransactionId = 0x) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, Webs.Title, Webs.FullUrl, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocs.Size, 0) AS BigInt) + CAST(ISNULL(AllDocs.MetaInfoSize, 0) AS BigInt) + CAST(ISNULL(AllDocs.UnVersionedMetaInfoSize, 0) AS BigInt) + CAST(152 AS BigInt)), 0) >= @MinSize) ";

            // Get all items versions
            string squeryVersion = "SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentversion.png' AS ReportIcon, 'Version' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) AS WebSizeB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 AS WebSizeKB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 / 1024 AS WebSizeMB, ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS Float)), 0) / 1024 / 1024 / 1024 AS WebSizeGB FROM AllDocVersions WITH (NOLOCK) INNER JOIN AllDocs WITH (NOLOCK) ON AllDocVersions.Id = AllDocs.Id AND AllDocVersions.SiteId = AllDocs.SiteId AND AllDocs.IsCurrentVersion = 1 INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id WHERE (AllDocVersions.DeleteTransactionId = 0) [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, Webs.Title, Webs.FullUrl, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(CAST(ISNULL(AllDocVersions.Size, 0) + ISNULL(AllDocVersions.MetaInfoSize, 0) AS BigInt)), 0) >= @MinSize) ";

            // Get all items in the recycle bin (recylce bin icon as on the site)
            string squeryDeleted = "SELECT @WebAppDefaultUrl AS WebAppUrl, '/_layouts/spem/assets/images/documentdeleted.png' AS ReportIcon, 'Deleted' AS ReportType, AllDocs.SiteId AS SiteGuid, AllDocs.WebId AS WebGuid, Webs.Title AS WebTitle, Webs.FullUrl AS WebFullUrl, Webs.FirstUniqueAncestorWebId AS SecurityWebGuid, Webs.ProvisionConfig AS ConfigID, Webs.WebTemplate AS WebTemplateID, COUNT(AllDocs.Id) AS ItemCount, ISNULL(SUM(RecycleBin.Size), 0) AS WebSizeB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 AS WebSizeKB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 AS WebSizeMB, ISNULL(SUM(RecycleBin.Size), 0) / 1024 / 1024 / 1024 AS WebSizeGB FROM RecycleBin WITH (NOLOCK) INNER JOIN AllDocs ON RecycleBin.SiteId = AllDocs.SiteId AND RecycleBin.WebId = AllDocs.WebId AND RecycleBin.ListId = AllDocs.ListId AND RecycleBin.DocId = AllDocs.Id INNER JOIN Webs WITH (NOLOCK) ON AllDocs.SiteId = Webs.SiteId AND AllDocs.WebId = Webs.Id  [SiteCollectionsFilter] GROUP BY AllDocs.SiteId, AllDocs.WebId, Webs.Title, Webs.FullUrl, Webs.FirstUniqueAncestorWebId, Webs.ProvisionConfig, Webs.WebTemplate HAVING (ISNULL(SUM(RecycleBin.Size), 0) >= @MinSize) ";

            // Get the site collection scoping filter
            string sfilterSites = GetSiteCollectionsFilter("AllDocs.SiteId", listSites);
            // This is the same splice as in the site-collection report. The filter still tests
            // AllDocs.SiteId, so the scope is still set by site collection even though each row is
            // one web.
            squeryPublished = squeryPublished.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            squeryDraft = squeryDraft.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            squeryVersion = squeryVersion.Replace("[SiteCollectionsFilter]", string.Format(" AND ({0})", sfilterSites));
            // As before, the recycle-bin template receives the filter as its WHERE clause, because
            // nothing precedes the marker but the JOINs.
            squeryDeleted = squeryDeleted.Replace("[SiteCollectionsFilter]", string.Format(" WHERE ({0})", sfilterSites));

            // Build the search query union based on search results
            string squery = "";
            // The union is built exactly as in the site-collection report. Here, though, every
            // branch joins Webs on AllDocs.SiteId and AllDocs.WebId, so each row describes the web
            // that holds the documents and not the root web.
            if (searchStatePublished == true)
            {
                if (squery.Length == 0)
                    squery = squeryPublished;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryPublished);
            }
            // Each published or draft row counts Size + MetaInfoSize + UnVersionedMetaInfoSize +
            // 152 bytes, with NULLs read as 0. The KB, MB and GB columns divide the Float sum by
            // 1024 at each step. Example: one document of 10,000 bytes with 500 bytes of
            // MetaInfoSize gives 10,652 B, about 10.40 KB and about 0.0102 MB, reported as
            // WebSizeB, WebSizeKB and WebSizeMB.
            if (searchStateDrafts == true)
            {
                if (squery.Length == 0)
                    squery = squeryDraft;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryDraft);
            }
            // The Float casts feed the display columns. The HAVING clause repeats the sum with
            // BigInt casts, so the comparison with @MinSize works on whole numbers and not on
            // floating-point values.
            if (searchStateVersions == true)
            {
                if (squery.Length == 0)
                    squery = squeryVersion;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryVersion);
            }
            // In this report each recycle-bin entry is credited to the web of its AllDocs row. The
            // site-collection report groups the same entries under the root web's columns.
            if (searchStateDeleted == true)
            {
                if (squery.Length == 0)
                    squery = squeryDeleted;
                else
                    squery = string.Format("{0} UNION {1}", squery, squeryDeleted);
            }

            // Perform the query and report the values back to the data table for return processing
            using (SqlDataAdapter da = new SqlDataAdapter(squery, this.SqlDataConnection))
            {
                // Command setup matches the site-collection report: one timeout and one set of
                // parameters for the whole UNION.
                da.SelectCommand.CommandTimeout = this.SqlCommandTimeout;
                da.SelectCommand.Parameters.Add("@WebAppDefaultUrl", SqlDbType.NVarChar);
                da.SelectCommand.Parameters.Add("@MinSize", SqlDbType.BigInt);
                da.SelectCommand.Parameters["@WebAppDefaultUrl"].Value = this.DefaultUrl;
                // The same minSize threshold applies per web here. A site collection whose webs
                // each fall below minSize produces no rows, even if their total would reach it.
                da.SelectCommand.Parameters["@MinSize"].Value = minSize;
                // In this report WebGuid comes right after SiteGuid and the size columns are named
                // WebSizeB through WebSizeGB. Fill matches columns by name, so a DataTable built
                // for the site-collection report gains new size columns here instead of reusing
                // its own.
                da.Fill(dataTable);
            }
        }

        #endregion
    }
}
