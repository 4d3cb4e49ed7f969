/*
 * Builds a document-size histogram for one web. Seven size bands are each queried through
 * DatabaseManager.ReportDocCountBySize, and GetObjectData collapses each returned table into one
 * DocSizeRecord. The seven records become the rows of CurrentDataTable, largest band first. All of
 * this runs inside the constructor, so a new instance already holds its table. GetXmlDocument
 * later reads that table back by column name into a DocumentSizeGroupings XML document, so it
 * depends on the column names chosen in LoadData.
 */
using System;
using System.Data;
using Microsoft.SharePoint;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class SiteDocSizes
    {
        /// <summary>
        /// The constructor sets this to a seven-row table. Because the setter is public,
        /// GetXmlDocument serialises whatever table was assigned last, and it expects the five
        /// column names created in LoadData.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        public SiteDocSizes(SPWeb oWeb
            , DatabaseManager oDatabaseManager)
        {
            LoadData(oWeb, oDatabaseManager);
        }

        /// <summary>
        /// Collapses one band's result table into a single record by adding four count columns over
        /// every row. An empty table leaves the counts as a fresh DocSizeRecord has them. Each int
        /// value is widened with Convert.ToInt64 before it is added. For example, two rows with
        /// PublishedFileCount 4 and 6 add 10 to PublishedCount.
        /// </summary>
        private DocSizeRecord GetObjectData(string strText, DataTable oDataTable)
        {
            DocSizeRecord oRecord = new DocSizeRecord();
            oRecord.Text = strText;
            foreach (DataRow oRow in oDataTable.Rows)
            {
                oRecord.PublishedCount = oRecord.PublishedCount + Convert.ToInt64(oRow.GetIntValue("PublishedFileCount"));
                oRecord.WorkingDraftsCount = oRecord.WorkingDraftsCount + Convert.ToInt64(oRow.GetIntValue("WorkingDraftsFileCount"));
                oRecord.VersionsCount = oRecord.VersionsCount + Convert.ToInt64(oRow.GetIntValue("VersionsFileCount"));
                oRecord.RecycleBinsCount = oRecord.RecycleBinsCount + Convert.ToInt64(oRow.GetIntValue("RecycleBinsCount"));
            }
            return oRecord;
        }

        private void LoadData(SPWeb oWeb
            , DatabaseManager oDatabaseManager)
        {
            // Adjacent bands meet without sharing a bound, because each lower bound is the
            // previous upper bound plus one. Each upper bound is the label's figure times 1024:
            // for example, 50 × 1024 = 51200 for "<50k" and 1000 × 1024 = 1024000 for the "1MB"
            // boundary.
            DataTable o0k50 = oDatabaseManager.ReportDocCountBySize(0, 51200, oWeb);
            DataTable ok50k100 = oDatabaseManager.ReportDocCountBySize(51201, 102400, oWeb);
            DataTable ok100k250 = oDatabaseManager.ReportDocCountBySize(102401, 256000, oWeb);
            DataTable ok250k500 = oDatabaseManager.ReportDocCountBySize(256001, 512000, oWeb);
            DataTable ok500k1m = oDatabaseManager.ReportDocCountBySize(512001, 1024000, oWeb);
            DataTable ok1Point = oDatabaseManager.ReportDocCountBySize(1024001, 5120000, oWeb);
            DataTable ok5Point = oDatabaseManager.ReportDocCountBySize(5120001, 10240000000000L, oWeb); //this is designed to just be a very large number to grab all the rest of the docs that are over 5000k

            // These label strings become the Text column and then the Text XML element, so they
            // are what a reader of the report sees for each band.
            DocSizeRecord recK50 = GetObjectData("<50k", o0k50);
            DocSizeRecord recK50K100 = GetObjectData("50k-100k", ok50k100);
            DocSizeRecord recK100K250 = GetObjectData("100k-250k", ok100k250);
            DocSizeRecord recK250K500 = GetObjectData("250k-500k", ok250k500);
            DocSizeRecord recK500K1m = GetObjectData("500k-1MB", ok500k1m);
            DocSizeRecord rec1Point = GetObjectData("1MB-5MB", ok1Point);
            DocSizeRecord rec5Point = GetObjectData(">5MB", ok5Point);

            //set up the data table

            CurrentDataTable = new DataTable("DocumentSizeGroupings");
            // Rows.Add below passes values by position, so these columns must stay in the order
            // Text, Published, WorkingDrafts, Versions, RecycleBin to line up with the record
            // fields.
            CurrentDataTable.Columns.Add("Text", typeof(string));
            CurrentDataTable.Columns.Add("Published", typeof(long));
            CurrentDataTable.Columns.Add("WorkingDrafts", typeof(long));
            CurrentDataTable.Columns.Add("Versions", typeof(long));
            CurrentDataTable.Columns.Add("RecycleBin", typeof(long));

            // Rows go in from the largest band down to the smallest, so the table and the XML
            // built from it list ">5MB" first and "<50k" last.
            CurrentDataTable.Rows.Add(
                rec5Point.Text,
                rec5Point.PublishedCount,
                rec5Point.WorkingDraftsCount,
                rec5Point.VersionsCount,
                rec5Point.RecycleBinsCount);

            CurrentDataTable.Rows.Add(
                rec1Point.Text,
                rec1Point.PublishedCount,
                rec1Point.WorkingDraftsCount,
                rec1Point.VersionsCount,
                rec1Point.RecycleBinsCount);
            CurrentDataTable.Rows.Add(
                recK500K1m.Text,
                recK500K1m.PublishedCount,
                recK500K1m.WorkingDraftsCount,
                recK500K1m.VersionsCount,
                recK500K1m.RecycleBinsCount);
            CurrentDataTable.Rows.Add(
                recK250K500.Text,
                recK250K500.PublishedCount,
                recK250K500.WorkingDraftsCount,
                recK250K500.VersionsCount,
                recK250K500.RecycleBinsCount);

            CurrentDataTable.Rows.Add(
                recK100K250.Text,
                recK100K250.PublishedCount,
                recK100K250.WorkingDraftsCount,
                recK100K250.VersionsCount,
                recK100K250.RecycleBinsCount);
            CurrentDataTable.Rows.Add(
                recK50K100.Text,
                recK50K100.PublishedCount,
                recK50K100.WorkingDraftsCount,
                recK50K100.VersionsCount,
                recK50K100.RecycleBinsCount);
            CurrentDataTable.Rows.Add(
                recK50.Text,
                recK50.PublishedCount,
                recK50.WorkingDraftsCount,
                recK50.VersionsCount,
                recK50.RecycleBinsCount);
        }

        /// <summary>
        /// Wraps strValue as the text child of a new element named strName. The text is escaped
        /// when the document is written, so a label such as "&lt;50k" stays text. strName must be a
        /// valid XML name, or CreateElement throws.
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
            XmlElement xmlRoot = xmlDoc.CreateElement("DocumentSizeGroupings");
            xmlDoc.AppendChild(xmlRoot);

            // Writes one DocumentSizeGrouping element per table row, in table order, each with
            // five children named like the columns. An empty table yields only the root element.
            foreach (DataRow oRow in this.CurrentDataTable.Rows)
            {
                string strText = oRow.GetStringValue("Text");

                long lngPublished = oRow.GetLongValue("Published");
                long lngWorkingDrafts = oRow.GetLongValue("WorkingDrafts");
                long lngVersions = oRow.GetLongValue("Versions");
                long lngRecycleBin = oRow.GetLongValue("RecycleBin");

                XmlElement xmlContainer = xmlDoc.CreateElement("DocumentSizeGrouping");
                xmlRoot.AppendChild(xmlContainer);

                xmlContainer.AppendChild(CreateValueNode("Text", strText, xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("Published", lngPublished.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("WorkingDrafts", lngWorkingDrafts.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("Versions", lngVersions.ToString(), xmlDoc));
                xmlContainer.AppendChild(CreateValueNode("RecycleBin", lngRecycleBin.ToString(), xmlDoc));
            }

            return xmlDoc;
        }
    }
}
