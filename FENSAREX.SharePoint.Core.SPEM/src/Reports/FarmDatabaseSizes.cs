/*
 * Builds a flat table of the farm's web applications and their content databases. Each database
 * row gets its site counts from the SharePoint object model and its size and creation data from
 * queries made through ContentDatabase. The constructor runs LoadData once, so CurrentDataTable
 * and TotalDatabaseCount are complete as soon as the object exists. Rows are written in farm
 * order: one header row per web application, followed by the rows of its databases. GetXmlDocument
 * then reads that table back and emits only the database rows as XML.
 */
using System;
using System.Linq;
using Microsoft.SharePoint.Administration;
using System.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.Core.SPEM.Data;
using System.Xml;

namespace FENSAREX.SharePoint.Core.SPEM.Reports
{
    /// <summary>
    /// Farm Database Sizes ADO.NET Data Model
    /// </summary>
    [Serializable]
    public class FarmDatabaseSizes
    {
        /// <summary>
        /// Holds one row per web application and one per content database. The column names set in
        /// LoadData must match the strings read back in GetXmlDocument.
        /// </summary>
        public DataTable CurrentDataTable { get; set; }
        /// <summary>
        /// Counts content database rows only; web application rows are not included. It starts at
        /// zero and is only incremented in LoadData.
        /// </summary>
        public Int32 TotalDatabaseCount { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FarmDatabaseSizes"/> class.
        /// </summary>
        public FarmDatabaseSizes(Int32 iSqlCommandTimeout)
        {
            LoadData(iSqlCommandTimeout);
        }


        /// <summary>
        /// Creates the table schema first. Then, for each web application, it adds a header row
        /// followed directly by one row per content database, so a database row always comes after
        /// its parent's header row.
        /// </summary>
        private void LoadData(Int32 iSqlCommandTimeout)
        {
            CurrentDataTable = new DataTable("SPEMDataTable");
            CurrentDataTable.Columns.Add("IconUrl", typeof(string));
            CurrentDataTable.Columns.Add("Title", typeof(string));
            CurrentDataTable.Columns.Add("Type", typeof(string));
            CurrentDataTable.Columns.Add("SiteCollectionCount", typeof(Int32));
            CurrentDataTable.Columns.Add("MaxSiteCollectionCount", typeof(Int32));
            CurrentDataTable.Columns.Add("WarningSiteCollectionCount", typeof(Int32));
            CurrentDataTable.Columns.Add("DateCreated", typeof(DateTime));
            CurrentDataTable.Columns.Add("ActualSize", typeof(string));
            CurrentDataTable.Columns.Add("RemainingSize", typeof(string));

            // Iterate through all of the web applications in the farm
            foreach (SPWebApplication oSPWebApp in SPFarm.Local.GetWebApplications())
            {
                // The display name and the five zone URLs are computed once per web application
                // and passed unchanged to every ContentDatabase built for that application's
                // databases.
                string strWebAppPublicUrl = oSPWebApp.DisplayName;
                string strWebAppPublicDefaultUrl = oSPWebApp.GetWebAppZoneUrl(SPUrlZone.Default);
                string strWebAppPublicCustomUrl = oSPWebApp.GetWebAppZoneUrl(SPUrlZone.Custom);
                string strWebAppPublicIntranetUrl = oSPWebApp.GetWebAppZoneUrl(SPUrlZone.Intranet);
                string strWebAppPublicInternetUrl = oSPWebApp.GetWebAppZoneUrl(SPUrlZone.Internet);
                string strWebAppPublicExtranetUrl = oSPWebApp.GetWebAppZoneUrl(SPUrlZone.Extranet);

                // Create a table row
                DataRow dt = CurrentDataTable.NewRow();

                // If it's the Central Administration web application...
                if (oSPWebApp.IsAdministrationWebApplication)
                {
                    // The Central Administration web application gets a fixed title instead of its
                    // display name.
                    dt["Title"] = "Central Administration";
                }
                else
                {
                    dt["Title"] = oSPWebApp.DisplayName;
                }

                dt["IconUrl"] = "/_layouts/spem/assets/images/WebApp.png";
                dt["Type"] = "WebApplication";
                // Web application rows carry no database data, so the counts use -1, the date uses
                // DateTime.MinValue and the sizes are empty. GetXmlDocument skips these rows by
                // their Type value.
                dt["SiteCollectionCount"] = -1;
                dt["MaxSiteCollectionCount"] = -1;
                dt["WarningSiteCollectionCount"] = -1;
                dt["DateCreated"] = DateTime.MinValue;
                dt["ActualSize"] = "";
                dt["RemainingSize"] = "";

                CurrentDataTable.Rows.Add(dt);

                // Iterate through each of the content databases in the web application
                foreach (SPContentDatabase dbCurrent in oSPWebApp.ContentDatabases)
                {
                    // This is incremented before the database is queried, so a database whose
                    // query throws has already been counted when the exception leaves the
                    // constructor.
                    TotalDatabaseCount += 1;

                    // Create a table row
                    DataRow dt2 = CurrentDataTable.NewRow();

                    dt2["IconUrl"] = "/_layouts/spem/assets/images/Database.png";
                    dt2["Type"] = "Content";
                    dt2["Title"] = dbCurrent.DisplayName;
                    dt2["SiteCollectionCount"] = dbCurrent.CurrentSiteCount;
                    dt2["MaxSiteCollectionCount"] = dbCurrent.MaximumSiteCount;
                    dt2["WarningSiteCollectionCount"] = dbCurrent.WarningSiteCount;

                    //
                    // Use the ContentDatabase object to query the SQL Server size of 
                    // the databases
                    ////
                    ContentDatabase oContentDatabase = new ContentDatabase(
                        iSqlCommandTimeout,
                        strWebAppPublicUrl,
                        strWebAppPublicDefaultUrl,
                        strWebAppPublicCustomUrl,
                        strWebAppPublicIntranetUrl,
                        strWebAppPublicInternetUrl,
                        strWebAppPublicExtranetUrl,
                        dbCurrent);

                    // The identity switch is paired with the finally block, so
                    // ReturnToImpersonatingCurrentUser runs whether the date and space queries
                    // succeed or throw.
                    RevertToAppPool oSPApp = new RevertToAppPool();
                    oSPApp.UseAppPoolIdentity();
                    try
                    {
                        // Reading the created date from the query has not been as accurate as
                        // calling the SQL Server metadata table directly
                        dt2["DateCreated"] = oContentDatabase.GetDatabaseCreatedDate(oContentDatabase.Name);

                        // A null result leaves ActualSize and RemainingSize unset on this row; the
                        // date column has already been filled by this point.
                        DataRow drDatabaseSpaceSubset = oContentDatabase.GetSpaceUsed();

                        if (drDatabaseSpaceSubset != null)
                        {
                            // The values are read by the column names of the space-used result and
                            // stored as the strings returned, with no conversion to numbers.
                            dt2["ActualSize"] = drDatabaseSpaceSubset.GetStringValue("database_size");
                            dt2["RemainingSize"] = drDatabaseSpaceSubset.GetStringValue("unallocated space");
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    finally
                    {
                        oSPApp.ReturnToImpersonatingCurrentUser();
                    }

                    // The row is added only after both queries succeed. If either throws, the
                    // exception propagates out of the constructor and this row is never added.
                    CurrentDataTable.Rows.Add(dt2);
                }
            }
        }


        /// <summary>
        /// Wraps one string value in an element named strName. The element is created by xmlDoc but
        /// not attached, so the caller must append it.
        /// </summary>
        private XmlElement CreateValueNode(string strName, string strValue, XmlDocument xmlDoc)
        {
            XmlElement xmlNode = xmlDoc.CreateElement(strName);
            XmlText xmlText = xmlDoc.CreateTextNode(strValue);
            xmlNode.AppendChild(xmlText);
            return xmlNode;
        }


        /// <summary>
        /// Builds a new document from the current table contents on every call. It has a
        /// FarmDatabaseSizes root with one FarmDatabaseSize child per database row, each holding
        /// eight value elements; IconUrl is not written.
        /// </summary>
        public XmlDocument GetXmlDocument()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRootNode = xmlDoc.CreateElement("FarmDatabaseSizes");
            xmlDoc.AppendChild(xmlRootNode);

            foreach (DataRow dr in CurrentDataTable.Rows)
            {
                string strTitle = dr.GetStringValue("Title");
                string strType = dr.GetStringValue("Type");
                Int32 iSiteCollectionCount = dr.GetIntValue("SiteCollectionCount");
                Int32 iMaxSiteCollectionCount = dr.GetIntValue("MaxSiteCollectionCount");
                Int32 iWarningSiteCollectionCount = dr.GetIntValue("WarningSiteCollectionCount");
                DateTime dtDateCreated = dr.GetDateTimeValue("DateCreated");
                string strActualSize = dr.GetStringValue("ActualSize");
                string strRemainingSize = dr.GetStringValue("RemainingSize");

                // Filters out the web application header rows, so the XML holds only database
                // entries. A table that holds only web application rows produces an empty root.
                if (!strType.Equals("WebApplication"))
                {
                    XmlElement xmlNode = xmlDoc.CreateElement("FarmDatabaseSize");
                    xmlRootNode.AppendChild(xmlNode);

                    xmlNode.AppendChild(CreateValueNode("Title", strTitle, xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("Type", strType, xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("SiteCollectionCount", iSiteCollectionCount.ToString(), xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("MaxSiteCollectionCount", iMaxSiteCollectionCount.ToString(), xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("WarningSiteCollectionCount", iWarningSiteCollectionCount.ToString(), xmlDoc));
                    // The date is written with ToShortDateString, so its format follows the
                    // current thread culture.
                    xmlNode.AppendChild(CreateValueNode("DateCreated", dtDateCreated.ToShortDateString(), xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("ActualSize", strActualSize, xmlDoc));
                    xmlNode.AppendChild(CreateValueNode("RemainingSize", strRemainingSize, xmlDoc));
                }
            }

            return xmlDoc;
        }
    }
}
