/*
 * Builds a per-file-extension breakdown of document counts and disk use for one site from four
 * result tables returned by DatabaseManager.ReportDocComp. The constructor runs LoadData, which
 * merges the published, working draft, version and recycle bin tables into one DocCompRecord per
 * extension. LoadData then computes each record's share of the overall count and size, and copies
 * the records into CurrentDataTable. GetXmlDocument later turns that table into XML. The four
 * loaders share one dictionary keyed by file extension, so an extension seen in several tables
 * ends up as one record carrying figures from each.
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
    public class SiteDocComp
    {
        /// <summary>
        /// One row per file extension. GetXmlDocument depends on the column names set in LoadData.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        /// <summary>
        /// All querying happens here. oWeb and oDatabaseManager are used only during this call and
        /// are not kept.
        /// </summary>
        public SiteDocComp(SPWeb oWeb, DatabaseManager oDatabaseManager)
        {
            LoadData(oWeb, oDatabaseManager);
        }

        /// <summary>
        /// Merges one result table into the shared dictionary. A known extension gets the row's
        /// count and size through AddPublishedCount and AddPublishedSize, while an unseen one gets
        /// a new record registered under its extension. The DataSet must contain a table with this
        /// name, since the Tables indexer returns null for an unknown name and reading Rows would
        /// then throw.
        /// </summary>
        private void LoadPublishedData(string strDataTableName, Dictionary<string, DocCompRecord> oListRecords, DataSet oDataSet)
        {
            using (DataTable dt = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strExtension = row.GetStringValue("FileExtension");
                    int iCount = row.GetIntValue("FileCount");
                    long iSize = row.GetLongValue("DiskUsed");

                    // The dictionary uses the default ordinal string comparison, so extensions
                    // differing only in case, such as docx and DOCX, become separate records.
                    if (oListRecords.ContainsKey(strExtension) == true)
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strExtension];

                        // FileCount is read as int and widened with Convert.ToInt64 to match the
                        // record's long counters.
                        oDocCompRecord.AddPublishedCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddPublishedSize(iSize);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();

                        oDocCompRecord.FileExtension = strExtension;
                        oDocCompRecord.AddPublishedCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddPublishedSize(iSize);

                        oListRecords.Add(strExtension, oDocCompRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge as LoadPublishedData, but it feeds each record's working draft count and
        /// size.
        /// </summary>
        private void LoadWorkingDraftsData(string strDataTableName, Dictionary<string, DocCompRecord> oListRecords, DataSet oDataSet)
        {
            using (DataTable dt = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strExtension = row.GetStringValue("FileExtension");
                    int iCount = row.GetIntValue("FileCount");
                    long iSize = row.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strExtension) == true)
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strExtension];

                        oDocCompRecord.AddWorkingDraftsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddWorkingDraftsSize(iSize);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();

                        oDocCompRecord.FileExtension = strExtension;
                        oDocCompRecord.AddWorkingDraftsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddWorkingDraftsSize(iSize);

                        oListRecords.Add(strExtension, oDocCompRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge, feeding each record's version count and size.
        /// </summary>
        private void LoadVersionsData(string strDataTableName, Dictionary<string, DocCompRecord> oListRecords, DataSet oDataSet)
        {
            using (DataTable dt = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strExtension = row.GetStringValue("FileExtension");
                    int iCount = row.GetIntValue("FileCount");
                    long iSize = row.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strExtension) == true)
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strExtension];

                        oDocCompRecord.AddVersionsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddVersionsSize(iSize);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();

                        oDocCompRecord.FileExtension = strExtension;
                        oDocCompRecord.AddVersionsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddVersionsSize(iSize);

                        oListRecords.Add(strExtension, oDocCompRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge, feeding each record's recycle bin count and size. An extension found only
        /// here still gets a record and a row in the report.
        /// </summary>
        private void LoadRecycleBinsData(string strDataTableName, Dictionary<string, DocCompRecord> oListRecords, DataSet oDataSet)
        {
            using (DataTable dt = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow row in dt.Rows)
                {
                    string strExtension = row.GetStringValue("FileExtension");
                    int iCount = row.GetIntValue("FileCount");
                    long iSize = row.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strExtension) == true)
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strExtension];

                        oDocCompRecord.AddRecycleBinsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddRecycleBinsSize(iSize);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();

                        oDocCompRecord.FileExtension = strExtension;
                        oDocCompRecord.AddRecycleBinsCount(Convert.ToInt64(iCount));
                        oDocCompRecord.AddRecycleBinsSize(iSize);

                        oListRecords.Add(strExtension, oDocCompRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes. The first sums TotalCount and TotalSize over all records, and the
        /// second stores each record's share as a fraction between 0 and 1, not multiplied by 100.
        /// For example, extensions with TotalCount 30 and 70 get PercentageCount 0.3 and 0.7. If a
        /// grand total is zero, the double division yields NaN or infinity instead of throwing.
        /// </summary>
        private void CalcPercentages(Dictionary<string, DocCompRecord> oListRecords)
        {
            long iTotalCount = 0;
            long iTotalSize = 0;

            // Grand totals accumulate in long.
            foreach (DocCompRecord oDocCompRecord in oListRecords.Values)
            {
                iTotalCount += oDocCompRecord.TotalCount;
                iTotalSize += oDocCompRecord.TotalSize;
            }

            foreach (DocCompRecord oDocCompRecord in oListRecords.Values)
            {
                double dblPercentCount = (Convert.ToDouble(oDocCompRecord.TotalCount) / Convert.ToDouble(iTotalCount));
                double dblPercentSize = (Convert.ToDouble(oDocCompRecord.TotalSize) / Convert.ToDouble(iTotalSize));

                oDocCompRecord.PercentageCount = dblPercentCount;
                oDocCompRecord.PercentageSize = dblPercentSize;
            }
        }

        private void LoadData(SPWeb oWeb, DatabaseManager oDatabaseManager)
        {
            // The DataSet is disposed when this block ends, after all four tables have been read
            // into records.
            using (DataSet oDataSet = oDatabaseManager.ReportDocComp(oWeb))
            {
                // Starts with capacity 0 and grows as extensions are added.
                Dictionary<string, DocCompRecord> oListRecords = new Dictionary<string, DocCompRecord>(0);

                // Each loader only calls its own category's Add methods, so running the four in
                // another order creates the same set of extension records.
                LoadPublishedData("SPEMDocCompPublished", oListRecords, oDataSet);

                LoadWorkingDraftsData("SPEMDocCompWorkingDrafts", oListRecords, oDataSet);

                LoadVersionsData("SPEMDocCompVersions", oListRecords, oDataSet);

                LoadRecycleBinsData("SPEMDocCompRecycleBins", oListRecords, oDataSet);

                // Must run after all four loaders, because the shares depend on every record's
                // final TotalCount and TotalSize.
                CalcPercentages(oListRecords);

                this.CurrentDataTable = new DataTable("ReportData");

                this.CurrentDataTable.Columns.Add("IconUrl", typeof(string));
                this.CurrentDataTable.Columns.Add("FileExtension", typeof(string));
                this.CurrentDataTable.Columns.Add("PercentageCount", typeof(double));
                this.CurrentDataTable.Columns.Add("PercentageSize", typeof(double));
                this.CurrentDataTable.Columns.Add("TotalCount", typeof(long));
                this.CurrentDataTable.Columns.Add("TotalSize", typeof(long));
                this.CurrentDataTable.Columns.Add("PublishedCount", typeof(long));
                this.CurrentDataTable.Columns.Add("PublishedSize", typeof(long));
                this.CurrentDataTable.Columns.Add("WorkingDraftsCount", typeof(long));
                this.CurrentDataTable.Columns.Add("WorkingDraftsSize", typeof(long));
                this.CurrentDataTable.Columns.Add("VersionsCount", typeof(long));
                this.CurrentDataTable.Columns.Add("VersionsSize", typeof(long));
                this.CurrentDataTable.Columns.Add("RecycleBinsCount", typeof(long));
                this.CurrentDataTable.Columns.Add("RecycleBinsSize", typeof(long));

                // Row order follows the dictionary's enumeration of its values; no sorting is
                // applied.
                foreach (DocCompRecord oDocCompRecord in oListRecords.Values)
                {
                    DataRow oRow = CurrentDataTable.NewRow();

                    oRow["FileExtension"] = oDocCompRecord.FileExtension;
                    oRow["PercentageCount"] = oDocCompRecord.PercentageCount;
                    oRow["PercentageSize"] = oDocCompRecord.PercentageSize;
                    oRow["TotalCount"] = oDocCompRecord.TotalCount;
                    oRow["TotalSize"] = oDocCompRecord.TotalSize;
                    oRow["PublishedCount"] = oDocCompRecord.PublishedCount;
                    oRow["PublishedSize"] = oDocCompRecord.PublishedSize;
                    oRow["WorkingDraftsCount"] = oDocCompRecord.WorkingDraftsCount;
                    oRow["WorkingDraftsSize"] = oDocCompRecord.WorkingDraftsSize;
                    oRow["VersionsCount"] = oDocCompRecord.VersionsCount;
                    oRow["VersionsSize"] = oDocCompRecord.VersionsSize;
                    oRow["RecycleBinsCount"] = oDocCompRecord.RecycleBinsCount;
                    oRow["RecycleBinsSize"] = oDocCompRecord.RecycleBinsSize;

                    string strFileExt = oDocCompRecord.FileExtension;

                    // The icon URL is derived from the extension string alone.
                    oRow["IconUrl"] = strFileExt.GetFileExtensionIconUrl();

                    CurrentDataTable.Rows.Add(oRow);
                }
            }
        }

        /// <summary>
        /// Builds one element whose only child is a text node holding strValue, so special
        /// characters are escaped on output.
        /// </summary>
        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement oXmlElement = xmlDoc.CreateElement(strName);
            XmlText oXmlText = xmlDoc.CreateTextNode(strValue);
            oXmlElement.AppendChild(oXmlText);

            return oXmlElement;
        }

        /// <summary>
        /// Produces a DocumentCompositionSizings root with one DocumentCompositionSizing child per
        /// table row. Only the extension, totals and per-category counts and sizes are written;
        /// IconUrl and the two percentage columns stay in CurrentDataTable.
        /// </summary>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument oXmlDoc = new XmlDocument();

            XmlElement xmlSPEMDocCompXml = oXmlDoc.CreateElement("DocumentCompositionSizings");

            oXmlDoc.AppendChild(xmlSPEMDocCompXml);

            foreach (DataRow oRow in CurrentDataTable.Rows)
            {
                string strExtension = oRow.GetStringValue("FileExtension");
                long iTotalCount = oRow.GetLongValue("TotalCount");
                long iTotalSize = oRow.GetLongValue("TotalSize");
                long iPublishedCount = oRow.GetLongValue("PublishedCount");
                long iPublishedSize = oRow.GetLongValue("PublishedSize");
                long iWorkingDraftsCount = oRow.GetLongValue("WorkingDraftsCount");
                long iWorkingDraftsSize = oRow.GetLongValue("WorkingDraftsSize");
                long iVersionsCount = oRow.GetLongValue("VersionsCount");
                long iVersionsSize = oRow.GetLongValue("VersionsSize");
                long iRecycleBinsCount = oRow.GetLongValue("RecycleBinsCount");
                long iRecycleBinsSize = oRow.GetLongValue("RecycleBinsSize");

                XmlElement xmlSPEMDocComp = oXmlDoc.CreateElement("DocumentCompositionSizing");

                // The child is attached to the root before its fields are added. The order of the
                // appends below fixes the element order.
                xmlSPEMDocCompXml.AppendChild(xmlSPEMDocComp);

                xmlSPEMDocComp.AppendChild(CreateValueNode("FileExtension", strExtension, oXmlDoc));
                // Long values are written with ToString(), giving plain digits without grouping
                // separators.
                xmlSPEMDocComp.AppendChild(CreateValueNode("TotalCount", iTotalCount.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("TotalSize", iTotalSize.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("PublishedCount", iPublishedCount.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("PublishedSize", iPublishedSize.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("WorkingDraftsCount", iWorkingDraftsCount.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("WorkingDraftsSize", iWorkingDraftsSize.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("VersionsCount", iVersionsCount.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("VersionsSize", iVersionsSize.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("RecycleBinsCount", iRecycleBinsCount.ToString(), oXmlDoc));
                xmlSPEMDocComp.AppendChild(CreateValueNode("RecycleBinsSize", iRecycleBinsSize.ToString(), oXmlDoc));
            }

            return oXmlDoc;
        }
    }
}
