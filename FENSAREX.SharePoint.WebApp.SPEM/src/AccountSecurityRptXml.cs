/*
 * Builds an XML description of an account-security report and turns it into a PDF that is sent to
 * the browser. A caller creates the object with a title, assigns only the section objects it
 * wants, then calls ExportXmlToPdf. That method serialises the tree from GetExportXmlData into
 * memory and runs it through the embedded AccountSecurity.xsl stylesheet with an ibex4 FODocument.
 * Sections are always appended in the order user, group, site, list, item, access, and any null
 * section is skipped.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;

using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

using ibex4;

using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Data;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;


namespace FENSAREX.SharePoint.WebApp.SPEM {
    public class AccountSecurityRptXml {
        public string ReportTitle { set; get; }

        public AccountSecurityUserInfo UserInfo { set; get; }

        public AccountSecurityGroupInfo GroupInfo { set; get; }

        public AccountSecuritySiteInfo SiteInfo { set; get; }

        public AccountSecurityListInfo ListInfo { set; get; }

        public AccountSecurityItemInfo ItemInfo { set; get; }

        public AccountSecurityAccessInfo AccessInfo { set; get; }



        public AccountSecurityRptXml(string reportTitle) {
            this.ReportTitle = reportTitle;
        }


        public void ExportXmlToPdf(System.Web.UI.Page page) {
            // Called before the FODocument below is created and before the elevated block starts.
            FENSAREX.SharePoint.Core.SPEM.Common.SetIbexRuntimeKey();

            SPSecurity.RunWithElevatedPrivileges(delegate() {
                // The stylesheet is read from a resource embedded in this assembly, so the name
                // must match the resource's full namespace-qualified name.
                using (Stream oXsltStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("FENSAREX.SharePoint.WebApp.SPEM.XMLReports.AccountSecurity.xsl")) {
                    using (MemoryStream oInputStream = new MemoryStream()) {
                        using (MemoryStream oOutputStream = new MemoryStream()) {
                            XmlDocument oExportXml = GetExportXmlData();
                            oExportXml.Save(oInputStream);
                            // Saving leaves the stream positioned at its end, so it is rewound
                            // here; without this, generate would read an empty input.
                            oInputStream.Position = 0;

                            FODocument oFoDocument = new FODocument();
                            oFoDocument.generate(oInputStream, oXsltStream, oOutputStream, false);

                            // The download name comes from the report title, and the format
                            // argument is the enum member's name, "PDF".
                            string strExportFileName = FENSAREX.SharePoint.Core.SPEM.Common.GetExportFileNameWithoutExtension(this.ReportTitle);
                            page.SendFileToClient(ReportExportFormat.PDF.ToString(), strExportFileName, oOutputStream);
                        }
                    }
                }
            });
        }


        private XmlDocument GetExportXmlData() {
            XmlDocument oExportXml = new XmlDocument();

            XmlElement oRootElement = oExportXml.CreateElement("AccountSecurity");
            oExportXml.AppendChild(oRootElement);
            oRootElement.AppendAttribute("ReportTitle", this.ReportTitle);
            oRootElement.AppendAttribute("Copyright", FENSAREX.SharePoint.Core.SPEM.Common.EXPORT_COPYRIGHT_STATEMENT);
            // DateTime.Now is the server's local time at the moment of export, not the time the
            // data was loaded.
            oRootElement.AppendAttribute("DateTime", DateTime.Now);


            if (this.UserInfo != null) {
                this.UserInfo.AddUserInfoXml(oRootElement);
            }

            if (this.GroupInfo != null) {
                this.GroupInfo.AddGroupInfoXml(oRootElement);
            }

            if (this.SiteInfo != null) {
                this.SiteInfo.AddSiteInfoXml(oRootElement);
            }

            if (this.ListInfo != null) {
                this.ListInfo.AddListInfoXml(oRootElement);
            }

            if (this.ItemInfo != null) {
                this.ItemInfo.AddItemInfoXml(oRootElement);
            }

            if (this.AccessInfo != null) {
                this.AccessInfo.AddAccessInfoXml(oRootElement);
            }

            return oExportXml;
        }
    }
}
