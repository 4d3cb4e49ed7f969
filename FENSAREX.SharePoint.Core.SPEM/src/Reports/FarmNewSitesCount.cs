using System;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Data;
using System.Xml;
using System.Xml.Serialization;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Site counts grouped into six age bands. The totals are added up across every row the
    /// database returns, so they are loaded once, in the constructor.
    /// </summary>
    [Serializable]
    public class FarmNewSitesCount
    {
        /// <summary>
        /// Count of new sites in last 30 days
        /// </summary>
        public int Days0_30 { get; set; }

        /// <summary>
        /// Count of new sites between 31 and 60 days ago 
        /// </summary>
        public int Days31_60 { get; set; }

        /// <summary>
        /// Count of new sites between 61 and 90 days ago
        /// </summary>
        public int Days61_90 { get; set; }

        /// <summary>
        /// Count of new sites between 91 and 180 days ago
        /// </summary>
        public int Days91_180 { get; set; }

        /// <summary>
        /// Count of new sites between 6 months and 1 year ago
        /// </summary>
        public int Months6_12 { get; set; }

        /// <summary>
        /// Count of new sites older than 1 year
        /// </summary>
        public int Year1Plus { get; set; }

        /// <summary>
        /// Default constructor sets farm values to data load at instantiation
        /// </summary>
        public FarmNewSitesCount(DatabaseManager oDatabaseManager)
        {
            this.LoadData(oDatabaseManager);
        }

        /// <summary>
        /// Load new site creation details grouped by the age of site
        /// </summary>
        private void LoadData(DatabaseManager oDatabaseManager)
        {
            // Each band adds the value from every row. Calling LoadData a second time would double
            // the totals.
            using (DataTable dt = oDatabaseManager.ReportNewSitesCount())
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Days0_30 += dr.GetIntValue("Days0_30");
                    Days31_60 += dr.GetIntValue("Days31_60");
                    Days61_90 += dr.GetIntValue("Days61_90");
                    Days91_180 += dr.GetIntValue("Days91_180");
                    Months6_12 += dr.GetIntValue("Months6_12");
                    Year1Plus += dr.GetIntValue("Year1Plus");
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

        /// <summary>
        /// Returns a new two-column table with one row per band, newest first. The Title strings
        /// are display labels. The same order drives the XML output.
        /// </summary>
        public DataTable GetDataTable()
        {
            using (DataTable dt = new DataTable("TotalSiteCount"))
            {
                dt.Columns.Add("Title", typeof(string));
                dt.Columns.Add("Count", typeof(int));

                // These labels must stay in step with the property meanings. Days0_30 covers
                // creations within the last 30 days.
                dt.Rows.Add("Last 30 days", Days0_30);
                dt.Rows.Add("31-60 days", Days31_60);
                dt.Rows.Add("61-90 days", Days61_90);
                dt.Rows.Add("91-180 days", Days91_180);
                dt.Rows.Add("6 mo - 1 yr", Months6_12);
                dt.Rows.Add("1+ yrs", Year1Plus);

                return dt;
            }
        }

        /// <summary>
        /// Return data in XML format
        /// </summary>
        /// <returns></returns>
        public XmlDocument GetXmlDocument()
        {
            // The element names Title and Count differ from those used by FarmTotalSiteCount, so
            // consumers of each XML must use the matching names.
            XmlDocument doc = new XmlDocument();
            XmlElement topElem = doc.CreateElement("FarmNewSitesCounts");
            doc.AppendChild(topElem);

            using (DataTable dt = this.GetDataTable())
            {
                string i_strTitle; int i_Count;
                foreach (DataRow dr in dt.Rows)
                {
                    i_strTitle = dr.GetStringValue("Title");
                    i_Count = dr.GetIntValue("Count");

                    XmlElement substElem = doc.CreateElement("FarmNewSitesCount");
                    topElem.AppendChild(substElem);
                    substElem.AppendChild(CreateValueNode("Title", i_strTitle, doc));
                    substElem.AppendChild(CreateValueNode("Count", i_Count.ToString(), doc));
                }
            }
           
            return doc;
        }
    }
}
