/*
 * Tests the report exports by running each one inside a request built by ExportRequest, which
 * captures the response headers and body, and then checking the bytes written. XtraReportGenerator
 * is given a DataTable of sites or a list of name/value pairs, together with a format. The tests
 * check CSV, PDF, XLS and RTF output, the file name, row limits, the message for an empty table
 * and name/value sections. The account security report is rendered to PDF from the page it is
 * handed. Saved files go to a folder under the system temp path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FENSAREX.SharePoint.Core.SPEM;
using FENSAREX.SharePoint.WebApp.SPEM.XtraReports;
using Xunit;

namespace FENSAREX.SharePoint.WebApp.SPEM.Tests
{
    /// <summary>
    /// The report exports the licensed pages run (BasePage lets a page run only with a valid licence):
    /// grid/table exports through XtraReportGenerator and the XML-to-PDF report through ibex4.
    /// </summary>
    public class ExportTests
    {
        private static readonly string OutputDirectory = Path.Combine(Path.GetTempPath(), "spem-export-tests");

        /// <summary>
        /// The table has Title, Url and Lists columns. Row 1's title holds a comma so CSV quoting
        /// is exercised, and Lists is i × 10, so row 2 has 20.
        /// </summary>
        private static DataTable Sites(int rows)
        {
            DataTable table = new DataTable("Sites");
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Url", typeof(string));
            table.Columns.Add("Lists", typeof(int));
            for (int i = 1; i <= rows; i++)
            {
                table.Rows.Add(i == 1 ? "Doe, John" : "Site " + i, "http://127.0.0.1/sites/s" + i, i * 10);
            }
            return table;
        }

        private static ExportRequest Export(XtraReportGenerator generator)
        {
            // Run with its default makes this request HttpContext.Current while Generate runs; the
            // page argument is not used.
            return ExportRequest.Run(page => generator.Generate());
        }

        private static string[] Lines(ExportRequest export)
        {
            // Strips a leading UTF-8 byte order mark if there is one. Splitting on CRLF leaves an
            // empty last entry for the final line break, which is why the expected arrays end with
            // "".
            return export.Text.TrimStart('\uFEFF').Split(new[] { "\r\n" }, StringSplitOptions.None);
        }

        [Fact]
        public void CsvExportWritesHeaderAndOneLinePerRow()
        {
            ExportRequest export = Export(new XtraReportGenerator(Sites(2), ReportExportFormat.CSV, "Site Search", "Results"));

            string path = export.SaveAs(OutputDirectory);
            Assert.EndsWith(".csv", path);
            Assert.StartsWith("Site Search - Results_", Path.GetFileName(path));
            // Only the field holding a comma is quoted; the other fields are written bare.
            Assert.Equal(new[] { "Title,Url,Lists", "\"Doe, John\",http://127.0.0.1/sites/s1,10", "Site 2,http://127.0.0.1/sites/s2,20", "" }, Lines(export));
        }

        [Fact]
        public void PdfExportWritesAPdfFileOverSeveralPages()
        {
            ExportRequest export = Export(new XtraReportGenerator(Sites(40), ReportExportFormat.PDF, "Site Search", "Results"));

            string path = export.SaveAs(OutputDirectory);
            Assert.EndsWith(".pdf", path);
            // The content type is checked as the export sets it, with its own capitalisation.
            Assert.Equal("application/PDF", export.Headers["Content-Type"]);
            Assert.StartsWith("%PDF-", export.Text);
            // 40 rows fill two pages, so the PDF's page tree has a count of 2.
            Assert.Contains("/Type/Pages/Count 2", export.Text);
        }

        [Fact]
        public void XlsExportWritesASheetNamedAsAsked()
        {
            XtraReportGenerator generator = new XtraReportGenerator(Sites(2), ReportExportFormat.XLS, "Site Search", "Results") { XlsSheetName = "Sites" };
            ExportRequest export = Export(generator);

            Assert.EndsWith(".xls", export.SaveAs(OutputDirectory));
            Assert.Contains("<Worksheet ss:Name=\"Sites\">", export.Text);
            // The integer Lists column becomes a Number cell, and text is written as a String cell
            // without CSV quoting.
            Assert.Contains("<Cell><Data ss:Type=\"Number\">20</Data></Cell>", export.Text);
            Assert.Contains("<Data ss:Type=\"String\">Doe, John</Data>", export.Text);
        }

        [Fact]
        public void RtfExportWritesTheTableAsRtf()
        {
            ExportRequest export = Export(new XtraReportGenerator(Sites(2), ReportExportFormat.RTF, "Site Search", "Results"));

            Assert.EndsWith(".rtf", export.SaveAs(OutputDirectory));
            Assert.StartsWith(@"{\rtf1", export.Text);
            // In RTF, \cell ends a table cell and \row ends a row.
            Assert.Contains(@"Doe, John\cell", export.Text);
            Assert.Contains(@"\row", export.Text);
        }

        [Fact]
        public void AccountSecurityReportIsRenderedToPdfThroughTheFoRenderer()
        {
            AccountSecurityRptXml report = new AccountSecurityRptXml("Account Security")
            {
                UserInfo = new AccountSecurityUserInfo(@"CONTOSO\jdoe", "John Doe", "jdoe@example.org"),
                SiteInfo = new AccountSecuritySiteInfo("Team Site", "http://127.0.0.1/sites/team", "Yes", "No")
            };

            // The report writes to the page it is given and does not look for the current request.
            ExportRequest export = ExportRequest.Run(page => report.ExportXmlToPdf(page), false);

            Assert.EndsWith(".pdf", export.SaveAs(OutputDirectory));
            Assert.StartsWith("%PDF-", export.Text);
        }

        [Fact]
        public void ExportRefusesAMissingGridAndTooManyRows()
        {
            XtraReportGenerator noGrid = new XtraReportGenerator(ReportExportFormat.CSV, "Site Search", "Results");
            // ArgumentNullException adds the parameter name after the message, which is why only
            // the start of the message is compared.
            ArgumentNullException missing = Assert.Throws<ArgumentNullException>(() => noGrid.Generate());
            Assert.StartsWith("No grid is set for the export.", missing.Message);

            // PDF allows at most 5,000 rows; the limit is checked before anything is written.
            XtraReportGenerator tooMany = new XtraReportGenerator(Sites(5001), ReportExportFormat.PDF, "Site Search", "Results");
            // 5,001 rows are one over the PDF limit.
            Exception refused = Assert.Throws<Exception>(() => tooMany.Generate());
            Assert.Contains("Exports to PDF are limited to", refused.Message);

            // The same rows are within the CSV limit of 25,000.
            ExportRequest export = Export(new XtraReportGenerator(Sites(5001), ReportExportFormat.CSV, "Site Search", "Results"));
            string[] lines = Lines(export);
            // lines[0] is the header, so lines[5001] is row 5001, and its Lists value is 5001 × 10
            // = 50010.
            Assert.Equal("Site 5001,http://127.0.0.1/sites/s5001,50010", lines[5001]);
            // One header line, 5,001 rows and the empty entry after the final line break make
            // 5,003.
            Assert.Equal(5003, lines.Length);
        }

        [Fact]
        public void EmptyGridExportsTheNoDataMessage()
        {
            ExportRequest export = Export(new XtraReportGenerator(Sites(0), ReportExportFormat.CSV, "Site Search", "Results"));

            // With zero rows, the message is written in place of the header and the rows.
            Assert.Equal(new[] { "There is no data to export.", "" }, Lines(export));
        }

        [Fact]
        public void NameValueExportTurnsHeadingsIntoSectionsAndSpacesTheNames()
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("General:", ""),
                new KeyValuePair<string, string>("Title", "Team Site"),
                new KeyValuePair<string, string>("Url", "http://127.0.0.1/sites/team")
            };
            XtraReportGenerator generator = new XtraReportGenerator(pairs, ReportExportFormat.CSV, "Site Manager", "") { IsNameValueExport = true };

            ExportRequest export = Export(generator);

            // Each pair becomes "name,value" followed by an empty "," line. The heading loses its
            // colon, and its empty value leaves "General,".
            Assert.Equal(new[] { "General,", ",", "Title,Team Site", ",", "Url,http://127.0.0.1/sites/team", "" }, Lines(export));
        }
    }
}
