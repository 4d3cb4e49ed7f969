/*
 * Builds one summary row per web application in the local SharePoint farm and can export those
 * rows as XML. The constructor runs LoadData at once, so CurrentDataTable is filled by the time an
 * instance exists, and GetXmlDocument only reads that table afterwards. For each web application,
 * LoadData has a ContentDatabase object report statistics for each content database into a scratch
 * table. It then sums those rows with -1 values turned into 0, derives total disk use in KB and
 * MB, and adds the result as one row. The site, list, document, item and alert figures come from
 * the database reports, while the database and managed path counts come straight from the web
 * application object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable()]
    public class FarmWebAppsOverview
    {
        /// <summary>
        /// Holds one row per web application. GetXmlDocument reads rows back by the column names
        /// set in LoadData, so renaming a column means changing both places.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        /// <summary>
        /// All loading happens here, querying every content database of every web application.
        /// iSqlCommandTimeout is passed unchanged to each ContentDatabase.
        /// </summary>
        public FarmWebAppsOverview(int iSqlCommandTimeout)
        {
            LoadData(iSqlCommandTimeout);
        }

        /// <summary>
        /// Maps -1 to 0 and returns every other value as is, so a -1 read from a statistics row
        /// adds nothing to the sums. Negative values other than -1 pass through unchanged.
        /// </summary>
        private int VerifyValue(int iValue)
        {
            if (iValue == -1)
            {
                return 0;
            }
            return iValue;
        }

        /// <summary>
        /// Long overload of the same rule, used for the disk-used figures: -1 becomes 0, while 2048
        /// stays 2048.
        /// </summary>
        private long VerifyValue(long iValue)
        {
            if (iValue == -1)
            {
                return 0;
            }
            return iValue;
        }

        private void LoadData(int iSqlCommandTimeout)
        {
            // Each call starts from a new table, so rows from an earlier load are never carried
            // over.
            this.CurrentDataTable = new DataTable("SPEMDataTable");

            // The disk-used columns are long, matching the GetLongValue reads and long sums below.
            // The two totals are double because they result from dividing by 1024.
            this.CurrentDataTable.Columns.Add("IsAdmin", typeof(bool));
            this.CurrentDataTable.Columns.Add("Title", typeof(string));
            this.CurrentDataTable.Columns.Add("DateCreated", typeof(System.DateTime));
            this.CurrentDataTable.Columns.Add("DatabaseCount", typeof(int));
            this.CurrentDataTable.Columns.Add("ManagedPathCount", typeof(int));
            this.CurrentDataTable.Columns.Add("SiteCollectionCount", typeof(int));
            this.CurrentDataTable.Columns.Add("SiteCount", typeof(int));
            this.CurrentDataTable.Columns.Add("ListCount", typeof(int));
            this.CurrentDataTable.Columns.Add("DocumentCount", typeof(int));
            this.CurrentDataTable.Columns.Add("ItemCount", typeof(int));
            this.CurrentDataTable.Columns.Add("AlertCount", typeof(int));
            this.CurrentDataTable.Columns.Add("DiskUsedAllDocs", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedAllDocVersions", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedAllUserData", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedComMd", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedContentTypes", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedPersonalization", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedRecycleBin", typeof(long));
            this.CurrentDataTable.Columns.Add("DiskUsedWebParts", typeof(long));
            this.CurrentDataTable.Columns.Add("TotalDiskUsedKB", typeof(double));
            this.CurrentDataTable.Columns.Add("TotalDiskUsedMB", typeof(double));

            // Each web application in this list yields exactly one row, even when none of its
            // content databases reports anything.
            List<SPWebApplication> oWebApps = SPFarm.Local.GetWebApplications();

            foreach (SPWebApplication oWebApp in oWebApps)
            {
                string iWebAppTitle = oWebApp.DisplayName;
                // The URLs for all five zones are read once per web application and passed, with
                // the display name, to every ContentDatabase built for it.
                string iWebAppDefaultUrl = oWebApp.GetWebAppZoneUrl(SPUrlZone.Default);
                string iWebAppCustomUrl = oWebApp.GetWebAppZoneUrl(SPUrlZone.Custom);
                string iWebAppIntranetUrl = oWebApp.GetWebAppZoneUrl(SPUrlZone.Intranet);
                string iWebAppInternetUrl = oWebApp.GetWebAppZoneUrl(SPUrlZone.Internet);
                string iWebAppExtranetUrl = oWebApp.GetWebAppZoneUrl(SPUrlZone.Extranet);

                // Scratch table that collects what ReportDatabaseStats writes for each content
                // database of this web application. A new one per web application keeps sums from
                // mixing across applications.
                DataTable oDataTable = new DataTable("SPEMDataTable");

                foreach (SPContentDatabase oSPContentDatabase in oWebApp.ContentDatabases)
                {
                    // Any exception from building the ContentDatabase or from the report is caught
                    // by the empty outer catch and ignored. The loop then moves on to the next
                    // database, which contributes no rows to the sums.
                    try
                    {
                        ContentDatabase oContentDatabase = new ContentDatabase(iSqlCommandTimeout, iWebAppTitle, iWebAppDefaultUrl, iWebAppCustomUrl, iWebAppIntranetUrl, 
                            iWebAppInternetUrl, iWebAppExtranetUrl, oSPContentDatabase);

                        RevertToAppPool oRevertToAppPool = new RevertToAppPool();

                        // The identity switch brackets only the stats call. The finally block
                        // returns to impersonating the current user whether ReportDatabaseStats
                        // succeeds or throws.
                        oRevertToAppPool.UseAppPoolIdentity();

                        try
                        {
                            oContentDatabase.ReportDatabaseStats(oDataTable);

                        }
                        catch
                        {
                            // Rethrows after finally has run, so the failure still reaches the
                            // outer catch.
                            throw;
                        }
                        finally
                        {
                            oRevertToAppPool.ReturnToImpersonatingCurrentUser();
                        }

                    }
                    catch
                    {
                    }
                }

                // Running totals for this web application, restarted at zero for each one.
                int iSiteCollectionCount = 0;
                int iSiteCount = 0;
                int iListCount = 0;
                int iDocumentCount = 0;
                int iItemCount = 0;
                int iAlertCount = 0;
                long iDiskUsedAllDocs = 0;
                long iDiskUsedAllDocVersions = 0;
                long iDiskUsedAllUserData = 0;
                long iDiskUsedComMd = 0;
                long iDiskUsedContentTypes = 0;
                long iDiskUsedPersonalization = 0;
                long iDiskUsedRecycleBin = 0;
                long iDiskUsedWebParts = 0;

                // Each row holds one database's statistics. Field names such as DocCount,
                // ImmedAlertCount and SchedAlertCount differ from the output columns they feed.
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    int iTempSiteCollectionCount = oRow.GetIntValue("SiteCollectionCount");
                    int iTempSiteCount = oRow.GetIntValue("SiteCount");
                    int iTempListCount = oRow.GetIntValue("ListCount");
                    int iTempDocCount = oRow.GetIntValue("DocCount");
                    int iTempItemCount = oRow.GetIntValue("ItemCount");
                    int iTempImmedAlertCount = oRow.GetIntValue("ImmedAlertCount");
                    int iTempSchedAlertCount = oRow.GetIntValue("SchedAlertCount");
                    long iTempDiskUsedAllDocs = oRow.GetLongValue("DiskUsedAllDocs");
                    long iTempDiskUsedAllDocVersions = oRow.GetLongValue("DiskUsedAllDocVersions");
                    long iTempDiskUsedAllUserData = oRow.GetLongValue("DiskUsedAllUserData");
                    long iTempDiskUsedComMd = oRow.GetLongValue("DiskUsedComMd");
                    long iTempDiskUsedContentTypes = oRow.GetLongValue("DiskUsedContentTypes");
                    long iTempDiskUsedPersonalization = oRow.GetLongValue("DiskUsedPersonalization");
                    long iTempDiskUsedRecycleBin = oRow.GetLongValue("DiskUsedRecycleBin");
                    long iTempDiskUsedWebParts = oRow.GetLongValue("DiskUsedWebParts");

                    // Normalising before adding keeps a -1 from subtracting: rows with SiteCount 5
                    // and -1 sum to 5, not 4.
                    iTempSiteCollectionCount = VerifyValue(iTempSiteCollectionCount);
                    iTempSiteCount = VerifyValue(iTempSiteCount);
                    iTempListCount = VerifyValue(iTempListCount);
                    iTempDocCount = VerifyValue(iTempDocCount);
                    iTempItemCount = VerifyValue(iTempItemCount);
                    iTempImmedAlertCount = VerifyValue(iTempImmedAlertCount);
                    iTempSchedAlertCount = VerifyValue(iTempSchedAlertCount);
                    iTempDiskUsedAllDocs = VerifyValue(iTempDiskUsedAllDocs);
                    iTempDiskUsedAllDocVersions = VerifyValue(iTempDiskUsedAllDocVersions);
                    iTempDiskUsedAllUserData = VerifyValue(iTempDiskUsedAllUserData);
                    iTempDiskUsedComMd = VerifyValue(iTempDiskUsedComMd);
                    iTempDiskUsedContentTypes = VerifyValue(iTempDiskUsedContentTypes);
                    iTempDiskUsedPersonalization = VerifyValue(iTempDiskUsedPersonalization);
                    iTempDiskUsedRecycleBin = VerifyValue(iTempDiskUsedRecycleBin);
                    iTempDiskUsedWebParts = VerifyValue(iTempDiskUsedWebParts);

                    iSiteCollectionCount += iTempSiteCollectionCount;
                    iSiteCount += iTempSiteCount;
                    iListCount += iTempListCount;
                    iDocumentCount += iTempDocCount;
                    iItemCount += iTempItemCount;
                    // Immediate and scheduled alerts are merged into one AlertCount; for example,
                    // 3 immediate and 2 scheduled add 5.
                    iAlertCount += iTempImmedAlertCount + iTempSchedAlertCount;
                    iDiskUsedAllDocs += iTempDiskUsedAllDocs;
                    iDiskUsedAllDocVersions += iTempDiskUsedAllDocVersions;
                    iDiskUsedAllUserData += iTempDiskUsedAllUserData;
                    iDiskUsedComMd += iTempDiskUsedComMd;
                    iDiskUsedContentTypes += iTempDiskUsedContentTypes;
                    iDiskUsedPersonalization += iTempDiskUsedPersonalization;
                    iDiskUsedRecycleBin += iTempDiskUsedRecycleBin;
                    iDiskUsedWebParts += iTempDiskUsedWebParts;
                }

                // The eight disk-used sums are added as long, then divided by 1024d so the
                // division is done in double. For example, a combined 3,145,728 gives 3072 KB and,
                // below, 3 MB.
                double dblTotalDiskUsedKB = ((iDiskUsedAllDocs + iDiskUsedAllDocVersions + iDiskUsedAllUserData +
                    iDiskUsedComMd + iDiskUsedContentTypes + iDiskUsedPersonalization + iDiskUsedRecycleBin +
                    iDiskUsedWebParts) / 1024d);

                double dblTotalDiskUsedMB = (dblTotalDiskUsedKB / 1024);

                DataRow oNewRow = CurrentDataTable.NewRow();

                // The Central Administration web application is flagged and given a fixed title.
                // Others use oWebApp.Name, not the DisplayName passed to ContentDatabase above.
                if (oWebApp.IsAdministrationWebApplication)
                {
                    oNewRow["IsAdmin"] = true;
                }
                else
                {
                    oNewRow["IsAdmin"] = false;
                }

                if (oWebApp.IsAdministrationWebApplication)
                {
                    oNewRow["Title"] = "SharePoint Central Administration";
                }
                else
                {
                    oNewRow["Title"] = oWebApp.Name;
                }

                oNewRow["DateCreated"] = oWebApp.GetWebApplicationCreatedDate();
                // Counts every content database of the web application, including any whose report
                // failed and so added no rows.
                oNewRow["DatabaseCount"] = oWebApp.ContentDatabases.Count;
                oNewRow["ManagedPathCount"] = oWebApp.Prefixes.Count;
                oNewRow["SiteCollectionCount"] = iSiteCollectionCount;
                oNewRow["SiteCount"] = iSiteCount;
                oNewRow["ListCount"] = iListCount;
                oNewRow["DocumentCount"] = iDocumentCount;
                oNewRow["ItemCount"] = iItemCount;
                oNewRow["AlertCount"] = iAlertCount;
                oNewRow["DiskUsedAllDocs"] = iDiskUsedAllDocs;
                oNewRow["DiskUsedAllDocVersions"] = iDiskUsedAllDocVersions;
                oNewRow["DiskUsedAllUserData"] = iDiskUsedAllUserData;
                oNewRow["DiskUsedComMd"] = iDiskUsedComMd;
                oNewRow["DiskUsedContentTypes"] = iDiskUsedContentTypes;
                oNewRow["DiskUsedPersonalization"] = iDiskUsedPersonalization;
                oNewRow["DiskUsedRecycleBin"] = iDiskUsedRecycleBin;
                oNewRow["DiskUsedWebParts"] = iDiskUsedWebParts;
                oNewRow["TotalDiskUsedKB"] = dblTotalDiskUsedKB;
                // Only the MB figure is rounded to two decimals, while KB keeps full precision.
                // For example, 1536.5 KB gives 1.50049 MB, stored as 1.5.
                oNewRow["TotalDiskUsedMB"] = Math.Round(dblTotalDiskUsedMB, 2);

                CurrentDataTable.Rows.Add(oNewRow);
            }
        }

        /// <summary>
        /// Builds an element with a single text child. Because the value is a text node, characters
        /// such as &lt; or &amp; are escaped when the document is written out.
        /// </summary>
        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement oXmlElement = xmlDoc.CreateElement(strName);
            XmlText oXmlText = xmlDoc.CreateTextNode(strValue);
            oXmlElement.AppendChild(oXmlText);

            return oXmlElement;
        }

        /// <summary>
        /// Produces a FarmWebApplicationSizes root with one FarmWebApplicationSize child per row of
        /// CurrentDataTable, in row order. Each field becomes a child element named after its
        /// column.
        /// </summary>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument oXmlDoc = new XmlDocument();

            XmlElement oWebApps = oXmlDoc.CreateElement("FarmWebApplicationSizes");

            oXmlDoc.AppendChild(oWebApps);

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                // Values are read back through the row extension helpers using the column names
                // set in LoadData, with false given as the fallback for IsAdmin.
                bool bIsAdmin = oRow.GetBoolValue("IsAdmin", false);
                string strTitle = oRow.GetStringValue("Title");
                System.DateTime dtDateCreated = oRow.GetDateTimeValue("DateCreated");
                int iDatabaseCount = oRow.GetIntValue("DatabaseCount");
                int iManagedPathCount = oRow.GetIntValue("ManagedPathCount");
                int iSiteCollectionCount = oRow.GetIntValue("SiteCollectionCount");
                int iSiteCount = oRow.GetIntValue("SiteCount");
                int iListCount = oRow.GetIntValue("ListCount");
                int iDocumentCount = oRow.GetIntValue("DocumentCount");
                int iAlertCount = oRow.GetIntValue("AlertCount");
                long iDiskUsedAllDocs = oRow.GetLongValue("DiskUsedAllDocs");
                long iDiskUsedAllDocVersions = oRow.GetLongValue("DiskUsedAllDocVersions");
                long iDiskUsedAllUserData = oRow.GetLongValue("DiskUsedAllUserData");
                long iDiskUsedComMd = oRow.GetLongValue("DiskUsedComMd");
                long iDiskUsedContentTypes = oRow.GetLongValue("DiskUsedContentTypes");
                long iDiskUsedPersonalization = oRow.GetLongValue("DiskUsedPersonalization");
                long iDiskUsedRecycleBin = oRow.GetLongValue("DiskUsedRecycleBin");
                long iDiskUsedWebParts = oRow.GetLongValue("DiskUsedWebParts");
                double dblTotalDiskUsedKB = oRow.GetDoubleValue("TotalDiskUsedKB");
                double dblTotalDiskUsedMB = oRow.GetDoubleValue("TotalDiskUsedMB");

                XmlElement oWebApp = oXmlDoc.CreateElement("FarmWebApplicationSize");

                // The child is attached to the root before its fields are added. The order of the
                // appends below fixes the element order in the output.
                oWebApps.AppendChild(oWebApp);

                oWebApp.AppendChild(CreateValueNode("IsAdmin", bIsAdmin.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("Title", strTitle, oXmlDoc));
                // ToShortDateString and double.ToString use the current culture, so the date and
                // KB/MB text depend on the caller's thread culture.
                oWebApp.AppendChild(CreateValueNode("DateCreated", dtDateCreated.ToShortDateString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DatabaseCount", iDatabaseCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("ManagedPathCount", iManagedPathCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("SiteCollectionCount", iSiteCollectionCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("SiteCount", iSiteCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("ListCount", iListCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DocumentCount", iDocumentCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("AlertCount", iAlertCount.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedAllDocs", iDiskUsedAllDocs.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedAllDocVersions", iDiskUsedAllDocVersions.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedAllUserData", iDiskUsedAllUserData.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedComMd", iDiskUsedComMd.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedContentTypes", iDiskUsedContentTypes.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedPersonalization", iDiskUsedPersonalization.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedRecycleBin", iDiskUsedRecycleBin.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("DiskUsedWebParts", iDiskUsedWebParts.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("TotalDiskUsedKB", dblTotalDiskUsedKB.ToString(), oXmlDoc));
                oWebApp.AppendChild(CreateValueNode("TotalDiskUsedMB", dblTotalDiskUsedMB.ToString(), oXmlDoc));
            }

            return oXmlDoc;
        }
    }
}
