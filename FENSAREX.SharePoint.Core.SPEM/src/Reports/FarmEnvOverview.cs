using System;
using System.Linq;
using Microsoft.SharePoint;
using FENSAREX.SharePoint.Core.SPEM.Data;
using System.Security.Principal;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using System.Security.Permissions;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Xml;
using System.Xml.Serialization;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Farm-wide sizes and counts. Every value starts at its type default and changes only through
    /// the property setters, because LoadFarmInfo, as shown, assigns nothing.
    /// </summary>
    [Serializable]
    public class FarmEnvOverview
    {
        /// <summary>
        /// When the farm was born - used to calculate the Farm Age and updated when FarmInfo is updated
        /// </summary>
        public DateTime FarmBirth { get; set; }

        /// <summary>
        /// How old the farm is (in days) - used to benchmark farm vs. enterprise growth
        /// </summary>
        public int FarmAge { get; set; }

        /// <summary>
        /// Gets the combined farm size (in KB)
        /// </summary>
        public double FarmSizeKB
        {
            get
            {
                // Adds the eight disk-usage totals as long values, then widens the result to
                // double. A property left unset adds nothing to the sum.
                return DiskUsedAllDocs + DiskUsedAllDocVersions + DiskUsedAllUserData + DiskUsedComMd + DiskUsedContentTypes + DiskUsedPersonalization + DiskUsedRecycleBin + DiskUsedWebParts;
            }
        }

        /// <summary>
        /// Gets the combined farm size in megabytes
        /// </summary>
        public double FarmSizeMB
        {
            get
            {
                return this.FarmSizeKB / 1024d / 1024d;
            }
        }

        /// <summary>
        /// The total disk usage for documents, excluding any version combinations
        /// </summary>
        public long DiskUsedAllDocs { get; set; }

        /// <summary>
        /// The total disk usage for all document versions
        /// </summary>
        public long DiskUsedAllDocVersions { get; set; }

        /// <summary>
        /// The total disk usage for all user data (all lists)
        /// </summary>
        public long DiskUsedAllUserData { get; set; }

        /// <summary>
        /// The total disk usage used by the common meta-data elements
        /// </summary>
        public long DiskUsedComMd { get; set; }

        /// <summary>
        /// Gets the total disk usage used by all content types (sites and lists)
        /// </summary>
        public long DiskUsedContentTypes { get; set; }

        /// <summary>
        /// Gets the total disk usage for personalization
        /// </summary>
        public long DiskUsedPersonalization { get; set; }

        /// <summary>
        /// Gets the total disk usage for the recycle bin
        /// </summary>
        public long DiskUsedRecycleBin { get; set; }

        /// <summary>
        /// The total disk usage for all web parts 
        /// </summary>
        public long DiskUsedWebParts { get; set; }

        /// <summary>
        /// The number of web applications in the farm
        /// </summary>
        public int WebApplicationCount { get; set; }

        /// <summary>
        /// The number of databases in the farm
        /// </summary>
        public int DatabaseCount { get; set; }

        /// <summary>
        /// The number of managed paths in the farm
        /// </summary>
        public int ManagedPathCount { get; set; }

        /// <summary>
        /// The number of site collections in the farm
        /// </summary>
        public int SiteCollectionCount { get; set; }

        /// <summary>
        /// The number of sites in the farm
        /// </summary>
        public int SiteCount { get; set; }

        /// <summary>
        /// The number of lists in the farm
        /// </summary>
        public int ListCount { get; set; }

        /// <summary>
        /// The number of documents in the farm
        /// </summary>
        public int DocumentCount { get; set; }

        /// <summary>
        /// The number of items in the farm
        /// </summary>
        public int ItemCount { get; set; }

        /// <summary>
        /// The number of alerts in the farm
        /// </summary>
        public int AlertCount { get; set; }

        /// <summary>
        /// The number of recycle bin items deleted by end users (but not emptied)
        /// </summary>
        public int RecycleBinEndUserCount { get; set; }

        /// <summary>
        /// The number of recycle bin items which were deleted by users but then subsequently deleted from the second stage recycle bin, but not emptied
        /// </summary>
        public int RecycleBinSiteCollectionCount { get; set; }

        /// <summary>
        /// The number of members in the Security group (used for IF family user deletion)
        /// </summary>
        public int SecurityUsersCount { get; set; }

        /// <summary>
        /// The number of groups in the Security group (used for IF family user deletion)
        /// </summary>
        public int SecurityGroupsCount { get; set; }

        /// <summary>
        /// The number of SharePoint groups in the farm
        /// </summary>
        public int SharePointGroupsCount { get; set;}

        /// <summary>
        /// Default constructor sets farm values to data load at instantiation
        /// </summary>
        public FarmEnvOverview()
        {
            // DateTime.MinValue marks a farm birth date that is unknown. A date is exported only
            // if a caller sets one, and otherwise the XML shows the MinValue date.
            this.FarmBirth = DateTime.MinValue;
            this.LoadFarmInfo();
        }

        /// <summary>
        /// Loads in farm details
        /// </summary>
        private void LoadFarmInfo()
        {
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
        /// Exports only the values listed below. The individual disk-usage properties appear only
        /// through FarmSizeMB. The security and SharePoint group counts are not written at all.
        /// </summary>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement topElem = doc.CreateElement("FarmEnvironmentOverview");
            doc.AppendChild(topElem);

            // ToShortDateString and double.ToString follow the current thread culture. The date
            // format and the decimal separator in this XML can therefore change from one server to
            // another.
            topElem.AppendChild(CreateValueNode("FarmBirth", FarmBirth.ToShortDateString(), doc));
            topElem.AppendChild(CreateValueNode("FarmAge", FarmAge.ToString(), doc));
            // FarmSizeMB is written with ToString's default formatting, which can produce long
            // fractional digits or exponent notation.
            topElem.AppendChild(CreateValueNode("FarmSizeMB", FarmSizeMB.ToString(), doc));
            topElem.AppendChild(CreateValueNode("WebApplicationCount", WebApplicationCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("DatabaseCount", DatabaseCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("ManagedPathCount", ManagedPathCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("SiteCollectionCount", SiteCollectionCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("SiteCount", SiteCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("ListCount", ListCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("DocumentCount", DocumentCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("ItemCount", ItemCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("AlertCount", AlertCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("RecycleBinEndUserCount", RecycleBinEndUserCount.ToString(), doc));
            topElem.AppendChild(CreateValueNode("RecycleBinSiteCollectionCount", RecycleBinSiteCollectionCount.ToString(), doc));
            
            return doc;
        }
    }
}
