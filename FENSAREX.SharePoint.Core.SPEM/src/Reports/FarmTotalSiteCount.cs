using System;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Cumulative site counts, each measured back to a point in the past. Unlike FarmNewSitesCount,
    /// these bands are totals counted "since" a point rather than separate age bands. Years2 holds
    /// the sites older than one year.
    /// </summary>
    [Serializable]
    public class FarmTotalSiteCount
    {
        /// <summary>
        /// Count of new sites in the last day
        /// </summary>
        public int Days0 { get; set; }

        /// <summary>
        /// Count of new sites since thirty days ago
        /// </summary>
        public int Days30 { get; set; }

        /// <summary>
        /// Count of new sites since sixty days ago
        /// </summary>
        public int Days60 { get; set; }

        /// <summary>
        /// Count of new sites since ninety days ago
        /// </summary>
        public int Days90 { get; set; }

        /// <summary>
        /// Count of new sites since six months ago
        /// </summary>
        public int Months6 { get; set; }

        /// <summary>
        /// Count of new sites since one year ago
        /// </summary>
        public int Years1 { get; set; }

        /// <summary>
        /// Count of remaining sites older than one year
        /// </summary>
        public int Years2 { get; set; }

        /// <summary>
        /// Default constructor sets farm values to data load at instantiation
        /// </summary>
        public FarmTotalSiteCount(DatabaseManager oDatabaseManager)
        {
            this.LoadData(oDatabaseManager);
        }

        /// <summary>
        /// Core function to load data into farm object
        /// </summary>
        /// <param name="oDatabaseManager">The database conneciton</param>
        private void LoadData(DatabaseManager oDatabaseManager)
        {
            // Values from every row are added into the properties. Because loading happens only in
            // the constructor, each instance holds a single sum.
            using (DataTable dt = oDatabaseManager.ReportTotalSitesCount())
            {
                int i_Days0, i_Days30, i_Days60, i_Days90, i_Months6, i_Years1, i_Years2;

                // The locals are reassigned on every row before they are read, so no value carries
                // over between rows.
                foreach (DataRow dr in dt.Rows)
                {
                    i_Days0 = dr.GetIntValue("Days0");
                    i_Days30 = dr.GetIntValue("Days30");
                    i_Days60 = dr.GetIntValue("Days60");
                    i_Days90 = dr.GetIntValue("Days90");
                    i_Months6 = dr.GetIntValue("Months6");
                    i_Years1 = dr.GetIntValue("Years1");
                    i_Years2 = dr.GetIntValue("Years2");

                    this.Days0 += i_Days0; this.Days30 += i_Days30; this.Days60 += i_Days60; this.Days90 += i_Days90;
                    this.Months6 += i_Months6; this.Years1 += i_Years1; this.Years2 += i_Years2;
                }
            }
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
            XmlElement elem = xmlDoc.CreateElement(strName);
            XmlText text = xmlDoc.CreateTextNode(strValue);
            elem.AppendChild(text);
            return elem;
        }

        public DataTable GetDataTable()
        {
            using (DataTable dt = new DataTable("TotalSiteCount"))
            {
                dt.Columns.Add("Title", typeof(string));
                dt.Columns.Add("Count", typeof(int));

                // The row order runs from Today to 2+ years ago. The XML output follows the same
                // order, so a chart built from it reads left to right through time.
                dt.Rows.Add("Today", this.Days0);
                dt.Rows.Add("30 days ago", this.Days30);
                dt.Rows.Add("60 days ago", this.Days60);
                dt.Rows.Add("90 days ago", this.Days90);
                dt.Rows.Add("6 mnths ago", this.Months6);
                dt.Rows.Add("1 year ago", this.Years1);
                dt.Rows.Add("2+ years ago", this.Years2);

                return dt;
            }
        }

        /// <summary>
        /// Convert to an xml document
        /// </summary>
        /// <returns></returns>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement topElem = doc.CreateElement("FarmTotalSiteCounts");
            doc.AppendChild(topElem);

            using (DataTable dt = this.GetDataTable())
            {
                string i_strTitle; int i_Count;
                foreach (DataRow dr in dt.Rows)
                {
                    i_strTitle = dr.GetStringValue("Title");
                    i_Count = dr.GetIntValue("Count");

                    XmlElement substElem = doc.CreateElement("FarmTotalSiteCount");
                    topElem.AppendChild(substElem);
                    // The element names here are strTitle and iCount, not Title and Count.
                    // Anything parsing this XML depends on these exact names.
                    substElem.AppendChild(CreateValueNode("strTitle", i_strTitle, doc));
                    substElem.AppendChild(CreateValueNode("iCount", i_Count.ToString(), doc));
                }
            }
           
            return doc;
        }
    }
}
