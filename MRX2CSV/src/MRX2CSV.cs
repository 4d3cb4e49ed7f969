/*
 * Converts XML files into one text output by running each file through an XSLT stylesheet and
 * appending every result to the same output file. A TransformationExtension is handed to the
 * stylesheet, whose Show methods the stylesheet can call to decide which sections to emit.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;

namespace MRX2CSV
{
    public class MRX2CSV
    {
        public MRX2CSV()
        {
        }

        public void Convert(IEnumerable<string> inputFiles, string outputFile, string styleSheet, TransformationExtension transformationExtension)
        {
            // The writer below opens in append mode, so without this delete the output of an
            // earlier run would remain at the top.
            if (File.Exists(outputFile))
            {
                File.Delete(outputFile);
            }

            foreach (var inputFilename in inputFiles)
            {
                XmlDocument doc = new XmlDocument();
                // A malformed file throws here, before its output is written; results already
                // appended for earlier files stay in the output.
                doc.Load(inputFilename);

                using (StreamWriter writer = new StreamWriter(outputFile, true, Encoding.Default))
                {
                    XsltSettings xsltSettings = new XsltSettings(false, true);
                    XslCompiledTransform xslt = new XslCompiledTransform(true);
                    xslt.Load(styleSheet, xsltSettings, null);

                    XsltArgumentList xsltArgumentList = new XsltArgumentList();
                    // The stylesheet must bind a prefix to this exact namespace URI to call the
                    // object's methods.
                    xsltArgumentList.AddExtensionObject("urn:transformationExtension", transformationExtension);

                    // A null resolver stops the reader from fetching external DTDs or entities.
                    xslt.Transform(new XmlTextReader(inputFilename) { XmlResolver = null }, xsltArgumentList, writer);
                }
            }
        }
    }

    public class TransformationExtension
    {
        /// <summary>
        /// Every section is exported by default; set a property to false to leave that section out.
        /// </summary>
        public TransformationExtension()
        {
            ExportPayment = true;
            ExportLocation = true;
            ExportSettlement = true;
            ExportSettlementPerBrand = true;
            ExportBatch = true;
            ExportTransaction = true;
        }

        // Export Payment Element
        public bool ExportPayment { get; set; }
        public bool ExportLocation { get; set; }
        public bool ExportSettlement { get; set; }
        public bool ExportSettlementPerBrand { get; set; }
        public bool ExportBatch { get; set; }
        public bool ExportTransaction { get; set; }

        /// <summary>
        /// XSLT extension objects expose methods rather than properties, so each flag is read
        /// through a Show method.
        /// </summary>
        public bool ShowExportPayment()
        {
            return ExportPayment;
        }

        public bool ShowExportLocation()
        {
            return ExportLocation;
        }

        public bool ShowExportSettlement()
        {
            return ExportSettlement;
        }

        public bool ShowExportSettlementPerBrand()
        {
            return ExportSettlementPerBrand;
        }

        public bool ShowExportBatch()
        {
            return ExportBatch;
        }

        public bool ShowExportTransaction()
        {
            return ExportTransaction;
        }
    }
}
