using System;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Xml;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.Core.SPEM.Extensions;
using FENSAREX.SharePoint.WebApp.SPEM.Extensions;
using DevExpress.Web.ASPxTreeView;
using ibex4;
using Microsoft.SharePoint;


namespace FENSAREX.SharePoint.WebApp.SPEM.XmlReports
{
    /// <summary>
    /// This class generates a fo document based on the account security tree view and sends it to the client as a PDF file.
    /// </summary>
    public class AccountSecurityTreeViewXml
    {
        /// <summary>
        /// Gets or sets the title of the report.
        /// </summary>
        /// <value>The title of the report.</value>
        public string ReportTitle { get; set; }

        /// <summary>
        /// Gets or sets the report parameters.
        /// </summary>
        /// <value>The report parameters.</value>
        public AccountSecurityTreeViewReportParameters ReportParameters { get; set; }

        /// <summary>
        /// Gets or sets the tree view info.
        /// </summary>
        /// <value>The tree view info.</value>
        public AccountSecurityTreeViewInfo TreeViewInfo { get; set; }

        /// <summary>
        /// Gets or sets the parent page.
        /// </summary>
        /// <value>The parent page.</value>
        public Page Page { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSecurityTreeViewXml"/> class.
        /// </summary>
        /// <param name="reportTitle">The report title.</param>
        /// <param name="reportParameters">The report parameters.</param>
        /// <param name="treeViewInfo">The tree view info.</param>
        /// <param name="page">The page.</param>
        public AccountSecurityTreeViewXml(string reportTitle, AccountSecurityTreeViewReportParameters reportParameters, AccountSecurityTreeViewInfo treeViewInfo, Page page)
        {
            ReportTitle = reportTitle;
            ReportParameters = reportParameters;
            TreeViewInfo = treeViewInfo;
            Page = page;
        }

        /// <summary>
        /// Exports the report xml to PDF and sends it to the client.
        /// </summary>
        public void ExportXmlToPdf()
        {
            // The Ibex runtime key is set before any FODocument is created, so that generation
            // below runs under that key.
            FENSAREX.SharePoint.Core.SPEM.Common.SetIbexRuntimeKey();
            // Reading resources, images and writing the response all run with elevated privileges
            // inside this delegate, so every stream is opened and closed within it.
            SPSecurity.RunWithElevatedPrivileges(() =>
                {
                    // load the xsl
                    using (Stream xslSource = Assembly.GetExecutingAssembly().GetManifestResourceStream("FENSAREX.SharePoint.WebApp.SPEM.XMLReports.AccountSecurityTreeView.xsl"))

                    // load the xml
                    using (MemoryStream xmlSource = new MemoryStream())
                    using (MemoryStream pdfStream = new MemoryStream())
                    {
                        XmlDocument xmlData = GetExportXmlData();
                        xmlData.Save(xmlSource);
                        // Save leaves the stream at its end, so it is rewound or the transform
                        // would read no XML.
                        xmlSource.Position = 0;

                        // transform the xml to pdf using the xsl
                        FODocument pdfDocument = new FODocument();
                        // Images are registered before generate because the XSL refers to them by
                        // name, for example "farm" or "policydeny".
                        this.AddIconImages(pdfDocument);

                        // The PDF is written into pdfStream, which is handed to SendFileToClient
                        // while it is still open inside the using block.
                        pdfDocument.generate(xmlSource, xslSource, pdfStream, false);

                        // Send to client.
                        string pdfFileName = FENSAREX.SharePoint.Core.SPEM.Common.GetExportFileNameWithoutExtension(ReportTitle);

                        Page.SendFileToClient(ReportExportFormat.PDF.ToString(), pdfFileName, pdfStream);
                    }
                });
        }

        /// <summary>
        /// The names given here must match the lower-cased file names that GenerateTreeViewNodeXml
        /// writes into each node's image element, so a new tree icon needs both a file under
        /// assets\images and a line here.
        /// </summary>
        private void AddIconImages(FODocument foDoc)
        {
            foDoc.addNamedImage("angle", this.GetImageStreamBytes(@"assets\images\angle.png"));
            foDoc.addNamedImage("blank_spacer", this.GetImageStreamBytes(@"assets\images\spacer.png"));

            foDoc.addNamedImage("policymixed", this.GetImageStreamBytes(@"assets\images\policymixed.png"));
            foDoc.addNamedImage("policydeny", this.GetImageStreamBytes(@"assets\images\policydeny.png"));
            foDoc.addNamedImage("policyaccess", this.GetImageStreamBytes(@"assets\images\policyaccess.png"));

            foDoc.addNamedImage("farm", this.GetImageStreamBytes(@"assets\images\farm.png"));
            foDoc.addNamedImage("webapp", this.GetImageStreamBytes(@"assets\images\webapp.png"));
            foDoc.addNamedImage("foldersitecollections", this.GetImageStreamBytes(@"assets\images\foldersitecollections.png"));

            foDoc.addNamedImage("siteuniqueuseraccess", this.GetImageStreamBytes(@"assets\images\siteuniqueuseraccess.png"));
            foDoc.addNamedImage("siteuniqueusernoaccessparent", this.GetImageStreamBytes(@"assets\images\siteuniqueusernoaccessparent.png"));
            foDoc.addNamedImage("siteuniqueuserpathaccess", this.GetImageStreamBytes(@"assets\images\siteuniqueuserpathaccess.png"));
            foDoc.addNamedImage("siteuniqueusernoaccessall", this.GetImageStreamBytes(@"assets\images\siteuniqueusernoaccessall.png"));

            foDoc.addNamedImage("siteinherituseraccess", this.GetImageStreamBytes(@"assets\images\siteinherituseraccess.png"));
            foDoc.addNamedImage("siteinheritusernoaccessparent", this.GetImageStreamBytes(@"assets\images\siteinheritusernoaccessparent.png"));
            foDoc.addNamedImage("siteinherituserpathaccess", this.GetImageStreamBytes(@"assets\images\siteinherituserpathaccess.png"));
            foDoc.addNamedImage("siteinheritusernoaccessall", this.GetImageStreamBytes(@"assets\images\siteinheritusernoaccessall.png"));
        }

        /// <summary>
        /// The path is taken relative to the web application's physical root, and a missing file
        /// makes ReadAllBytes throw, which stops the whole export.
        /// </summary>
        private byte[] GetImageStreamBytes(string imagePath)
        {
            return File.ReadAllBytes(Path.Combine(Page.Request.PhysicalApplicationPath, imagePath));
        }

        /// <summary>
        /// Gets the export XML data.
        /// </summary>
        /// <returns></returns>
        private XmlDocument GetExportXmlData()
        {
            XmlDocument exportXmlDoc = new XmlDocument();

            // AccountSecurityTreeView root node
            XmlElement exportXmlRoot = exportXmlDoc.CreateElement("AccountSecurityTreeView");
            exportXmlDoc.AppendChild(exportXmlRoot);

            exportXmlRoot.AppendAttribute("ReportTitle", ReportTitle);
            exportXmlRoot.AppendAttribute("Copyright", FENSAREX.SharePoint.Core.SPEM.Common.EXPORT_COPYRIGHT_STATEMENT);
            // The timestamp is the server's local time at the moment of export, not the time the
            // tree was loaded.
            exportXmlRoot.AppendAttribute("DateTime", DateTime.Now);

            // ReportParameters node
            if (ReportParameters != null)
            {
                ReportParameters.AddReportParametersXml(exportXmlRoot);
            }

            // TreeViewInfo node
            if (TreeViewInfo != null)
            {
                TreeViewInfo.AddTreeViewInfoXml(exportXmlRoot);
            }

            return exportXmlDoc;
        }
    }
}
