/*
 * Builds a per-file-extension breakdown of one site collection's documents. LoadData gets a
 * DataSet from DatabaseManager.ReportDocComp and passes four of its named tables (published files,
 * working drafts, versions and recycle bins) through four loaders. The loaders merge rows into one
 * dictionary keyed by extension, so an extension found in several tables ends up as one
 * DocCompRecord. CalcPercentages then sets each record's share of the grand totals. The records
 * are copied into CurrentDataTable along with an icon URL, and GetXmlDocument serialises that
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class SitesDocComp
    {
        /// <summary>
        /// LoadData sets this to a 14-column table with one row per distinct extension;
        /// GetXmlDocument reads it by column name.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        public SitesDocComp(SPSite oSite
            , DatabaseManager oDatabaseManager)
        {
            LoadData(oSite, oDatabaseManager);
        }

        /// <summary>
        /// Merges the published-file rows into oListRecords. An extension already present has its
        /// count and size added to; a new extension gets a fresh record stored under that key. The
        /// key is the raw FileExtension string under the dictionary's default ordinal,
        /// case-sensitive comparison, so "DOCX" and "docx" become separate records. For example,
        /// rows docx 3/300 and pdf 1/50 create or extend two records.
        /// </summary>
        private void LoadPublishedData(string strDataTableName
            , Dictionary<string, DocCompRecord> oListRecords
            , DataSet oDataSet)
        {
            
            // The named table must exist in the set, because the indexer returns null for an
            // unknown name and the loop would then throw. The using block disposes the table once
            // its rows are merged.
            using (DataTable oDataTable = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    string strFileExtension = oRow.GetStringValue("FileExtension");
                    // FileCount is read as an int and widened with Convert.ToInt64 before it is
                    // added to the record.
                    int intCount = oRow.GetIntValue("FileCount");
                    long lngSize = oRow.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oRecord = oListRecords[strFileExtension];
                        oRecord.AddPublishedCount(Convert.ToInt64(intCount));
                        oRecord.AddPublishedSize(lngSize);
                    }
                    else
                    {
                        DocCompRecord oRecord = new DocCompRecord();
                        oRecord.FileExtension = strFileExtension;
                        oRecord.AddPublishedCount(Convert.ToInt64(intCount));
                        oRecord.AddPublishedSize(lngSize);
                        oListRecords.Add(strFileExtension, oRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge as LoadPublishedData, but into the working-drafts count and size. A record
        /// first created here holds only working-draft values, as for an extension that appears
        /// only among drafts.
        /// </summary>
        private void LoadWorkingDraftsData(string strDataTableName
            , Dictionary<string, DocCompRecord> oListRecords
            , DataSet oDataSet)
        {

            using (DataTable oDataTable = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    string strFileExtension = oRow.GetStringValue("FileExtension");
                    int intCount = oRow.GetIntValue("FileCount");
                    long lngSize = oRow.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oRecord = oListRecords[strFileExtension];
                        oRecord.AddWorkingDraftsCount(Convert.ToInt64(intCount));
                        oRecord.AddWorkingDraftsSize(lngSize);
                    }
                    else
                    {
                        DocCompRecord oRecord = new DocCompRecord();
                        oRecord.FileExtension = strFileExtension;
                        oRecord.AddWorkingDraftsCount(Convert.ToInt64(intCount));
                        oRecord.AddWorkingDraftsSize(lngSize);
                        oListRecords.Add(strFileExtension, oRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge for the versions table. Because each loader only adds to its own category,
        /// the order of the four loaders does not change the values of the merged records.
        /// </summary>
        private void LoadVersionsData(string strDataTableName
            , Dictionary<string, DocCompRecord> oListRecords
            , DataSet oDataSet)
        {
            using (DataTable oDataTable = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    string strFileExtension = oRow.GetStringValue("FileExtension");
                    int intCount = oRow.GetIntValue("FileCount");
                    long lngSize = oRow.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oRecord = oListRecords[strFileExtension];
                        oRecord.AddVersionsCount(Convert.ToInt64(intCount));
                        oRecord.AddVersionsSize(lngSize);
                    }
                    else
                    {
                        DocCompRecord oRecord = new DocCompRecord();
                        oRecord.FileExtension = strFileExtension;
                        oRecord.AddVersionsCount(Convert.ToInt64(intCount));
                        oRecord.AddVersionsSize(lngSize);
                        oListRecords.Add(strFileExtension, oRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Same merge for the recycle-bin table, the last of the four before the shares are
        /// computed.
        /// </summary>
        private void LoadRecycleBinsData(string strDataTableName
            , Dictionary<string, DocCompRecord> oListRecords
            , DataSet oDataSet)
        {

            using (DataTable oDataTable = oDataSet.Tables[strDataTableName])
            {
                foreach (DataRow oRow in oDataTable.Rows)
                {
                    string strFileExtension = oRow.GetStringValue("FileExtension");
                    int intCount = oRow.GetIntValue("FileCount");
                    long lngSize = oRow.GetLongValue("DiskUsed");

                    if (oListRecords.ContainsKey(strFileExtension))
                    {
                        DocCompRecord oRecord = oListRecords[strFileExtension];
                        oRecord.AddRecycleBinsCount(Convert.ToInt64(intCount));
                        oRecord.AddRecycleBinsSize(lngSize);
                    }
                    else
                    {
                        DocCompRecord oRecord = new DocCompRecord();
                        oRecord.FileExtension = strFileExtension;
                        oRecord.AddRecycleBinsCount(Convert.ToInt64(intCount));
                        oRecord.AddRecycleBinsSize(lngSize);
                        oListRecords.Add(strFileExtension, oRecord);
                    }
                }
            }
        }

        /// <summary>
        /// Works in two passes: the first sums TotalCount and TotalSize over all records, and the
        /// second divides each record's totals by those sums. The result is a fraction, not a value
        /// times 100; for example, a record with TotalCount 5 out of a grand total of 20 gets 0.25.
        /// An empty dictionary sets nothing, and a zero grand total makes the double division yield
        /// NaN for 0/0 rather than throw.
        /// </summary>
        private void CalcPercentages(Dictionary<string, DocCompRecord> oListRecords)
        {
            long lngTotalCount = 0;
            long lngTotalSize = 0;

            foreach (DocCompRecord oRecord in oListRecords.Values)
            {
                lngTotalCount = lngTotalCount + oRecord.TotalCount;
                lngTotalSize = lngTotalSize + oRecord.TotalSize;
            }

            foreach (DocCompRecord oRecord in oListRecords.Values)
            {
                // Both operands are converted to double first; with long division, every share
                // below the whole would truncate to 0.
                double dblPercentageCount = Convert.ToDouble(oRecord.TotalCount) / Convert.ToDouble(lngTotalCount);
                double dblPercentageSize = Convert.ToDouble(oRecord.TotalSize) / Convert.ToDouble(lngTotalSize);

                oRecord.PercentageCount = dblPercentageCount;
                oRecord.PercentageSize = dblPercentageSize;
            }
        }

        private void LoadData(SPSite oSite
            , DatabaseManager oDatabaseManager)
        {
            using(DataSet oDataSet = oDatabaseManager.ReportDocComp(oSite))
            {
                // One dictionary is shared by all four loaders, so rows for the same extension
                // from different tables land on the same record.
                Dictionary<string, DocCompRecord> oListRecords = new System.Collections.Generic.Dictionary<string, DocCompRecord>(0);

                // CalcPercentages must follow all four loaders, because it reads the merged
                // totals; running it earlier would leave later additions out of the shares.
                LoadPublishedData("SPEMDocCompPublished", oListRecords, oDataSet);
                LoadWorkingDraftsData("SPEMDocCompWorkingDrafts", oListRecords, oDataSet);
                LoadVersionsData("SPEMDocCompVersions", oListRecords, oDataSet);
                LoadRecycleBinsData("SPEMDocCompRecycleBins", oListRecords, oDataSet);
                CalcPercentages(oListRecords);

                // Cells are filled by column name in the loop below, so this order only sets the
                // table's column order, with IconUrl first.
                CurrentDataTable = new DataTable("ReportData");
                CurrentDataTable.Columns.Add("IconUrl", typeof(string));
                CurrentDataTable.Columns.Add("FileExtension", typeof(string));
                CurrentDataTable.Columns.Add("PercentageCount", typeof(double));
                CurrentDataTable.Columns.Add("PercentageSize", typeof(double));
                CurrentDataTable.Columns.Add("TotalCount", typeof(long));
                CurrentDataTable.Columns.Add("TotalSize", typeof(long));
                CurrentDataTable.Columns.Add("PublishedCount", typeof(long));
                CurrentDataTable.Columns.Add("PublishedSize", typeof(long));
                CurrentDataTable.Columns.Add("WorkingDraftsCount", typeof(long));
                CurrentDataTable.Columns.Add("WorkingDraftsSize", typeof(long));
                CurrentDataTable.Columns.Add("VersionsCount", typeof(long));
                CurrentDataTable.Columns.Add("VersionsSize", typeof(long));
                CurrentDataTable.Columns.Add("RecycleBinsCount", typeof(long));
                CurrentDataTable.Columns.Add("RecycleBinsSize", typeof(long));

                // Adds one row per dictionary entry. Rows follow the Dictionary's enumeration
                // order, which its contract does not define, so sort downstream wherever order
                // matters.
                foreach (DocCompRecord oRecord in oListRecords.Values)
                {
                    DataRow oRow = CurrentDataTable.NewRow();

                    oRow["FileExtension"] = oRecord.FileExtension;
                    oRow["PercentageCount"] = oRecord.PercentageCount;
                    oRow["PercentageSize"] = oRecord.PercentageSize;
                    oRow["TotalCount"] = oRecord.TotalCount;
                    oRow["TotalSize"] = oRecord.TotalSize;
                    oRow["PublishedCount"] = oRecord.PublishedCount;
                    oRow["PublishedSize"] = oRecord.PublishedSize;
                    oRow["WorkingDraftsCount"] = oRecord.WorkingDraftsCount;
                    oRow["WorkingDraftsSize"] = oRecord.WorkingDraftsSize;
                    oRow["VersionsCount"] = oRecord.VersionsCount;
                    oRow["VersionsSize"] = oRecord.VersionsSize;
                    oRow["RecycleBinsCount"] = oRecord.RecycleBinsCount;
                    oRow["RecycleBinsSize"] = oRecord.RecycleBinsSize;

                    string strFileExtension = oRecord.FileExtension;
                    // The icon URL is derived from the extension by the GetFileExtensionIconUrl
                    // string extension.
                    oRow["IconUrl"] = strFileExtension.GetFileExtensionIconUrl();

                    CurrentDataTable.Rows.Add(oRow);
                }
            }
        }

        /// <summary>
        /// Creates an element named strName with strValue as escaped text; every name passed in
        /// here is a fixed literal.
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
            XmlElement xmlRoot = xmlDoc.CreateElement("DocumentCompositionSizings");
            xmlDoc.AppendChild(xmlRoot);

            // Each row becomes a DocumentCompositionSizing element with eleven children: the
            // extension plus the total, published, working-draft, version and recycle-bin count
            // and size. PercentageCount, PercentageSize and IconUrl are not written.
            foreach(DataRow oRow in this.CurrentDataTable.Rows)
            {
                string strFileExtension = oRow.GetStringValue("FileExtension");

                long lngTotalCount = oRow.GetLongValue("TotalCount");
                long lngTotalSize = oRow.GetLongValue("TotalSize");

                long lngPublishedCount = oRow.GetLongValue("PublishedCount");
                long lngPublishedSize = oRow.GetLongValue("PublishedSize");

                long lngWorkingDraftsCount = oRow.GetLongValue("WorkingDraftsCount");
                long lngWorkingDraftsSize = oRow.GetLongValue("WorkingDraftsSize");

                long lngVersionsCount = oRow.GetLongValue("VersionsCount");
                long lngVersionsSize = oRow.GetLongValue("VersionsSize");

                long lngRecycleBinsCount = oRow.GetLongValue("RecycleBinsCount");
                long lngRecycleBinsSize = oRow.GetLongValue("RecycleBinsSize");

                XmlElement xmlContainer = xmlDoc.CreateElement("DocumentCompositionSizing");
                xmlRoot.AppendChild(xmlContainer);

                xmlContainer.AppendChild(CreateValueNode("FileExtension", strFileExtension, xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("TotalCount", lngTotalCount.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("TotalSize", lngTotalSize.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("PublishedCount", lngPublishedCount.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("PublishedSize", lngPublishedSize.ToString(), xmlDoc));

                xmlContainer.AppendChild(CreateValueNode("WorkingDraftsCount", lngWorkingDraftsCount.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("WorkingDraftsSize", lngWorkingDraftsSize.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("VersionsCount", lngVersionsCount.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("VersionsSize", lngVersionsSize.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("RecycleBinsCount", lngRecycleBinsCount.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("RecycleBinsSize", lngRecycleBinsSize.ToString(), xmlDoc));
            }

            return xmlDoc;
        }
    }
}
