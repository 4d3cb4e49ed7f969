/*
 * Tests BESRFormatter, which turns BESR slip XML into XSL-FO through slip.xsl and renders FO as
 * PDF. Slip is the valid sample, fed either as a file or as an XmlNode, and broken variants are
 * made by string replacement. The tests cover the FO contents and the ShowPositionMarks switch,
 * and read the PDF text back through pdftotext, which must be on the PATH. They also cover schema
 * rejection, the file overload wrapping errors in ApplicationException, and missing files or a
 * null node.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Xunit;

namespace Raldatec.BESRFormatter.Tests
{
    public class BESRFormatterTests
    {
        private const string Slip =
            "<BESRData><Account>01-162-8</Account><Amount>1250.50</Amount>" +
            "<ReferenceNumber>210000000003139471430009017</ReferenceNumber>" +
            "<Beneficiary><Line>Muster Treuhand AG</Line></Beneficiary>" +
            "<Payer><Line>Anna Beispiel</Line><Line>1003 Lausanne</Line></Payer></BESRData>";

        private static readonly string Stylesheet = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "slip.xsl");

        /// <summary>
        /// Returns the root element rather than the document, which is the form the node overload
        /// of GenerateBESR receives.
        /// </summary>
        private static XmlNode Load(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        /// <summary>
        /// The files made here are not deleted by the tests.
        /// </summary>
        private static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
        }

        private static string PdfText(string pdfFile)
        {
            // The "-" argument makes pdftotext write to standard output. The output is read to the
            // end before WaitForExit, so a full pipe cannot block the process.
            ProcessStartInfo start = new ProcessStartInfo("pdftotext", "\"" + pdfFile + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void GenerateBESR_WritesFoWithSlipValues_AndMarksOnlyWhenSwitchedOn()
        {
            string data = TempFile(".xml"), plain = TempFile(".fo"), marked = TempFile(".fo");
            File.WriteAllText(data, Slip);
            BESRFormatter formatter = new BESRFormatter();
            // The same instance first writes the plain file, then ShowPositionMarks is switched on
            // and the node overload writes the marked file.
            formatter.GenerateBESR(data, Stylesheet, plain);
            formatter.ShowPositionMarks = true;
            formatter.GenerateBESR(Load(Slip), Stylesheet, marked);

            XmlDocument fo = new XmlDocument();
            fo.Load(plain);
            // The result must be XSL-FO, so its root lies in the XSL Format namespace.
            Assert.Equal("http://www.w3.org/1999/XSL/Format", fo.DocumentElement.NamespaceURI);
            string plainText = fo.DocumentElement.InnerText;
            Assert.Contains("Account 01-162-8", plainText);
            Assert.Contains("Amount 1250.50", plainText);
            Assert.Contains("Reference 210000000003139471430009017", plainText);
            Assert.DoesNotContain("MARK", plainText);
            Assert.Contains("MARK", File.ReadAllText(marked));
        }

        [Fact]
        public void CreatePDF_FromGeneratedFo_HoldsTheSlipValues()
        {
            BESRFormatter formatter = new BESRFormatter();
            string pdf = TempFile(".pdf");
            // Without an output path GenerateBESR returns the FO as a Stream. It is disposed once
            // CreatePDF has read it.
            using (Stream fo = formatter.GenerateBESR(Load(Slip), Stylesheet))
            {
                formatter.CreatePDF(fo, pdf);
            }

            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            string text = PdfText(pdf);
            Assert.Contains("Account 01-162-8", text);
            Assert.Contains("Amount 1250.50", text);
            Assert.Contains("Reference 210000000003139471430009017", text);
            Assert.Contains("Anna Beispiel", text);
            Assert.Contains("1003 Lausanne", text);
        }

        [Fact]
        public void GenerateBESR_RefusesDataThatBreaksTheSchema()
        {
            // The node overload lets the schema error through unwrapped, whereas the file overload
            // wraps errors in ApplicationException.
            XmlNode broken = Load(Slip.Replace("<Amount>1250.50</Amount>", "<Amount>twelve</Amount>"));
            Assert.Throws<XmlSchemaValidationException>(() => new BESRFormatter().GenerateBESR(broken, Stylesheet));
        }

        [Fact]
        public void GenerateBESR_ToFile_WrapsErrorsAsApplicationException_AndWritesNothing()
        {
            string data = TempFile(".xml"), output = TempFile(".fo");
            // An account without dashes breaks the schema. The message must name Account, and no
            // output file may be created.
            File.WriteAllText(data, Slip.Replace("01-162-8", "1628"));
            BESRFormatter formatter = new BESRFormatter();

            ApplicationException refused = Assert.Throws<ApplicationException>(() => formatter.GenerateBESR(data, Stylesheet, output));
            Assert.Contains("Account", refused.Message);
            Assert.False(File.Exists(output));

            // Truncated XML fails before validation, with a read error instead.
            File.WriteAllText(data, "<BESRData>");
            ApplicationException unreadable = Assert.Throws<ApplicationException>(() => formatter.GenerateBESR(data, Stylesheet));
            Assert.Contains("Unable to read the XML-file", unreadable.Message);
        }

        [Fact]
        public void MissingFilesAndNullNode_AreRejected()
        {
            BESRFormatter formatter = new BESRFormatter();
            string missing = TempFile(".xml");
            // A missing data file, a missing stylesheet, or a missing FO file for either CreatePDF
            // overload gives FileNotFoundException. A null node gives ArgumentNullException.
            Assert.Throws<FileNotFoundException>(() => formatter.GenerateBESR(missing, Stylesheet));
            Assert.Throws<FileNotFoundException>(() => formatter.GenerateBESR(Load(Slip), missing));
            Assert.Throws<FileNotFoundException>(() => formatter.CreatePDF(missing));
            Assert.Throws<FileNotFoundException>(() => formatter.CreatePDF(missing, TempFile(".pdf")));
            Assert.Throws<ArgumentNullException>(() => formatter.GenerateBESR((XmlNode)null, Stylesheet));
        }
    }
}
