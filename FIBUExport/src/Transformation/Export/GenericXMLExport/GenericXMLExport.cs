/*
 * Builds an XML document of postings from the strategy's bookings and payments, then saves it or
 * transforms it with XSLT stylesheets from the preview path into HTML or PDF files. The private
 * run clears the shared doc field and writes a MESSAGE-INFO header. For each booking that is not
 * ignored, it then appends one POSTING per detail booking, and each POSTING pairs a compound
 * posting with a single posting. The HTML and PDF paths write that document to a fixed temp file,
 * reload it, transform it and delete the temp file in a finally block. Two public runPDF overloads
 * skip the posting XML and transform a supplied or SWIFT-built document instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;
using System.Xml;
using System.IO;
using FIBUExport.Configuration.VATCodeFolder;
using System.Xml.Xsl;

namespace FIBUExport.Transformation.Export.GenericXMLExport
{
    [OptionalElements(new int[] { 2, 3 }, new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality]
    [ExportInfo(false, "Generic XML", "C83CE8C3-CE56-4309-9A08-4401F1AA1E84", ".xml", ExportGroup.Generic, VATExportType.Single)]
    [MandatoryElements(1, "S231")]
    public class GenericXMLExport : Export, IDebitorExport
    {
        // Written as the Value attribute of the Decimal-Mark element in MESSAGE-INFO.
        private const string DECIMAL_MARK = "POINT";
        // One document shared by every builder method; run clears and refills it, so it holds only
        // the most recent export.
        private XmlDocument doc;

        public GenericXMLExport()
        {
            doc = new XmlDocument();
        }

        public DebitorExportType Type { get { return DebitorExportType.Generic; } }

        // Exports both bookings and payments into one document.
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            run(filename, saveFile, resultMessages, ExportType.All);
        }

        // Selects which collections run writes: All writes both, Booking skips payments and
        // Payment skips bookings.
        private enum ExportType { All, Booking, Payment }

        private void run(string filename, bool saveFile, List<MessageObject> resultMessages, ExportType exportType)
        {
            // Clearing first matters because an XmlDocument accepts only one document element, so
            // appending a second root on a repeated call would throw.
            doc.RemoveAll();
            doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
            doc.AppendChild(doc.CreateElement("GENERIC-POSTING-RECORD-EXPORT"));
            createMessageInfo(doc.DocumentElement);

            if (exportType != ExportType.Payment)
            {
                foreach (Booking booking in this.strategy.Bookings)
                {
                    exportBooking(booking, resultMessages);
                }
            }

            if (exportType != ExportType.Booking)
            {
                // Payments are written through their Booking, so they produce the same POSTING
                // structure as ordinary bookings.
                foreach (Payment payment in this.strategy.Payments)
                {
                    exportBooking(payment.Booking, resultMessages);
                }
            }

            // With saveFile false the document is still built and messages are still added; the
            // result stays only in doc.
            if (saveFile)
            {
                doc.Save(filename);
            }
        }

        private void exportBooking(Booking booking, List<MessageObject> resultMessages)
        {
            // Ignored bookings produce neither postings nor an info message.
            if (!booking.Ignore)
            {
                // Runs before any element is appended for this booking.
                ExportHelper.SanityChecks(booking, this);
                foreach (DetailBooking detailBooking in booking.DetailBookings)
                {
                    // A booking with three detail bookings adds three POSTING elements, each with
                    // its own compound and single posting.
                    createPosting(doc.DocumentElement, booking, detailBooking);
                }
                var sb = new StringBuilder();
                // The info message combines the detail-booking count and the booking's formatted
                // amount, using the resource format strings.
                sb.Append(string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
                sb.Append(", " + string.Format(Resource.GetString("S768"), booking.GetFormattedAmount(true)));
                resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), sb.ToString()));
            }
        }

        // Header block: the sender Client-Id has fixed text, the receiver Client-Id is left empty,
        // and the decimal mark comes from DECIMAL_MARK.
        private void createMessageInfo(XmlNode parent)
        {
            // MESSAGE-INFO
            XmlElement messageInfo = doc.CreateElement("MESSAGE-INFO");

            // Message-Sender
            XmlElement messageSender = doc.CreateElement("MESSAGE-SENDER");
            XmlElement clientId = doc.CreateElement("Client-Id");
            clientId.AppendChild(doc.CreateTextNode("Generic FIBU"));
            messageSender.AppendChild(clientId);
            messageInfo.AppendChild(messageSender);

            // Message-Receiver
            XmlElement messageReceiver = doc.CreateElement("MESSAGE-RECEIVER");
            // Reuses the variable for the receiver's Client-Id, which gets no text node and so is
            // written as an empty element.
            clientId = doc.CreateElement("Client-Id");
            messageReceiver.AppendChild(clientId);
            messageInfo.AppendChild(messageReceiver);

            var decimalMark = doc.CreateElement("Decimal-Mark");
            decimalMark.SetAttribute("Value", DECIMAL_MARK);
            messageInfo.AppendChild(decimalMark);

            parent.AppendChild(messageInfo);
        }


        // The compound part takes currency, date, Element1 account, optional cost center and
        // Element3 from the booking, but its amount and voucher reference from the detail booking.
        private void createPosting(XmlNode parent, Booking booking, DetailBooking detailBooking)
        {
            // POSTING
            XmlElement posting = doc.CreateElement("POSTING");

            // COMPOUND POSTING
            XmlElement compoundPosting = doc.CreateElement("COMPOUND-POSTING");
            // Fixed attribute values; Debit-Credit is "D" for a Debit flag and "C" for any other
            // flag value.
            compoundPosting.SetAttribute("Actual-Budget", "A");
            compoundPosting.SetAttribute("Single-Compound", "S");
            compoundPosting.SetAttribute("Type", "Normal");
            compoundPosting.SetAttribute("Debit-Credit", booking.DCFlag == DCFlagType.Debit ? "D" : "C"); //Attribute (DEBIT-CREDIT)

            XmlElement slipKind = doc.CreateElement("GL-Currency");
            slipKind.AppendChild(doc.CreateTextNode(booking.Currency.ToString()));
            compoundPosting.AppendChild(slipKind);

            XmlElement compoundPostingRef = doc.CreateElement("COMPOUND-POSTING-REFERENCE");
            XmlElement refNo = doc.CreateElement("Reference-No");
            // The compound reference is always the detail booking's voucher number, unlike the
            // single posting's reference.
            refNo.AppendChild(doc.CreateTextNode(detailBooking.VoucherNumberString));
            compoundPostingRef.AppendChild(refNo);
            compoundPosting.AppendChild(compoundPostingRef);

            XmlElement numberOfSinglePostings = doc.CreateElement("Number-Of-Single-Postings");
            // Always "1" because createSinglePosting appends exactly one SINGLE-POSTING to each
            // POSTING.
            numberOfSinglePostings.AppendChild(doc.CreateTextNode("1"));
            compoundPosting.AppendChild(numberOfSinglePostings);

            XmlElement postingInfo = doc.CreateElement("POSTING-INFO");
            XmlElement postingDate = doc.CreateElement("POSTING-DATE");
            XmlElement date = doc.CreateElement("Date");
            // In this custom format the dots are literal, so day 5 of month 3 gives "05.03"
            // followed by the four-digit year.
            date.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("dd.MM.yyyy")));
            postingDate.AppendChild(date);
            postingInfo.AppendChild(postingDate);
            XmlElement postedAmount = doc.CreateElement("POSTED-AMOUNT");
            XmlElement amount = doc.CreateElement("Amount");
            amount.SetAttribute("Currency", booking.Element1.Currency.ToString());
            // The Amount text is the literal "0" with Element1's currency; the real value goes
            // into Amount-In-GL-Currency.
            amount.AppendChild(doc.CreateTextNode("0"));
            postedAmount.AppendChild(amount);
            postingInfo.AppendChild(postedAmount);
            XmlElement amountInGlCurrency = doc.CreateElement("Amount-In-GL-Currency");
            // Uses the detail booking's amount, not the booking total, so it matches the value in
            // the paired single posting.
            amountInGlCurrency.AppendChild(doc.CreateTextNode(detailBooking.GetFormattedAmount(true)));
            postingInfo.AppendChild(amountInGlCurrency);
            XmlElement saccountNo = doc.CreateElement("SAcct-No");
            saccountNo.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
            postingInfo.AppendChild(saccountNo);

            // Cost-Center appears only when the booking requires it, with Element2 as its text.
            if (booking.RequiresCostCenter)
            {
                XmlElement costCenter = doc.CreateElement("Cost-Center");
                costCenter.AppendChild(doc.CreateTextNode(booking.Element2));
                postingInfo.AppendChild(costCenter);
            }

            XmlElement aVoucher = doc.CreateElement("GB");
            aVoucher.AppendChild(doc.CreateTextNode(booking.Element3));
            postingInfo.AppendChild(aVoucher);
            XmlElement postingText = doc.CreateElement("Posting-Text");
            postingText.AppendChild(doc.CreateTextNode(detailBooking.BookingText));
            postingInfo.AppendChild(postingText);
            compoundPosting.AppendChild(postingInfo);
            posting.AppendChild(compoundPosting);

            // Appended after COMPOUND-POSTING, so each POSTING lists the compound part first and
            // the single part second.
            createSinglePosting(posting, detailBooking, booking);

            parent.AppendChild(posting);
        }

        // Mirrors the compound part but takes date, currency, DAcct-No, cost center and Element3
        // from the detail booking, while Debit-Credit still follows the booking's flag; it always
        // adds a TAX-INFO block.
        private void createSinglePosting(XmlNode parent, DetailBooking detailBooking, Booking booking)
        {
            // SINGLE POSTING
            XmlElement singlePosting = doc.CreateElement("SINGLE-POSTING");
            singlePosting.SetAttribute("Type", "Normal");
            singlePosting.SetAttribute("Debit-Credit", booking.DCFlag == DCFlagType.Debit ? "D" : "C"); //Attribute (DEBIT-CREDIT)

            XmlElement singlePostingRef = doc.CreateElement("SINGLE-POSTING-REFERENCE");
            XmlElement refNo = doc.CreateElement("Reference-No");
            // Uses the booking's Reference when it is non-empty; with an empty Reference the
            // detail booking's voucher number is written instead.
            refNo.AppendChild(doc.CreateTextNode(booking.Reference.Length > 0 ? booking.Reference : detailBooking.VoucherNumberString));
            singlePostingRef.AppendChild(refNo);
            singlePosting.AppendChild(singlePostingRef);

            XmlElement postingInfo = doc.CreateElement("POSTING-INFO");
            XmlElement postingDate = doc.CreateElement("POSTING-DATE");
            XmlElement date = doc.CreateElement("Date");
            date.AppendChild(doc.CreateTextNode(detailBooking.BookingDate.ToString("dd.MM.yyyy")));
            postingDate.AppendChild(date);
            postingInfo.AppendChild(postingDate);
            XmlElement postedAmount = doc.CreateElement("POSTED-AMOUNT");
            XmlElement amount = doc.CreateElement("Amount");
            amount.SetAttribute("Currency", detailBooking.Currency.ToString());
            amount.AppendChild(doc.CreateTextNode("0"));
            postedAmount.AppendChild(amount);
            postingInfo.AppendChild(postedAmount);
            XmlElement amountInGlCurrency = doc.CreateElement("Amount-In-GL-Currency");
            amountInGlCurrency.AppendChild(doc.CreateTextNode(detailBooking.GetFormattedAmount(true)));
            postingInfo.AppendChild(amountInGlCurrency);
            XmlElement daccountNo = doc.CreateElement("DAcct-No");
            daccountNo.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
            postingInfo.AppendChild(daccountNo);

            if (detailBooking.RequiresCostCenter)
            {
                XmlElement costCenter = doc.CreateElement("Cost-Center");
                costCenter.AppendChild(doc.CreateTextNode(detailBooking.Element2));
                postingInfo.AppendChild(costCenter);
            }
            XmlElement aVoucher = doc.CreateElement("GB");
            aVoucher.AppendChild(doc.CreateTextNode(detailBooking.Element3));
            postingInfo.AppendChild(aVoucher);
            XmlElement postingText = doc.CreateElement("Posting-Text");
            postingText.AppendChild(doc.CreateTextNode(detailBooking.BookingText));
            postingInfo.AppendChild(postingText);
            singlePosting.AppendChild(postingInfo);

            // Booking-level VAT takes precedence: if the booking requires VAT, its code and amount
            // are used even when the detail booking also requires VAT.
            if (booking.VATRequired || detailBooking.VATRequired)
            {
                VATCode theVat = booking.VATRequired ? booking.VATCode : detailBooking.VATCode;
                // GetAmountVAT yields a long, which is formatted with the booking's currency even
                // when the VAT values come from the detail booking.
                long amountVAT = booking.VATRequired ? booking.GetAmountVAT(false) : detailBooking.GetAmountVAT(false);
                XmlElement taxInfo = doc.CreateElement("TAX-INFO");
                // Fixed attribute values written for every VAT posting.
                taxInfo.SetAttribute("Inclusive-Exclusive", "E");  //Attribute (INCLUSIVE-EXCLUSIVE)
                taxInfo.SetAttribute("Type-Of-Tax", "0");  //Attribute (NUMERIC)
                taxInfo.SetAttribute("Use-Code", "0");  //Attribute (NUMERIC)

                XmlElement amountInGlCurrencyVat = doc.CreateElement("Amount-In-GL-Currency");
                amountInGlCurrencyVat.AppendChild(doc.CreateTextNode(Util.FormatAmount(amountVAT, booking.Currency)));
                taxInfo.AppendChild(amountInGlCurrencyVat);
                XmlElement taxRateVat = doc.CreateElement("Tax-Rate");
                // Invariant culture with one decimal place, so a rate of 8 is written "8.0"
                // regardless of the machine's locale.
                taxRateVat.AppendChild(doc.CreateTextNode(string.Format(CultureInfo.InvariantCulture, "{0:0.0}", theVat.Rate)));
                taxInfo.AppendChild(taxRateVat);
                XmlElement taxCoefVat = doc.CreateElement("Tax-Coef");
                taxCoefVat.AppendChild(doc.CreateTextNode(theVat.Coefficient.ToString(CultureInfo.InvariantCulture)));
                taxInfo.AppendChild(taxCoefVat);
                XmlElement taxCodeVat = doc.CreateElement("Tax-Code");
                taxCodeVat.AppendChild(doc.CreateTextNode(theVat.Code));
                taxInfo.AppendChild(taxCodeVat);
                singlePosting.AppendChild(taxInfo);
            }
            else
            {
                // Without VAT, TAX-INFO is still emitted with zero amount and rate and an empty
                // Tax-Code, but without attributes or Tax-Coef.
                XmlElement taxInfo = doc.CreateElement("TAX-INFO");
                XmlElement amountInGlCurrencyVat = doc.CreateElement("Amount-In-GL-Currency");
                amountInGlCurrencyVat.AppendChild(doc.CreateTextNode("0"));
                taxInfo.AppendChild(amountInGlCurrencyVat);
                XmlElement taxRateVat = doc.CreateElement("Tax-Rate");
                taxRateVat.AppendChild(doc.CreateTextNode("0"));
                taxInfo.AppendChild(taxRateVat);
                XmlElement taxCodeVat = doc.CreateElement("Tax-Code");
                taxInfo.AppendChild(taxCodeVat);
                singlePosting.AppendChild(taxInfo);
            }
            parent.AppendChild(singlePosting);
        }

        // Does nothing when saveFile is false; otherwise it writes the full export as HTML through
        // the stylesheet named by resource F001.
        public void runHTML(string filename, bool saveFile, List<MessageObject> resultMessages, string title, string accountNo)
        {
            if (saveFile)
            {
                // General xml-file
                var tmpFilename = Path.Combine(Path.GetTempPath(), "FibuSyncXmlToPdf1.tmp");
                try
                {
                    run(tmpFilename, saveFile, resultMessages);

                    // This local document shadows the field; the transform reads the reloaded copy
                    // of what run saved.
                    var doc = new XmlDocument();
                    doc.Load(tmpFilename);

                    var xlsPath = Path.Combine(MasterConfiguration.Instance.FibuPath.PREVIEW_PATH, Resource.GetString("F001"));

                    var xsl = new XslCompiledTransform();
                    xsl.Load(xlsPath);

                    var argList = new XsltArgumentList();

                    // Fresh Saldo objects starting at 0 are registered under the urn namespaces so
                    // the stylesheet can call them as extension objects.
                    var custSaldo = new Saldo(0);
                    var custSollSaldo = new Saldo(0);
                    var custHabenSaldo = new Saldo(0);

                    using (StreamReader sr = new StreamReader(Path.Combine(MasterConfiguration.Instance.FibuPath.PREVIEW_PATH, "style.css")))
                    {
                        // The CSS file's content is wrapped in a STYLE element followed by a
                        // closing head tag and passed as the "stylesheet" parameter.
                        var css = string.Format("<STYLE TYPE='text/css'><!-- {0} --></STYLE></head>", sr.ReadToEnd());
                        sr.Close();

                        argList.AddExtensionObject("urn:custSaldo", custSaldo);
                        argList.AddExtensionObject("urn:custSollSaldo", custSollSaldo);
                        argList.AddExtensionObject("urn:custHabenSaldo", custHabenSaldo);
                        argList.AddParam("argaccountnr", "", accountNo);
                        argList.AddParam("title", "", title);
                        // DateTime.Now.ToString uses the current culture's format.
                        argList.AddParam("date", "", DateTime.Now.ToString());
                        argList.AddParam("stylesheet", "", css);
                    }

                    // The HTML output is written to filename in UTF-8.
                    var outputWriter = new XmlTextWriter(filename, Encoding.UTF8);

                    xsl.Transform(doc, argList, outputWriter);
                    outputWriter.Close();
                }
                finally
                {
                    File.Delete(tmpFilename);
                }
            }
        }

        #region PDF

        // Writes up to two PDFs and returns their names; the array is empty when saveFile is false
        // or there are neither bookings nor payments.
        public string[] runPDF(string filename, bool saveFile, List<MessageObject> resultMessages, string title, string accountNo)
        {
            var resultFiles = new List<string>();
            if (saveFile)
            {
                if (this.strategy.Bookings.Count > 0)
                {
                    // With both kinds present, "out.pdf" becomes "out_fibu.pdf" for bookings;
                    // Replace changes every ".pdf" occurrence in the path.
                    if (this.strategy.Payments.Count > 0)
                    {
                        filename = filename.Replace(".pdf", "_fibu.pdf");
                    }
                    runPDF(filename, resultMessages, title, ExportType.Booking);
                    resultFiles.Add(filename);
                }
                if (this.strategy.Payments.Count > 0)
                {
                    // Turns "out_fibu.pdf" into "out_debitor.pdf"; when there were no bookings the
                    // name has no "_fibu" and stays unchanged.
                    filename = filename.Replace("_fibu", "_debitor");
                    runPDF(filename, resultMessages, title, ExportType.Payment);
                    resultFiles.Add(filename);
                }
            }
            return resultFiles.ToArray();
        }

        // Builds a filtered export in a temp file, reloads it, picks the stylesheet by type,
        // transforms into memory and hands the result to GeneratePDF.
        private void runPDF(string filename, List<MessageObject> resultMessages, string title, ExportType type)
        {
            // General xml-file
            var tmpFilename = Path.Combine(Path.GetTempPath(), "FibuSyncXmlToPdf2.tmp");
            try
            {
                // Always saves here, since the temp file is the transform's input.
                run(tmpFilename, true, resultMessages, type);

                var doc = new XmlDocument();
                doc.Load(tmpFilename);

                var argList = new XsltArgumentList();
                var xslFile = string.Empty;
                // Only Booking and Payment select a stylesheet; the booking stylesheet also gets
                // the three Saldo extension objects starting at 0.
                if (type == ExportType.Booking)
                {
                    xslFile = Resource.GetString("F002");
                    var custSaldo = new Saldo(0);
                    var custSollSaldo = new Saldo(0);
                    var custHabenSaldo = new Saldo(0);
                    argList.AddExtensionObject("urn:custSaldo", custSaldo);
                    argList.AddExtensionObject("urn:custSollSaldo", custSollSaldo);
                    argList.AddExtensionObject("urn:custHabenSaldo", custHabenSaldo);
                }
                else if (type == ExportType.Payment)
                {
                    xslFile = Resource.GetString("F004");
                }
                argList.AddParam("title", "", title);
                argList.AddParam("date", "", DateTime.Now.ToString());
                argList.AddParam("mandator", "", Util.CurrentClient);

                var xslPath = Path.Combine(MasterConfiguration.Instance.FibuPath.PREVIEW_PATH, xslFile);
                var xsl = new XslCompiledTransform();
                xsl.Load(xslPath);

                // The transform output stays in memory and is rendered by GeneratePDF within the
                // using block, before the stream is disposed.
                using (var output = new MemoryStream())
                {
                    xsl.Transform(doc, argList, output);
                    GeneratePDF(output, filename);
                }
            }
            finally
            {
                File.Delete(tmpFilename);
            }
        }

        // Renders a caller-supplied document through the given stylesheet, with parameters taken
        // from the FibuSync settings.
        private void runPDF(string filename, string title, XmlDocument source, string xslFile)
        {
            var tmpFilename = Path.Combine(Path.GetTempPath(), "FibuSyncXmlToPdf3.tmp");
            try
            {
                // The source is written to the temp file and loaded back into the same document
                // before the transform.
                source.Save(tmpFilename);
                source.Load(tmpFilename);

                var xlsPath = Path.Combine(MasterConfiguration.Instance.FibuPath.PREVIEW_PATH, xslFile);
                var xsl = new XslCompiledTransform();
                xsl.Load(xlsPath);

                var argsList = new XsltArgumentList();
                argsList.AddParam("stringTitle", "", title);
                argsList.AddParam("stringDate", "", DateTime.Now.ToString());
                // bool.ToString yields "True" or "False", so the stylesheet receives capitalised
                // strings.
                argsList.AddParam("boolCompactView", "", FibuSyncConfiguration.Instance.Settings.BriefIgnoredSwiftMessages.ToString());
                argsList.AddParam("boolEsrImage", "", FibuSyncConfiguration.Instance.Settings.ShowESRIgnoredSwiftMessages.ToString());
                argsList.AddParam("intEsrImageHeight", "", FibuSyncConfiguration.Instance.Settings.MaxHeightESRImageMM.ToString());
                argsList.AddParam("mandator", "", Util.CurrentClient);

                var output = new MemoryStream();

                xsl.Transform(source, argsList, output);

                GeneratePDF(output, filename);
            }
            finally
            {
                File.Delete(tmpFilename);
            }
        }

        // Renders an arbitrary document with the stylesheet named by resource F003.
        public void runPDF(string filename, string title, XmlDocument source)
        {
            runPDF(filename, title, source, Resource.GetString("F003"));
        }

        // Wraps the node returned for this SWIFT transaction in a SwiftSingleBooking root and
        // renders it with the F005 stylesheet.
        public void runPDF(string filename, string title, SwiftUmsatz trx)
        {
            var singleBookingAsXmlDocument = new XmlDocument();
            XmlElement root = singleBookingAsXmlDocument.CreateElement("SwiftSingleBooking");
            // AppendChild accepts only nodes created by the same document, which is why this
            // document is passed into the call.
            root.AppendChild(trx.GetIgnoredSwitchBookings(singleBookingAsXmlDocument, 0, "SwiftSingleBooking", true));
            singleBookingAsXmlDocument.AppendChild(root);

            runPDF(filename, title, singleBookingAsXmlDocument, Resource.GetString("F005"));
        }

        // Renders an FO stream into memory with ibex4 and copies the bytes to outputFilename.
        private void GeneratePDF(Stream foStream, string outputFilename)
        {
            var fo = new ibex4.FODocument();

            var output = new MemoryStream();

            // FileMode.Create truncates any existing file, and it does so before rendering starts.
            var dest = new FileStream(outputFilename, FileMode.Create);
            // The transform leaves the stream positioned at its end; without rewinding, generate
            // would read no input.
            foStream.Position = 0;
            fo.generate(foStream, output, false);

            // Rewinds the rendered output so the whole buffer, sized from its Length, can be
            // copied to the file.
            output.Position = 0;
            var mybuffer = new byte[output.Length];
            output.Read(mybuffer, 0, mybuffer.Length);

            dest.Write(mybuffer, 0, mybuffer.Length);
            dest.Flush();
            dest.Close();

            output.Flush();
            output.Close();
        }

        #endregion
    }
}
