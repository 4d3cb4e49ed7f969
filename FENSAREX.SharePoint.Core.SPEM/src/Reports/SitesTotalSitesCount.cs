/*
 * Gathers seven site counts for one site collection, labelled from Today back to 2+ years ago. The
 * constructor sums each column of the database manager's total-sites query across all rows into
 * seven integer properties. GetDataTable maps those properties to labelled Title/Count rows, and
 * GetXmlDocument writes the rows out as FarmTotalSiteCount elements.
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
    public class SitesTotalSitesCount
    {
        public int Days0 { get; set; }
        public int Days30 { get; set; }
        public int Days60 { get; set; }
        public int Days90 { get; set; }
        public int Months6 { get; set; }
        public int Years1 { get; set; }
        public int Years2 { get; set; }

        public SitesTotalSitesCount(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            LoadData(oSite, oDatabaseManager);
        }

        private void LoadData(SPSite oSite, DatabaseManager oDatabaseManager)
        {
            using (DataTable dataTable = oDatabaseManager.ReportTotalSitesCount(oSite))
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // Each column is summed across rows into its property. With no rows all seven
                    // stay zero, and rows with Days30 of 4 and 6 give a Days30 of 10.
                    int iDays0 = row.GetIntValue("Days0");
                    int iDays30 = row.GetIntValue("Days30");
                    int iDays60 = row.GetIntValue("Days60");
                    int iDays90 = row.GetIntValue("Days90");
                    int iMonths6 = row.GetIntValue("Months6");
                    int iYears1 = row.GetIntValue("Years1");
                    int iYears2 = row.GetIntValue("Years2");

                    Days0 += iDays0;
                    Days30 += iDays30;
                    Days60 += iDays60;
                    Days90 += iDays90;
                    Months6 += iMonths6;
                    Years1 += iYears1;
                    Years2 += iYears2;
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
		/// The row order is fixed from Today to 2+ years ago, and these Title strings are the
		/// labels carried into the XML.
		/// </summary>
		public DataTable GetDataTable()
		{
			DataTable dataTable;
			using (DataTable resultsDataTable = new DataTable("TotalSiteCount"))
			{
				resultsDataTable.Columns.Add("Title", typeof(string));
				resultsDataTable.Columns.Add("Count", typeof(int));

				resultsDataTable.Rows.Add("Today", Days0);
				resultsDataTable.Rows.Add("30 days ago", Days30);
				resultsDataTable.Rows.Add("60 days ago", Days60);
				resultsDataTable.Rows.Add("90 days ago", Days90);
				resultsDataTable.Rows.Add("6 mnths ago", Months6);
				resultsDataTable.Rows.Add("1 year ago", Years1);
				resultsDataTable.Rows.Add("2+ years ago", Years2);

				dataTable = resultsDataTable;
			}

			return dataTable;
		}

		public XmlDocument GetXmlDocument()
		{
			XmlDocument xmlDoc = new XmlDocument();
			XmlElement root = xmlDoc.CreateElement("FarmTotalSiteCounts");
			xmlDoc.AppendChild(root);

			// Each row of the freshly built table becomes one FarmTotalSiteCount element, kept in
			// the table's order.
			DataTable dataTable = this.GetDataTable();
			foreach (DataRow row in dataTable.Rows)
			{
				string strTitle = row.GetStringValue("Title");
				int iCount = row.GetIntValue("Count");

				//Build the nodes
				XmlElement node = xmlDoc.CreateElement("FarmTotalSiteCount");
				root.AppendChild(node);

				// The child elements are named strTitle and iCount, so readers of this XML must
				// look for those exact names rather than Title and Count.
				node.AppendChild(CreateValueNode("strTitle", strTitle, xmlDoc));
				node.AppendChild(CreateValueNode("iCount", iCount.ToString(), xmlDoc));
			}

			return xmlDoc;
		}
	}
}
