/*
 * Counts the sites created within successive age bands for one site collection. The constructor
 * sums every row of the database manager's new-sites query into six integer properties.
 * GetDataTable turns those properties into labelled Title/Count rows, and GetXmlDocument writes
 * one FarmNewSitesCount element per row of that table.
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
    public class SitesNewSitesCount
    {
        /// <summary>
        /// Each band total starts at zero and only LoadData adds to it, so the values are sums over
        /// all returned rows.
        /// </summary>
        public int Days0_30 { get; set; }
        public int Days31_60 { get; set; }
        public int Days61_90 { get; set; }
        public int Days91_180 { get; set; }
        public int Months6_12 { get; set; }
        public int Year1Plus { get; set; }

        public SitesNewSitesCount(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            LoadData(oSite, oDatabaseManager);
        }

        private void LoadData(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            // Each column is summed into its property across rows. An empty result leaves every
            // band at zero, and two rows with Days0_30 of 2 and 5 give a Days0_30 of 7.
            using (DataTable dataTable = oDatabaseManager.ReportNewSitesCount(oSite))
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    Days0_30 += row.GetIntValue("Days0_30");
                    Days31_60 += row.GetIntValue("Days31_60");
                    Days61_90 += row.GetIntValue("Days61_90");
                    Days91_180 += row.GetIntValue("Days91_180");
                    Months6_12 += row.GetIntValue("Months6_12");
                    Year1Plus += row.GetIntValue("Year1Plus");
                }
            }
        }

        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement node = xmlDoc.CreateElement(strName);
            XmlText value = xmlDoc.CreateTextNode(strValue);
            node.AppendChild(value);
            return node;
        }

        /// <summary>
        /// Builds the rows in a fixed order from the newest band to the oldest. The label text here
        /// is what appears both in the table and in the XML Title element.
        /// </summary>
        public DataTable GetDataTable()
        {
            DataTable dataTable;
            using (DataTable resultsDataTable = new DataTable("TotalSiteCount"))
            {
                resultsDataTable.Columns.Add("Title", typeof(string));
                resultsDataTable.Columns.Add("Count", typeof(int));

                resultsDataTable.Rows.Add("Last 30 days", Days0_30);
                resultsDataTable.Rows.Add("31-60 days", Days31_60);
                resultsDataTable.Rows.Add("61-90 days", Days61_90);
                resultsDataTable.Rows.Add("91-180 days", Days91_180);
                resultsDataTable.Rows.Add("6 mo - 1 yr", Months6_12);
                resultsDataTable.Rows.Add("1+ yrs", Year1Plus);

                dataTable = resultsDataTable;
            }

            return dataTable;
        }

        public XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("FarmNewSitesCounts");
            xmlDoc.AppendChild(root);

            using (DataTable dataTable = GetDataTable())
            {
                // Each table row becomes a FarmNewSitesCount element with Title and Count
                // children, in the same newest-to-oldest order.
                foreach (DataRow row in dataTable.Rows)
                {
                    string strTitle = row.GetStringValue("Title");
                    int iCount = row.GetIntValue("Count");

                    //Build the nodes
                    XmlElement node = xmlDoc.CreateElement("FarmNewSitesCount");
                    root.AppendChild(node);

                    node.AppendChild(CreateValueNode("Title", strTitle, xmlDoc));
                    node.AppendChild(CreateValueNode("Count", iCount.ToString(), xmlDoc));
                }
            }

            return xmlDoc;
        }
    }
}
