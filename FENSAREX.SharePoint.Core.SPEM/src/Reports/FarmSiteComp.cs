using System;
using FENSAREX.SharePoint.Core.SPEM.Data;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Data;
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Site counts per web template. The database manager builds the table from the supplied
    /// template collection.
    /// </summary>
    [Serializable]
    public class FarmSiteComp
    {
        /// <summary>
        /// The currently loaded DataTable for the site composition
        /// </summary>
        public DataTable CurrentDataTable { get; set; }

        /// <summary>
        /// Initialize the current data table based upon the web templates
        /// </summary>
        public FarmSiteComp(SPWebTemplateCollection oWebTemplates, DatabaseManager oDatabaseManager)
        {
            // GetXmlDocument expects this table to have a string Title column and an int Count
            // column.
            this.CurrentDataTable = oDatabaseManager.ReportWebTemplateCount(oWebTemplates);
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

        public XmlDocument GetXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement topElem = doc.CreateElement("FarmSiteCompositions");
            doc.AppendChild(topElem);

            string strTitleOut; int iCountOut;
            // Writes one FarmSiteComposition element per row, in the order the database manager
            // returned them.
            foreach (DataRow dr in this.CurrentDataTable.Rows)
            {
                strTitleOut = dr.GetStringValue("Title");
                iCountOut = dr.GetIntValue("Count");

                XmlElement substElem = doc.CreateElement("FarmSiteComposition");
                topElem.AppendChild(substElem);
                substElem.AppendChild(CreateValueNode("Title", strTitleOut, doc));
                substElem.AppendChild(CreateValueNode("Count", iCountOut.ToString(), doc));
            }
           
            return doc;
        }
    }
}
