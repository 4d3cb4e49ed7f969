/*
 * Holds per-template site counts for one site collection. The constructor stores the table from
 * DatabaseManager.ReportWebTemplateCount as is, and GetXmlDocument writes each of its rows as a
 * FarmSiteComposition element with Title and Count children under a FarmSiteCompositions root.
 */
using System;
using System.Data;
using System.Xml;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    [Serializable]
    public class SitesComposition
    {
        public DataTable CurrentDataTable { get; set; }

        public SitesComposition(SPWebTemplateCollection   oWebTemplates
                , SPSite    oSite
                , DatabaseManager oDatabaseManager)
        {
            // The table is stored without copying or reshaping, so GetXmlDocument needs it to
            // carry Title and Count columns.
            CurrentDataTable = oDatabaseManager.ReportWebTemplateCount(oWebTemplates, oSite);
        }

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
            XmlElement xmlRoot = xmlDoc.CreateElement("FarmSiteCompositions");
            xmlDoc.AppendChild(xmlRoot);

            // Rows are written in the table's own order; an empty table produces only the root
            // element.
            foreach (DataRow oRow in this.CurrentDataTable.Rows)
            {
                string strTitle = oRow.GetStringValue("Title");
                int intCount = oRow.GetIntValue("Count");

                XmlElement xmlElement = xmlDoc.CreateElement("FarmSiteComposition");
                xmlRoot.AppendChild(xmlElement);

                xmlElement.AppendChild(CreateValueNode("Title", strTitle, xmlDoc));
                xmlElement.AppendChild(CreateValueNode("Count", intCount.ToString(), xmlDoc));
            }

            return xmlDoc;
        }
    }
}
