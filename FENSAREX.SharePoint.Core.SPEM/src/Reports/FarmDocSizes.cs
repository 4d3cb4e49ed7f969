/*
 * Builds a farm report of document counts grouped into seven file size bands, and exposes it both
 * as a DataTable and as XML. The constructor runs LoadData at once. LoadData queries
 * ReportDocCountBySize once per byte range, folds each result into a DocSizeRecord through
 * GetObjectData, and writes one row per band into CurrentDataTable. GetXmlDocument reads only
 * CurrentDataTable, so it reflects whatever that property holds, including a table assigned
 * through its public setter. Its column names must stay in step with LoadData.
 */
using System;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Xml;
using System.Data;
using System.Xml.Serialization;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class FarmDocSizes
    {
        /// <summary>
        /// The currently loaded DataTable for the document count/size grouping
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        /// <summary>
        /// Default constructor sets farm values to data load at instantiation
        /// </summary>
        public FarmDocSizes(DatabaseManager oDatabaseManager)
        {
            // Loading in the constructor means CurrentDataTable is filled before any caller can
            // reach GetXmlDocument.
            this.LoadData(oDatabaseManager);
        }

        /// <summary>
        /// Core data retreival function which reads in current DataTable and converts to ObjectData
        /// </summary>
        /// <param name="strText">The text descriptor to use (eg "0-50k")</param>
        /// <param name="oDataTable">The row from the database relating to the file size</param>
        /// <returns></returns>
        private DocSizeRecord GetObjectData(string strText, DataTable oDataTable)
        {
            // Sums every row of the result table into one record, so a band whose query returns
            // several rows still yields a single total. An empty table yields a record with all
            // four counts at zero.
            DocSizeRecord docSizeRecord = new DocSizeRecord();
            docSizeRecord.Text = strText;
            foreach (DataRow dr in oDataTable.Rows)
            {
                // Each value is widened to long before it is added, so the totals accumulate in
                // 64-bit fields.
                docSizeRecord.PublishedCount += Convert.ToInt64(dr.GetIntValue("PublishedFileCount"));
                docSizeRecord.WorkingDraftsCount += Convert.ToInt64(dr.GetIntValue("WorkingDraftsFileCount"));
                docSizeRecord.VersionsCount += Convert.ToInt64(dr.GetIntValue("VersionsFileCount"));
                docSizeRecord.RecycleBinsCount += Convert.ToInt64(dr.GetIntValue("RecycleBinsCount"));
            }
            return docSizeRecord;
        }

        /// <summary>
        ///  Core data retreival function to initialize the farm DataTable
        /// </summary>
        /// <param name="oDatabaseManager">Database connection</param>
        private void LoadData(DatabaseManager oDatabaseManager)
        {
            // Band limits are byte counts built from multiples of 1024. For example, 51200 is 50 ×
            // 1024 and 102400 is 100 × 1024, which matches the labels used below.
            DataTable dtUnder50k         = oDatabaseManager.ReportDocCountBySize(0L, 51200L);
            DataTable dt50k_100k         = oDatabaseManager.ReportDocCountBySize(51201L, 102400L);
            DataTable dt100k_250k        = oDatabaseManager.ReportDocCountBySize(102401L, 256000L);
            DataTable dt250k_500k        = oDatabaseManager.ReportDocCountBySize(256001L, 512000L);
            DataTable dt500k_1M          = oDatabaseManager.ReportDocCountBySize(512001L, 1024000L);
            DataTable dt1M_5M            = oDatabaseManager.ReportDocCountBySize(1024001L, 5120000L);
            // The last band's upper limit is 10240000 × 1000000 = 10,240,000,000,000, which fits
            // in a long and serves as an effectively open upper end.
            DataTable dt5MPlus           = oDatabaseManager.ReportDocCountBySize(5120000L, 10240000L * 1000000L);

            DocSizeRecord _Under50k      = GetObjectData("<50k", dtUnder50k);
            DocSizeRecord _50k_100k      = GetObjectData("50k-100k", dt50k_100k);
            DocSizeRecord _100k_250k     = GetObjectData("100k-250k", dt100k_250k);
            DocSizeRecord _250k_500k     = GetObjectData("250k-500k", dt250k_500k);
            DocSizeRecord _500k_1M       = GetObjectData("500k-1MB", dt500k_1M);
            DocSizeRecord _1M_5M         = GetObjectData("1MB-5MB", dt1M_5M);
            DocSizeRecord _5MPlus        = GetObjectData(">5MB", dt5MPlus);

            // These column names are the keys GetXmlDocument reads back, so renaming one requires
            // the matching change there.
            this.CurrentDataTable = new DataTable("DocumentSizeGroupings");
            this.CurrentDataTable.Columns.Add("Text", typeof(string));
            this.CurrentDataTable.Columns.Add("Published", typeof(long));
            this.CurrentDataTable.Columns.Add("WorkingDrafts", typeof(long));
            this.CurrentDataTable.Columns.Add("Versions", typeof(long));
            this.CurrentDataTable.Columns.Add("RecycleBin", typeof(long));

            // Rows are added from the largest band to the smallest, so both the table and the XML
            // list ">5MB" first and "<50k" last.
            this.CurrentDataTable.Rows.Add(_5MPlus.Text, _5MPlus.PublishedCount, _5MPlus.WorkingDraftsCount, _5MPlus.VersionsCount, _5MPlus.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_1M_5M.Text, _1M_5M.PublishedCount, _1M_5M.WorkingDraftsCount, _1M_5M.VersionsCount, _1M_5M.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_500k_1M.Text, _500k_1M.PublishedCount, _500k_1M.WorkingDraftsCount, _500k_1M.VersionsCount, _500k_1M.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_250k_500k.Text, _250k_500k.PublishedCount, _250k_500k.WorkingDraftsCount, _250k_500k.VersionsCount, _250k_500k.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_100k_250k.Text, _100k_250k.PublishedCount, _100k_250k.WorkingDraftsCount, _100k_250k.VersionsCount, _100k_250k.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_50k_100k.Text, _50k_100k.PublishedCount, _50k_100k.WorkingDraftsCount, _50k_100k.VersionsCount, _50k_100k.RecycleBinsCount);
            this.CurrentDataTable.Rows.Add(_Under50k.Text, _Under50k.PublishedCount, _Under50k.WorkingDraftsCount, _Under50k.VersionsCount, _Under50k.RecycleBinsCount);
        }

        /// <summary>
        /// Helper function to produce Xml elements
        /// </summary>
        /// <param name="strName">The name of the element</param>
        /// <param name="strValue">The value of the element"/>
        /// <param name="xmlDoc">The current xml docuemnt we are working on"/>
        /// <returns></returns>
        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            // Creates an element holding a single text child. The element is not attached, so the
            // caller must append it. The value passes through CreateTextNode, so characters such
            // as "<" are escaped when the document is written.
            XmlElement elem = xmlDoc.CreateElement(strName);
            XmlText text = xmlDoc.CreateTextNode(strValue);
            elem.AppendChild(text);
            return elem;
        }

        public XmlDocument GetXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement topElem = doc.CreateElement("DocumentSizeGroupings");
            doc.AppendChild(topElem);

            string strTextOut; Int64 iPublishedOut; Int64 iWorkingDraftsOut; Int64 iVersionsOut; Int64 iRecycleBinsOut;

            // Each table row becomes one DocumentSizeGrouping element under the root, in table
            // order, with child elements named after the columns.
            foreach (DataRow row in CurrentDataTable.Rows)
            {
                strTextOut = row.GetStringValue("Text");
                iPublishedOut = row.GetLongValue("Published");
                iWorkingDraftsOut = row.GetLongValue("WorkingDrafts");
                iVersionsOut = row.GetLongValue("Versions");
                iRecycleBinsOut = row.GetLongValue("RecycleBin");

                // The grouping element is attached to the root before its children are added. The
                // children follow the same order as the table's columns.
                XmlElement substElem = doc.CreateElement("DocumentSizeGrouping");
                topElem.AppendChild(substElem);
                substElem.AppendChild(CreateValueNode("Text", strTextOut, doc));
                substElem.AppendChild(CreateValueNode("Published", iPublishedOut.ToString(), doc));
                substElem.AppendChild(CreateValueNode("WorkingDrafts", iWorkingDraftsOut.ToString(), doc));
                substElem.AppendChild(CreateValueNode("Versions", iVersionsOut.ToString(), doc));
                substElem.AppendChild(CreateValueNode("RecycleBin", iRecycleBinsOut.ToString(), doc));
            }

            return doc;
        }
    }
}
