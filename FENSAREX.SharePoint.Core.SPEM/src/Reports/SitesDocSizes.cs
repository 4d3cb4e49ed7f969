/*
 * Builds a document-size distribution report for one site collection. The constructor runs
 * LoadData, which asks the database manager for one result table per size range. GetObjectData
 * folds each table's rows into a DocSizeRecord of four counts, and LoadData stores these as rows
 * of CurrentDataTable from the largest range down to the smallest. GetXmlDocument then turns each
 * row into a DocumentSizeGrouping element in the same order. Only CurrentDataTable is kept, so the
 * report reflects the database at construction time.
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
    public class SitesDocSizes
    {
        /// <summary>
        /// Holds seven rows with the columns Text, Published, WorkingDrafts, Versions and
        /// RecycleBin once construction succeeds. GetXmlDocument reads it and fails if it has been
        /// set to null.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        public SitesDocSizes(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            LoadData(oSite, oDatabaseManager);
        }

        /// <summary>
        /// Sums the four file-count columns across every row of the table into one record labelled
        /// strText, widening each value to long before adding. An empty table yields a record whose
        /// counts are all zero. For example, rows with PublishedFileCount 3 and 4 give a
        /// PublishedCount of 7.
        /// </summary>
        private DocSizeRecord GetObjectData(string strText, DataTable oDataTable)
        {
            DocSizeRecord data = new DocSizeRecord();
            data.Text = strText;

            foreach (DataRow row in oDataTable.Rows)
            {
                data.PublishedCount += Convert.ToInt64(row.GetIntValue("PublishedFileCount"));
                data.WorkingDraftsCount += Convert.ToInt64(row.GetIntValue("WorkingDraftsFileCount"));
                data.VersionsCount += Convert.ToInt64(row.GetIntValue("VersionsFileCount"));
                data.RecycleBinsCount += Convert.ToInt64(row.GetIntValue("RecycleBinsCount"));
            }

            return data;
        }

        private void LoadData(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            // The bounds step up in multiples of 1024 (51200 is 50 times 1024). Each lower bound
            // is one above the previous upper bound, so adjacent ranges share no endpoint. The
            // last upper bound is large enough to act as an open cap for the top range.
            DataTable DocLessThan50kb = oDatabaseManager.ReportDocCountBySize(0, 51200, oSite);
            DataTable Doc50kbTo100kb = oDatabaseManager.ReportDocCountBySize(51201, 102400, oSite);
            DataTable Doc100kbTo250kb = oDatabaseManager.ReportDocCountBySize(102401, 256000, oSite);
            DataTable Doc250kbTo500kb = oDatabaseManager.ReportDocCountBySize(256001, 512000, oSite);
            DataTable Doc500kbTo1MB = oDatabaseManager.ReportDocCountBySize(512001, 1024000, oSite);
            DataTable Doc1MBTo5MB = oDatabaseManager.ReportDocCountBySize(1024001, 5120000, oSite);
            DataTable Doc5MBTo2GB = oDatabaseManager.ReportDocCountBySize(5120001, 10240000000000, oSite);

            // These labels go unchanged into the Text column and then into the XML, so editing one
            // changes the report output.
            DocSizeRecord DocLessThan50kbObj = GetObjectData("<50k", DocLessThan50kb);
            DocSizeRecord Doc50kbTo100kbObj = GetObjectData("50k-100k", Doc50kbTo100kb);
            DocSizeRecord Doc100kbTo250kbObj = GetObjectData("100k-250k", Doc100kbTo250kb);
            DocSizeRecord Doc250kbTo500kbObj = GetObjectData("250k-500k", Doc250kbTo500kb);
            DocSizeRecord Doc500kbTo1MBObj = GetObjectData("500k-1MB", Doc500kbTo1MB);
            DocSizeRecord Doc1MBTo5MBObj = GetObjectData("1MB-5MB", Doc1MBTo5MB);
            DocSizeRecord Doc5MBTo2GBObj = GetObjectData(">5MB", Doc5MBTo2GB);

            CurrentDataTable = new DataTable("DocumentSizeGroupings");
            CurrentDataTable.Columns.Add("Text", typeof(string));
            CurrentDataTable.Columns.Add("Published", typeof(long));
            CurrentDataTable.Columns.Add("WorkingDrafts", typeof(long));
            CurrentDataTable.Columns.Add("Versions", typeof(long));
            CurrentDataTable.Columns.Add("RecycleBin", typeof(long));
            // Rows are added from the largest range to the smallest, and the XML keeps that order,
            // so reordering these calls reorders the report. The values are positional and must
            // follow the column order defined above.
            CurrentDataTable.Rows.Add(Doc5MBTo2GBObj.Text, Doc5MBTo2GBObj.PublishedCount, Doc5MBTo2GBObj.WorkingDraftsCount, Doc5MBTo2GBObj.VersionsCount, Doc5MBTo2GBObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(Doc1MBTo5MBObj.Text, Doc1MBTo5MBObj.PublishedCount, Doc1MBTo5MBObj.WorkingDraftsCount, Doc1MBTo5MBObj.VersionsCount, Doc1MBTo5MBObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(Doc500kbTo1MBObj.Text, Doc500kbTo1MBObj.PublishedCount, Doc500kbTo1MBObj.WorkingDraftsCount, Doc500kbTo1MBObj.VersionsCount, Doc500kbTo1MBObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(Doc250kbTo500kbObj.Text, Doc250kbTo500kbObj.PublishedCount, Doc250kbTo500kbObj.WorkingDraftsCount, Doc250kbTo500kbObj.VersionsCount, Doc250kbTo500kbObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(Doc100kbTo250kbObj.Text, Doc100kbTo250kbObj.PublishedCount, Doc100kbTo250kbObj.WorkingDraftsCount, Doc100kbTo250kbObj.VersionsCount, Doc100kbTo250kbObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(Doc50kbTo100kbObj.Text, Doc50kbTo100kbObj.PublishedCount, Doc50kbTo100kbObj.WorkingDraftsCount, Doc50kbTo100kbObj.VersionsCount, Doc50kbTo100kbObj.RecycleBinsCount);
            CurrentDataTable.Rows.Add(DocLessThan50kbObj.Text, DocLessThan50kbObj.PublishedCount, DocLessThan50kbObj.WorkingDraftsCount, DocLessThan50kbObj.VersionsCount, DocLessThan50kbObj.RecycleBinsCount);
        }

        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            // The element is created by xmlDoc but not attached, so the caller must append it.
            // Putting the value in a text node makes it element content, and characters such as <
            // are escaped when the document is written.
            XmlElement node = xmlDoc.CreateElement(strName);
            XmlText value = xmlDoc.CreateTextNode(strValue);
            node.AppendChild(value);
            return node;
        }

        public XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("DocumentSizeGroupings");
            xmlDoc.AppendChild(root);

            // Each row becomes one DocumentSizeGrouping child holding five value elements, e.g.
            // Text "<50k" followed by its four counts.
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                string strText = row.GetStringValue("Text");
                long longPublished = row.GetLongValue("Published");
                long longWorkingDrafts = row.GetLongValue("WorkingDrafts");
                long longVersions = row.GetLongValue("Versions");
                long longRecycleBin = row.GetLongValue("RecycleBin");

                //Build the nodes
                XmlElement node = xmlDoc.CreateElement("DocumentSizeGrouping");
                root.AppendChild(node);

                node.AppendChild(CreateValueNode("Text", strText, xmlDoc));
                node.AppendChild(CreateValueNode("Published", longPublished.ToString(), xmlDoc));
                node.AppendChild(CreateValueNode("WorkingDrafts", longWorkingDrafts.ToString(), xmlDoc));
                node.AppendChild(CreateValueNode("Versions", longVersions.ToString(), xmlDoc));
                node.AppendChild(CreateValueNode("RecycleBin", longRecycleBin.ToString(), xmlDoc));
            }

            return xmlDoc;
        }
    }
}
