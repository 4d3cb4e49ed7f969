/*
 * Gathers a snapshot of a single web. The constructor reads titles and names from the SPWeb and
 * its site collection, then adds up every row of the DatabaseManager.ReportSiteStats table into
 * count and disk-usage properties. It finishes by tallying the web's users and groups. SiteSizeKB
 * and SiteSizeMB are recomputed on every read from the eight disk-usage properties, so they follow
 * any later assignment through the public setters; nothing reloads from SharePoint after
 * construction.
 */
using System;
using Microsoft.SharePoint;
using System.Data;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class SiteOverview
    {

        public string Name { get; set; }
        public DateTime DateCreated { get; set; }
        public string SiteCollectionName { get; set; }
        public string WebApplicationName { get; set; }
        public string DatabaseName { get; set; }
        public double SPEMSize { get; set; }

        /// <summary>
        /// These three are filled at the end of LoadData from the web's user and group collections,
        /// not from the statistics table.
        /// </summary>
        public int SecurityUsersCount { get; set; }
        public int SecurityGroupsCount { get; set; }
        public int SharePointGroupsCount { get; set; }

        /// <summary>
        /// Each is a total over every statistics row, and all eight are the parts that SiteSizeKB
        /// adds up.
        /// </summary>
        public long DiskUsedAllDocs { get; set; }
        public long DiskUsedAllDocVersions { get; set; }
        public long DiskUsedAllUserData { get; set; }
        public long DiskUsedComMd { get; set; }
        public long DiskUsedContentTypes { get; set; }
        public long DiskUsedPersonalization { get; set; }
        public long DiskUsedRecycleBin { get; set; }
        public long DiskUsedWebParts { get; set; }

        public int ListCount { get; set; }
        public int DocumentCount { get; set; }
        public int ItemCount { get; set; }
        public int AlertCount { get; set; }

        public int RecycleBinEndUserCount { get; set; }
        public int RecycleBinSiteCollectionCount { get; set; }

        /// <summary>
        /// Calculates the total filesize of the site, including the recycle bin space.
        /// </summary>
        public double SiteSizeKB
        {
            get
            {
                // Adds the eight totals in long arithmetic and converts the sum to double only on
                // return. For example, 2048 for documents, 1024 for versions and 1024 for the
                // recycle bin give 4096.
                return (DiskUsedAllDocs + DiskUsedAllDocVersions
                + DiskUsedAllUserData + DiskUsedComMd + DiskUsedContentTypes
                + DiskUsedPersonalization + DiskUsedRecycleBin
                + DiskUsedWebParts);
            }
        }

        /// <summary>
        /// Site Size in MB's
        /// </summary>
        public double SiteSizeMB
        {
            get
            {
                // Divides twice by 1024 in floating point, so fractions are kept: a SiteSizeKB of
                // 3145728 gives 3.0, and 1572864 gives 1.5.
                return (SiteSizeKB / 1024 / 1024);
            }
        }


        public SiteOverview(SPWeb   oWeb
                            , DatabaseManager oDatabaseManager)
        {
            DateCreated = DateTime.MinValue;

            LoadData(oWeb, oDatabaseManager);
        }

        private void LoadData(SPWeb oWeb
                                , DatabaseManager oDatabaseManager)
        {
            this.Name = oWeb.Title;
            this.DateCreated = oWeb.Created;

            // These three names come from the parent site collection (its root web's title, its
            // web application and its content database), so every web in one site collection
            // reports the same values here.
            this.SiteCollectionName = oWeb.Site.RootWeb.Title;
            this.WebApplicationName = oWeb.Site.WebApplication.Name;
            this.DatabaseName = oWeb.Site.ContentDatabase.Name;

            // The using block disposes the statistics table only after every total has been copied
            // into a property. An empty table leaves each count and size at zero, since the locals
            // below start at zero.
            DataTable oDataTable = oDatabaseManager.ReportSiteStats(oWeb);
            using (oDataTable)
            {
                int intListCount = 0;
                int intDocCount = 0;
                int intItemCount = 0;
                int intAlertCount = 0;
                int intRecycleBinEndUserCount = 0;
                int intRecycleBinSiteCollectionCount = 0;

                long lngDiskUsedAllDocs = 0;
                long lngDiskUsedAllDocVersions = 0;
                long lngDiskUsedAllUserData = 0;
                long lngDiskUsedComMd = 0;
                long lngDiskUsedContentTypes = 0;
                long lngDiskUsedPersonalization = 0;
                long lngDiskUsedRecycleBin = 0;
                long lngDiskUsedWebParts = 0;

                // Every row is added in, whatever the row count, so the properties hold totals
                // over the whole table rather than the values of any single row.
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    int intListCount1 = oRow.GetIntValue("ListCount");
                    int intDocCount1 = oRow.GetIntValue("DocCount");
                    int intItemCount1 = oRow.GetIntValue("ItemCount");
                    int intImmedAlertCount1 = oRow.GetIntValue("ImmedAlertCount");
                    int intSchedAlertCount1 = oRow.GetIntValue("SchedAlertCount");
                    int intRecycleBinEndUserCount1 = oRow.GetIntValue("RecycleBinEndUserCount");
                    int intRecycleBinSiteCollectionCount1 = oRow.GetIntValue("RecycleBinSiteCollectionCount");

                    long lngDiskUsedAllDocs1 = oRow.GetLongValue("DiskUsedAllDocs");
                    long lngDiskUsedAllDocVersions1 = oRow.GetLongValue("DiskUsedAllDocVersions");
                    long lngDiskUsedAllUserData1 = oRow.GetLongValue("DiskUsedAllUserData");
                    long lngDiskUsedComMd1 = oRow.GetLongValue("DiskUsedComMd");
                    long lngDiskUsedContentTypes1 = oRow.GetLongValue("DiskUsedContentTypes");
                    long lngDiskUsedPersonalization1 = oRow.GetLongValue("DiskUsedPersonalization");
                    long lngDiskUsedRecycleBin1 = oRow.GetLongValue("DiskUsedRecycleBin");
                    long lngDiskUsedWebParts1 = oRow.GetLongValue("DiskUsedWebParts");

                    intListCount = intListCount + intListCount1;
                    intDocCount = intDocCount + intDocCount1;
                    intItemCount = intItemCount + intItemCount1;
                    // Immediate and scheduled alerts are folded into one AlertCount, and the split
                    // between them is not kept. For example, a row with 3 immediate and 2
                    // scheduled alerts adds 5.
                    intAlertCount = intAlertCount + intImmedAlertCount1 + intSchedAlertCount1;
                    intRecycleBinEndUserCount = intRecycleBinEndUserCount + intRecycleBinEndUserCount1;
                    intRecycleBinSiteCollectionCount = intRecycleBinSiteCollectionCount + intRecycleBinSiteCollectionCount1;

                    lngDiskUsedAllDocs = lngDiskUsedAllDocs + lngDiskUsedAllDocs1;
                    lngDiskUsedAllDocVersions = lngDiskUsedAllDocVersions + lngDiskUsedAllDocVersions1;
                    lngDiskUsedAllUserData = lngDiskUsedAllUserData + lngDiskUsedAllUserData1;
                    lngDiskUsedComMd = lngDiskUsedComMd + lngDiskUsedComMd1;
                    lngDiskUsedContentTypes = lngDiskUsedContentTypes + lngDiskUsedContentTypes1;
                    lngDiskUsedPersonalization = lngDiskUsedPersonalization + lngDiskUsedPersonalization1;
                    lngDiskUsedRecycleBin = lngDiskUsedRecycleBin + lngDiskUsedRecycleBin1;
                    lngDiskUsedWebParts = lngDiskUsedWebParts + lngDiskUsedWebParts1;
                }

                this.ListCount = intListCount;
                this.DocumentCount = intDocCount;
                this.ItemCount = intItemCount;
                this.AlertCount = intAlertCount;
                this.RecycleBinEndUserCount = intRecycleBinEndUserCount;
                this.RecycleBinSiteCollectionCount = intRecycleBinSiteCollectionCount;

                this.DiskUsedAllDocs = lngDiskUsedAllDocs;
                this.DiskUsedAllDocVersions = lngDiskUsedAllDocVersions;
                this.DiskUsedAllUserData = lngDiskUsedAllUserData;
                this.DiskUsedComMd = lngDiskUsedComMd;
                this.DiskUsedContentTypes = lngDiskUsedContentTypes;
                this.DiskUsedPersonalization = lngDiskUsedPersonalization;
                this.DiskUsedRecycleBin = lngDiskUsedRecycleBin;
                this.DiskUsedWebParts = lngDiskUsedWebParts;
            }

            // Each entry of the web's Users collection is counted once: a domain group goes to
            // SecurityGroupsCount and anything else to SecurityUsersCount. Both start at the int
            // default of zero and are incremented in place, so running LoadData a second time on
            // the same object would add to the earlier counts.
            foreach (SPUser oUser in oWeb.Users)
            {
                if (oUser.IsDomainGroup)
                    SecurityGroupsCount += 1;
                else
                    SecurityUsersCount += 1;
            }
            // SharePoint groups are counted from the web's Groups collection, separately from the
            // domain groups tallied above.
            SharePointGroupsCount = oWeb.Groups.Count;
        }

        /// <summary>
        /// Builds an element named strName that holds strValue as its text child; the text is
        /// escaped when the document is written.
        /// </summary>
        private XmlElement CreateValueNode(string strName
            , string strValue
            , XmlDocument xmlDoc)
        {
            XmlElement xmlName = xmlDoc.CreateElement(strName);
            XmlText xmlNameText = xmlDoc.CreateTextNode(strValue);
            xmlName.AppendChild(xmlNameText);

            return xmlName;
        }

        public XmlDocument GetXmlDocument()
        {
            // Create the root element
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = xmlDoc.CreateElement("FarmEnvironmentOverview");
            xmlDoc.AppendChild(xmlRoot);

            return xmlDoc;
        }
    }
}
