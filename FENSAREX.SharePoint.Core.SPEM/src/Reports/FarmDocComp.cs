/*
 * Turns the document composition data set from DatabaseManager into one summary row per file
 * extension. Four loaders each read one named table from the same data set and merge its rows into
 * a shared dictionary keyed by extension. Each merge adds to the matching category and to the
 * running totals on DocCompRecord. CalcPercentages runs only after all four loaders, because each
 * extension's share of the overall count and size needs the final totals. LoadData then copies the
 * records into CurrentDataTable, which GetXmlDocument serialises.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Document Composition ADO.NET Data Model
    /// </summary>
    [Serializable]
    public class FarmDocComp
    {
        /// <summary>
        /// Filled once by the constructor. It holds one row per distinct file extension found in
        /// any of the four categories.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FarmDocComp"/> class.
        /// </summary>
        public FarmDocComp(DatabaseManager oDatabaseManager)
        {
            LoadData(oDatabaseManager);
        }


        /// <summary>
        /// Adds each row of the named table to the published figures of the record for its
        /// extension, creating the record the first time the extension appears. For example, a row
        /// with FileCount 3 and DiskUsed 600 raises PublishedCount by 3 and PublishedSize by 600,
        /// and raises TotalCount and TotalSize by the same amounts.
        /// </summary>
        private void LoadPublishedData(
            string strDataTableName,
            Dictionary<string, DocCompRecord> oListRecords,
            DataSet oDataSet)
        {

            // The named table must exist in the data set: Tables returns null for an unknown name,
            // and reading Rows then throws. The using block disposes the table once its rows have
            // been read.
            using (DataTable dtSubset = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow dr in dtSubset.Rows)
                {
                    string strFileExtension = dr.GetStringValue("FileExtension");
                    int iFileCount = dr.GetIntValue("FileCount");
                    Int64 iDiskUsed = dr.GetLongValue("DiskUsed");

                    // Keys use the default string comparer, so extensions that differ only in
                    // letter case become separate records.
                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strFileExtension];
                        oDocCompRecord.AddPublishedCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddPublishedSize(iDiskUsed);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();
                        oDocCompRecord.FileExtension = strFileExtension;
                        oDocCompRecord.AddPublishedCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddPublishedSize(iDiskUsed);
                        // A new record starts with zero totals, so after the two Add calls above
                        // its totals equal this row's values.
                        oListRecords.Add(strFileExtension, oDocCompRecord);
                    }
                }
            }
        }


        /// <summary>
        /// Same merge as LoadPublishedData, but into the working draft figures. A record may
        /// already exist from the published pass, in which case its totals grow further.
        /// </summary>
        private void LoadWorkingDraftsData(
            string strDataTableName,
            Dictionary<string, DocCompRecord> oListRecords,
            DataSet oDataSet)
        {
            using (DataTable dtSubset = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow dr in dtSubset.Rows)
                {
                    string strFileExtension = dr.GetStringValue("FileExtension");
                    int iFileCount = dr.GetIntValue("FileCount");
                    Int64 iDiskUsed = dr.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strFileExtension];
                        oDocCompRecord.AddWorkingDraftsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddWorkingDraftsSize(iDiskUsed);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();
                        oDocCompRecord.FileExtension = strFileExtension;
                        oDocCompRecord.AddWorkingDraftsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddWorkingDraftsSize(iDiskUsed);
                        oListRecords.Add(strFileExtension, oDocCompRecord);
                    }
                }
            }
        }


        /// <summary>
        /// Same merge into the version figures, so version files also add to the TotalCount and
        /// TotalSize of their extension.
        /// </summary>
        private void LoadVersionsData(
            string strDataTableName,
            Dictionary<string, DocCompRecord> oListRecords,
            DataSet oDataSet)
        {
            using (DataTable dtSubset = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow dr in dtSubset.Rows)
                {
                    string strFileExtension = dr.GetStringValue("FileExtension");
                    int iFileCount = dr.GetIntValue("FileCount");
                    Int64 iDiskUsed = dr.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strFileExtension];
                        oDocCompRecord.AddVersionsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddVersionsSize(iDiskUsed);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();
                        oDocCompRecord.FileExtension = strFileExtension;
                        oDocCompRecord.AddVersionsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddVersionsSize(iDiskUsed);
                        oListRecords.Add(strFileExtension, oDocCompRecord);
                    }
                }
            }
        }


        /// <summary>
        /// Same merge into the recycle bin figures. This is the last pass before the percentages
        /// are computed.
        /// </summary>
        private void LoadRecycleBinsData(
            string strDataTableName,
            Dictionary<string, DocCompRecord> oListRecords,
            DataSet oDataSet)
        {
            using (DataTable dtSubset = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow dr in dtSubset.Rows)
                {
                    string strFileExtension = dr.GetStringValue("FileExtension");
                    int iFileCount = dr.GetIntValue("FileCount");
                    Int64 iDiskUsed = dr.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oDocCompRecord = oListRecords[strFileExtension];
                        oDocCompRecord.AddRecycleBinsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddRecycleBinsSize(iDiskUsed);
                    }
                    else
                    {
                        DocCompRecord oDocCompRecord = new DocCompRecord();
                        oDocCompRecord.FileExtension = strFileExtension;
                        oDocCompRecord.AddRecycleBinsCount(Convert.ToInt64(iFileCount));
                        oDocCompRecord.AddRecycleBinsSize(iDiskUsed);
                        oListRecords.Add(strFileExtension, oDocCompRecord);
                    }
                }
            }
        }


        /// <summary>
        /// Needs two passes: the first sums every record's totals, and the second divides each
        /// record's totals by those sums. The results are fractions between 0 and 1, not values
        /// scaled by 100.
        /// </summary>
        private void CalcPercentages(Dictionary<string, DocCompRecord> oListRecords)
        {
            Int64 lSumTotalCount = 0;
            Int64 lSumTotalSize = 0;

            foreach (DocCompRecord dc in oListRecords.Values)
            {
                lSumTotalCount = lSumTotalCount + dc.TotalCount;
                lSumTotalSize = lSumTotalSize + dc.TotalSize;
            }

            foreach (DocCompRecord dc in oListRecords.Values)
            {
                // Example: two extensions with totals of 30 and 10 files give a sum of 40, so
                // their shares are 0.75 and 0.25. When a sum is zero, the double division yields
                // NaN instead of throwing. An empty dictionary leaves both loops idle.
                double dblPercentageCount = (Convert.ToDouble(dc.TotalCount) / Convert.ToDouble(lSumTotalCount));
                double dblPercentageSize = (Convert.ToDouble(dc.TotalSize) / Convert.ToDouble(lSumTotalSize));

                dc.PercentageCount = dblPercentageCount;
                dc.PercentageSize = dblPercentageSize;
            }
        }


        /// <summary>
        /// The four loaders must all run before CalcPercentages, and the percentages must be set
        /// before the rows are written, because each step reads totals produced by the earlier
        /// ones. The data set is disposed when the method returns, after its figures have been
        /// copied into records.
        /// </summary>
        private void LoadData(DatabaseManager oDatabaseManager)
        {
            using (DataSet oDataSetBuffer = oDatabaseManager.ReportDocComp())
            {
                // Created with capacity 0 and grown as extensions are found; all four loaders
                // share this one instance.
                Dictionary<string, DocCompRecord> oListRecords = new Dictionary<string, DocCompRecord>(0);

                LoadPublishedData("SPEMDocCompPublished", oListRecords, oDataSetBuffer);
                LoadWorkingDraftsData("SPEMDocCompWorkingDrafts", oListRecords, oDataSetBuffer);
                LoadVersionsData("SPEMDocCompVersions", oListRecords, oDataSetBuffer);
                LoadRecycleBinsData("SPEMDocCompRecycleBins", oListRecords, oDataSetBuffer);

                CalcPercentages(oListRecords);

                CurrentDataTable = new DataTable("ReportData");
                CurrentDataTable.Columns.Add("IconUrl", typeof(string));
                CurrentDataTable.Columns.Add("FileExtension", typeof(string));
                CurrentDataTable.Columns.Add("PercentageCount", typeof(Double));
                CurrentDataTable.Columns.Add("PercentageSize", typeof(Double));
                CurrentDataTable.Columns.Add("TotalCount", typeof(Int64));
                CurrentDataTable.Columns.Add("TotalSize", typeof(Int64));
                CurrentDataTable.Columns.Add("PublishedCount", typeof(Int64));
                CurrentDataTable.Columns.Add("PublishedSize", typeof(Int64));
                CurrentDataTable.Columns.Add("WorkingDraftsCount", typeof(Int64));
                CurrentDataTable.Columns.Add("WorkingDraftsSize", typeof(Int64));
                CurrentDataTable.Columns.Add("VersionsCount", typeof(Int64));
                CurrentDataTable.Columns.Add("VersionsSize", typeof(Int64));
                CurrentDataTable.Columns.Add("RecycleBinsCount", typeof(Int64));
                CurrentDataTable.Columns.Add("RecycleBinsSize", typeof(Int64));

                // Rows are written in the dictionary's enumeration order; nothing here sorts them.
                foreach (DocCompRecord dc in oListRecords.Values)
                {
                    DataRow dr = CurrentDataTable.NewRow();
                    dr["FileExtension"] = dc.FileExtension;
                    dr["PercentageCount"] = dc.PercentageCount;
                    dr["PercentageSize"] = dc.PercentageSize;
                    dr["TotalCount"] = dc.TotalCount;
                    dr["TotalSize"] = dc.TotalSize;
                    dr["PublishedCount"] = dc.PublishedCount;
                    dr["PublishedSize"] = dc.PublishedSize;
                    dr["WorkingDraftsCount"] = dc.WorkingDraftsCount;
                    dr["WorkingDraftsSize"] = dc.WorkingDraftsSize;
                    dr["VersionsCount"] = dc.VersionsCount;
                    dr["VersionsSize"] = dc.VersionsSize;
                    dr["RecycleBinsCount"] = dc.RecycleBinsCount;
                    dr["RecycleBinsSize"] = dc.RecycleBinsSize;
                    string fileExtension = dc.FileExtension;
                    // IconUrl is filled from the record's extension. It stays in the table but is
                    // not written by GetXmlDocument.
                    dr["IconUrl"] = fileExtension.GetFileExtensionIconUrl();
                    CurrentDataTable.Rows.Add(dr);
                }
            }
        }


        /// <summary>
        /// Wraps one value in an element named strName; the caller attaches the returned element.
        /// </summary>
        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement xmlNode = xmlDoc.CreateElement(strName);
            XmlText xmlText = xmlDoc.CreateTextNode(strValue);
            xmlNode.AppendChild(xmlText);
            return xmlNode;
        }


        /// <summary>
        /// Builds a fresh document from CurrentDataTable with one DocumentCompositionSizing element
        /// per row. Only the extension and the ten count and size figures are written; IconUrl and
        /// both percentage columns are left out of the XML.
        /// </summary>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRootNode = xmlDoc.CreateElement("DocumentCompositionSizings");
            xmlDoc.AppendChild(xmlRootNode);

            foreach (DataRow dr in CurrentDataTable.Rows)
            {
                string strFileExtension = dr.GetStringValue("FileExtension");
                Int64 lTotalCount = dr.GetLongValue("TotalCount");
                Int64 lTotalSize = dr.GetLongValue("TotalSize");
                Int64 lPublishedCount = dr.GetLongValue("PublishedCount");
                Int64 lPublishedSize = dr.GetLongValue("PublishedSize");
                Int64 lWorkingDraftsCount = dr.GetLongValue("WorkingDraftsCount");
                Int64 lWorkingDraftsSize = dr.GetLongValue("WorkingDraftsSize");
                Int64 lVersionsCount = dr.GetLongValue("VersionsCount");
                Int64 lVersionsSize = dr.GetLongValue("VersionsSize");
                Int64 lRecycleBinsCount = dr.GetLongValue("RecycleBinsCount");
                Int64 lRecycleBinsSize = dr.GetLongValue("RecycleBinsSize");

                XmlElement xmlNode = xmlDoc.CreateElement("DocumentCompositionSizing");
                xmlRootNode.AppendChild(xmlNode);

                xmlNode.AppendChild(CreateValueNode("FileExtension", strFileExtension, xmlDoc));
                // Numbers are written with Int64.ToString, which gives plain digits without
                // grouping separators.
                xmlNode.AppendChild(CreateValueNode("TotalCount", lTotalCount.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("TotalSize", lTotalSize.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("PublishedCount", lPublishedCount.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("PublishedSize", lPublishedSize.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("WorkingDraftsCount", lWorkingDraftsCount.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("WorkingDraftsSize", lWorkingDraftsSize.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("VersionsCount", lVersionsCount.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("VersionsSize", lVersionsSize.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("RecycleBinsCount", lRecycleBinsCount.ToString(), xmlDoc));
                xmlNode.AppendChild(CreateValueNode("RecycleBinsSize", lRecycleBinsSize.ToString(), xmlDoc));
            }

            return xmlDoc;
        }
    }
}
