/*
 * Collects summary figures for one site collection. Identity details come straight from the SPSite
 * object, and totals are summed from every row of the database manager's site statistics query.
 * The constructor runs LoadData, which keeps running totals in local accumulators and copies them
 * into the public properties only after the loop over rows ends. SitesSizeKB and SitesSizeMB are
 * computed on each read from the eight DiskUsed properties, so they follow any later change to
 * those values.
 */
#region Using Directives

using System;
using System.Data;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using Microsoft.SharePoint;

#endregion

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class SitesOverview
    {
        public string Name { get; set; }

        public DateTime DateCreated { get; set; }

        public string WebApplicationName { get; set; }

        public string DatabaseName { get; set; }

        public string QuotaName { get; set; }

        public double QuotaSize { get; set; }

        public double SPEMSize { get; set; }

        public double Bandwidth { get; set; }

        public int SecurityUsersCount { get; set; }

        public int SecurityGroupsCount { get; set; }

        public int SharePointGroupsCount { get; set; }

        /// <summary>
        /// The eight DiskUsed totals are summed as long and are the only inputs to SitesSizeKB and
        /// SitesSizeMB.
        /// </summary>
        public long DiskUsedAllDocs { get; set; }

        public long DiskUsedAllDocVersions { get; set; }

        public long DiskUsedAllUserData { get; set; }

        public long DiskUsedComMd { get; set; }

        public long DiskUsedContentTypes { get; set; }

        public long DiskUsedPersonalization { get; set; }

        public long DiskUsedRecycleBin { get; set; }

        public long DiskUsedWebParts { get; set; }

        public int SiteCount { get; set; }

        public int ListCount { get; set; }

        public int DocumentCount { get; set; }

        public int ItemCount { get; set; }

        /// <summary>
        /// AlertCount combines immediate and scheduled alerts into one number; the two kinds are
        /// not kept apart.
        /// </summary>
        public int AlertCount { get; set; }

        public int RecycleBinEndUserCount { get; set; }

        public int RecycleBinSiteCollectionCount { get; set; }

        /// <summary>
        /// Adds the eight DiskUsed properties as long and then converts the sum to double. For
        /// example, 1000 for all documents, 500 for versions and zero elsewhere gives 1500.
        /// </summary>
        public double SitesSizeKB
        {
            get { return (this.DiskUsedAllDocs + this.DiskUsedAllDocVersions + this.DiskUsedAllUserData + this.DiskUsedComMd + this.DiskUsedContentTypes + this.DiskUsedPersonalization + this.DiskUsedRecycleBin + this.DiskUsedWebParts); }
        }

        /// <summary>
        /// Divides SitesSizeKB by 1024 twice. For example, a sum of 3145728 gives 3.0 and a sum of
        /// 1572864 gives 1.5.
        /// </summary>
        public double SitesSizeMB
        {
            get { return (this.SitesSizeKB / 1024 / 1024); }
        }

        public SitesOverview(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            // DateCreated holds DateTime.MinValue until LoadData replaces it with the root web's
            // creation time.
            this.DateCreated = DateTime.MinValue;

            LoadData(oSite, oDatabaseManager);
        }

        private void LoadData(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            // Name, DateCreated, the web application name and the database name come from the
            // SPSite object itself, not from the query. They are therefore set even when the query
            // returns no rows, but oSite must not be null.
            this.Name = oSite.RootWeb.Title;
            this.DateCreated = oSite.RootWeb.Created;
            this.WebApplicationName = oSite.WebApplication.Name;
            this.DatabaseName = oSite.ContentDatabase.Name;

            using (DataTable dataTable = oDatabaseManager.ReportSitesStats(oSite))
            {
                // Each row's values are read into these locals, and each iteration overwrites
                // them; only the accumulators carry totals across rows.
                int iSiteCount;
                int iListCount;
                int iDocCount;
                int iItemCount;
                int iImmedAlertCount;
                int iSchedAlertCount;
                int iRecycleBinEndUserCount;
                int iRecycleBinSiteCollectionCount;
                int iSecurityUserCount;
                int iSecurityGroupCount;
                int iSharePointGroupCount;
                long iDiskUsedAllDocs;
                long iDiskUsedAllDocVersions;
                long iDiskUsedAllUserData;
                long iDiskUsedComMd;
                long iDiskUsedContentTypes;
                long iDiskUsedPersonalization;
                long iDiskUsedRecycleBin;
                long iDiskUsedWebParts;

                // The accumulators start at zero, so an empty result sets every count and size
                // property to zero. The properties are written only after every row has been read,
                // so an exception while reading a row leaves them at their previous values instead
                // of a partial sum.
                int SiteCountAccumulator = 0;
                int ListCountAccumulator = 0;
                int DocCountAccumulator = 0;
                int ItemCountAccumulator = 0;
                int AlertCountAccumulator = 0;
                int RecycleCountAccumulator = 0;
                int RecycleCollectCountAccumulator = 0;
                int SecurityUserCountAccumulator = 0;
                int SecurityGroupCountAccumulator = 0;
                int SharePointGroupCountAccumulator = 0;
                long DiskUsedAllDocsAccumulator = 0;
                long DiskUsedAllDocVersionsAccumulator = 0;
                long DiskUsedAllUserDataAccumulator = 0;
                long DiskUsedComMdAccumulator = 0;
                long DiskUsedContentTypesAccumulatorAccumulator = 0;
                long DiskUsedPersonalizationAccumulator = 0;
                long DiskUsedRecycleBinAccumulator = 0;
                long DiskUsedWebPartsAccumulator = 0;

                // Each row's values are added to the matching accumulator. Alerts take the sum of
                // the immediate and scheduled columns, so values of 2 and 5 add 7 to AlertCount.
                foreach (DataRow row in dataTable.Rows)
                {
                    iSiteCount = row.GetIntValue("SiteCount");
                    iListCount = row.GetIntValue("ListCount");
                    iDocCount = row.GetIntValue("DocCount");
                    iItemCount = row.GetIntValue("ItemCount");
                    iImmedAlertCount = row.GetIntValue("ImmedAlertCount");
                    iSchedAlertCount = row.GetIntValue("SchedAlertCount");
                    iRecycleBinEndUserCount = row.GetIntValue("RecycleBinEndUserCount");
                    iRecycleBinSiteCollectionCount = row.GetIntValue("RecycleBinSiteCollectionCount");
                    iSecurityUserCount = row.GetIntValue("SecurityUserCount");
                    iSecurityGroupCount = row.GetIntValue("SecurityGroupCount");
                    iSharePointGroupCount = row.GetIntValue("SharePointGroupCount");
                    iDiskUsedAllDocs = row.GetLongValue("DiskUsedAllDocs");
                    iDiskUsedAllDocVersions = row.GetLongValue("DiskUsedAllDocVersions");
                    iDiskUsedAllUserData = row.GetLongValue("DiskUsedAllUserData");
                    iDiskUsedComMd = row.GetLongValue("DiskUsedComMd");
                    iDiskUsedContentTypes = row.GetLongValue("DiskUsedContentTypes");
                    iDiskUsedPersonalization = row.GetLongValue("DiskUsedPersonalization");
                    iDiskUsedRecycleBin = row.GetLongValue("DiskUsedRecycleBin");
                    iDiskUsedWebParts = row.GetLongValue("DiskUsedWebParts");

                    SiteCountAccumulator += iSiteCount;
                    ListCountAccumulator += iListCount;
                    DocCountAccumulator += iDocCount;
                    ItemCountAccumulator += iItemCount;
                    AlertCountAccumulator += (iImmedAlertCount + iSchedAlertCount);
                    RecycleCountAccumulator += iRecycleBinEndUserCount;
                    RecycleCollectCountAccumulator += iRecycleBinSiteCollectionCount;
                    SecurityUserCountAccumulator += iSecurityUserCount;
                    SecurityGroupCountAccumulator += iSecurityGroupCount;
                    SharePointGroupCountAccumulator += iSharePointGroupCount;
                    DiskUsedAllDocsAccumulator += iDiskUsedAllDocs;
                    DiskUsedAllDocVersionsAccumulator += iDiskUsedAllDocVersions;
                    DiskUsedAllUserDataAccumulator += iDiskUsedAllUserData;
                    DiskUsedComMdAccumulator += iDiskUsedComMd;
                    DiskUsedContentTypesAccumulatorAccumulator += iDiskUsedContentTypes;
                    DiskUsedPersonalizationAccumulator += iDiskUsedPersonalization;
                    DiskUsedRecycleBinAccumulator += iDiskUsedRecycleBin;
                    DiskUsedWebPartsAccumulator += iDiskUsedWebParts;
                }

                //Assign remaining values
                this.SiteCount = SiteCountAccumulator;
                this.ListCount = ListCountAccumulator;
                this.DocumentCount = DocCountAccumulator;
                this.ItemCount = ItemCountAccumulator;
                this.AlertCount = AlertCountAccumulator;
                this.RecycleBinEndUserCount = RecycleCountAccumulator;
                this.RecycleBinSiteCollectionCount = RecycleCollectCountAccumulator;
                this.SecurityUsersCount = SecurityUserCountAccumulator;
                this.SecurityGroupsCount = SecurityGroupCountAccumulator;
                this.SharePointGroupsCount = SharePointGroupCountAccumulator;
                this.DiskUsedAllDocs = DiskUsedAllDocsAccumulator;
                this.DiskUsedAllDocVersions = DiskUsedAllDocVersionsAccumulator;
                this.DiskUsedAllUserData = DiskUsedAllUserDataAccumulator;
                this.DiskUsedComMd = DiskUsedComMdAccumulator;
                this.DiskUsedContentTypes = DiskUsedContentTypesAccumulatorAccumulator;
                this.DiskUsedPersonalization = DiskUsedPersonalizationAccumulator;
                this.DiskUsedRecycleBin = DiskUsedRecycleBinAccumulator;
                this.DiskUsedWebParts = DiskUsedWebPartsAccumulator;
            }
        }

        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement node = xmlDoc.CreateElement(strName);
            XmlText value = xmlDoc.CreateTextNode(strValue);
            node.AppendChild(value);
            return node;
        }

        public XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("FarmEnvironmentOverview");
            xmlDoc.AppendChild(root);

            return xmlDoc;
        }
    }
}
