/*
 * Builds an XML posting file from the strategy's bookings in an Abacus interchange layout and
 * saves it. run resets the shared XmlDocument and writes a MESSAGE-INFO header. Then, for each
 * booking that is not ignored, it writes one POSTING per detail booking, each holding a
 * COMPOUND-POSTING built from the booking and a SINGLE-POSTING built from the detail booking. Both
 * amounts follow one currency rule: in the lead currency the amount goes into
 * Amount-In-GL-Currency, and in any other currency it goes into POSTED-AMOUNT/Amount. One info
 * message per booking reports its detail count and total.
 */
using System;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using FIBUExport.Configuration;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.AbacusExport
{
    [ExportInfo(true, "Abacus XML 2003", "81A4B8EA-2608-4021-8CC5-30938EDA01D7", ".xml", ExportGroup.Abacus, VATExportType.Single)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 }, new string[] { "S232", "S142" })]
    [ExportSpeciality(ExpSpecType.ClientIdSupport)]
    public class AbacusXML2003Export : Export
    {
        #region Membervariables
        // Written as the Value attribute of Decimal-Mark in the header.
        const string DECIMAL_MARK = "POINT";
        // Posting texts longer than this are cut to their first 30 characters.
        const int MAX_POSTING_TEXT_LENGTH = 30;
        private XmlDocument doc;
        // Read from configuration once, when the export object is created, so a later change to
        // the setting does not reach this instance.
        private string leadCurrency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;
        #endregion

        #region Constructor
        public AbacusXML2003Export()
            : base()
        {
            doc = new XmlDocument();
        }
        #endregion

      #region Object-logic
        // The document is reused across runs, so RemoveAll clears the previous output before the
        // declaration and root are added again; without it, a second root element could not be
        // added.
        public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
        {
            doc.RemoveAll();
            doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
            doc.AppendChild(doc.CreateElement("ABACUS-POSTING-RECORD-INTERCHANGE-V1.00-4"));

            createMessageInfo(doc.DocumentElement);
            foreach (Booking booking in strategy.Bookings)
            {
                // No export if ignore flag is set
                if (booking.Ignore)
                    continue;

                // Any exception from these checks ends run before Save, so no file is written.
                ExportHelper.SanityChecks(booking, this);

                foreach (DetailBooking detailBooking in booking.DetailBookings)
                {
                    createPosting(doc.DocumentElement, booking, detailBooking);
                }
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
                sb.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
                resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), sb.ToString()));
            }
            if (saveFile) doc.Save(filename);
        }
        // The sender Client-Id is fixed text, and the receiver Client-Id is left as an empty
        // element.
        private void createMessageInfo(XmlNode parent)
        {
            XmlElement n1 = doc.CreateElement("MESSAGE-INFO");

            XmlElement n2 = doc.CreateElement("MESSAGE-SENDER");
            XmlElement n21 = doc.CreateElement("Client-Id");
            n21.AppendChild(doc.CreateTextNode("Abacus FIBU"));
            n2.AppendChild(n21);
            n1.AppendChild(n2);

            XmlElement n3 = doc.CreateElement("MESSAGE-RECEIVER");
            XmlElement n31 = doc.CreateElement("Client-Id");
            n3.AppendChild(n31);
            n1.AppendChild(n3);

            XmlElement n4 = doc.CreateElement("Decimal-Mark");
            n4.SetAttribute("Value", DECIMAL_MARK);
            n1.AppendChild(n4);

            parent.AppendChild(n1);
        }
        // POSTING holds a COMPOUND-POSTING built from the booking and, added last, one
        // SINGLE-POSTING from the detail booking; that is why Number-Of-Single-Postings is always
        // 1.
        private void createPosting(XmlNode parent, Booking booking, DetailBooking detailBooking)
        {
            // Posting
            XmlElement no = doc.CreateElement("POSTING");

            XmlElement no1 = doc.CreateElement("COMPOUND-POSTING");
            no1.SetAttribute("Actual-Budget", "A");
            no1.SetAttribute("Single-Compound", "S");
            no1.SetAttribute("Type", "Normal");
            // Debit-Credit is D for a debit booking and C for anything else.
            no1.SetAttribute("Debit-Credit", booking.DCFlag == DCFlagType.Debit? "D":"C");
            no.AppendChild(no1);

            XmlElement no12 = doc.CreateElement("CLIENT-COMPANY");
            XmlElement no13 = doc.CreateElement("Client-Id");
            // The client id comes from configuration and is the same for every posting.
            no13.AppendChild(doc.CreateTextNode(FibuSyncConfiguration.Instance.Settings.ClientId));
            no12.AppendChild(no13);
            no1.AppendChild(no12);

            XmlElement no14 = doc.CreateElement("Business-Area");
            no14.AppendChild(doc.CreateTextNode(booking.Element3));
            no1.AppendChild(no14);

            XmlElement no15 = doc.CreateElement("GL-Currency");
            no15.AppendChild(doc.CreateTextNode(leadCurrency));
            no1.AppendChild(no15);

            XmlElement no2 = doc.CreateElement("COMPOUND-POSTING-REFERENCE");
            XmlElement no21 = doc.CreateElement("Reference-No");
            // The compound posting and the single posting share the detail booking's voucher
            // number as their reference.
            no21.AppendChild(doc.CreateTextNode(detailBooking.VoucherNumberString));
            no2.AppendChild(no21);
            no1.AppendChild(no2);

            XmlElement no22 = doc.CreateElement("Number-Of-Single-Postings");
            no22.AppendChild(doc.CreateTextNode("1"));
            no1.AppendChild(no22);

            XmlElement no31 = doc.CreateElement("POSTING-INFO");

            XmlElement no32 = doc.CreateElement("POSTING-DATE");
            XmlElement no33 = doc.CreateElement("Date");
            no33.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("dd.MM.yyyy")));
            no32.AppendChild(no33);
            no31.AppendChild(no32);

            // ExportHelper resolves the currency from the booking and the currency of Element1.
            string currencyBooking = ExportHelper.GetBookingCurrency(booking, booking.Element1.Currency);
            XmlElement no34 = doc.CreateElement("POSTED-AMOUNT");
            XmlElement no35 = doc.CreateElement("Amount");
            no35.SetAttribute("Currency", currencyBooking);
            // Example: with lead currency CHF and a EUR booking, Amount has Currency EUR and holds
            // the amount, while Amount-In-GL-Currency is empty. For a CHF booking, Amount has only
            // the attribute and the amount goes into Amount-In-GL-Currency.
            if (leadCurrency != currencyBooking)
                no35.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(detailBooking.Amount)));
            no34.AppendChild(no35);
            no31.AppendChild(no34);

            XmlElement no3a = doc.CreateElement("Amount-In-GL-Currency");
            if (leadCurrency != currencyBooking)
                no3a.AppendChild(doc.CreateTextNode(""));
            else
                no3a.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(detailBooking.Amount)));
            no31.AppendChild(no3a);

            XmlElement no36 = doc.CreateElement("Acct-No");
            no36.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
            no31.AppendChild(no36);

            // Cost-Center is written only when the booking requires one, and it takes Element2.
            if (booking.RequiresCostCenter)
            {
                XmlElement no37 = doc.CreateElement("Cost-Center");
                no37.AppendChild(doc.CreateTextNode(booking.Element2));
                no31.AppendChild(no37);
            }

            XmlElement no38 = doc.CreateElement("Posting-Text");
            string text = detailBooking.BookingText;
            // For example, a 45-character text keeps characters 0 to 29.
            text = text.Length > MAX_POSTING_TEXT_LENGTH ? text.Substring(0, MAX_POSTING_TEXT_LENGTH) : text;
            no38.AppendChild(doc.CreateTextNode(text));
            no31.AppendChild(no38);
            no1.AppendChild(no31);

            parent.AppendChild(no);

            // SinglePosting
            createSinglePosting(no, detailBooking, booking);
         }
         // Repeats the posting info of createPosting using the detail booking's date, account,
         // cost center and currency, then adds a TAX-INFO block, so every SINGLE-POSTING carries
         // one.
         private void createSinglePosting(XmlNode parent, DetailBooking detailBooking, Booking booking)
        {
            XmlElement no = doc.CreateElement("SINGLE-POSTING");
            no.SetAttribute("Type", "Normal");
            // The direction comes from the parent booking, not the detail booking, so both
            // postings in a POSTING have the same Debit-Credit.
            no.SetAttribute("Debit-Credit", booking.DCFlag == DCFlagType.Debit ? "D":"C");
            XmlElement no1 = doc.CreateElement("SINGLE-POSTING-REFERENCE");
            XmlElement no11 = doc.CreateElement("Reference-No");
            no11.AppendChild(doc.CreateTextNode(detailBooking.VoucherNumberString));
            no1.AppendChild(no11);
            no.AppendChild(no1);

            XmlElement no2 = doc.CreateElement("POSTING-INFO");
            XmlElement no21 = doc.CreateElement("POSTING-DATE");
            XmlElement no22 = doc.CreateElement("Date");
            no22.AppendChild(doc.CreateTextNode(detailBooking.BookingDate.ToString("dd.MM.yyyy")));
            no21.AppendChild(no22);
            no2.AppendChild(no21);

            // The currency is resolved from the detail booking's own Element1, and the amount rule
            // below depends on it.
            string currencyDetailBooking = ExportHelper.GetBookingCurrency(booking, detailBooking.Element1.Currency);
            XmlElement no23 = doc.CreateElement("POSTED-AMOUNT");
            XmlElement no24 = doc.CreateElement("Amount");
            no24.SetAttribute("Currency", currencyDetailBooking);
            if (leadCurrency != currencyDetailBooking)
                no24.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(detailBooking.Amount)));
            no23.AppendChild(no24);
            no2.AppendChild(no23);

            XmlElement no25 = doc.CreateElement("Amount-In-GL-Currency");
            if (leadCurrency != currencyDetailBooking)
                no25.AppendChild(doc.CreateTextNode(""));
            else
                no25.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(detailBooking.Amount)));
            no2.AppendChild(no25);

            XmlElement no26 = doc.CreateElement("Acct-No");
            no26.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
            no2.AppendChild(no26);

            if (detailBooking.RequiresCostCenter)
            {
                XmlElement no27 = doc.CreateElement("Cost-Center");
                no27.AppendChild(doc.CreateTextNode(detailBooking.Element2));
                no2.AppendChild(no27);
            }

            XmlElement no28 = doc.CreateElement("Posting-Text");
            string text = detailBooking.BookingText;
            text = text.Length > MAX_POSTING_TEXT_LENGTH ? text.Substring(0, MAX_POSTING_TEXT_LENGTH) : text;
            no28.AppendChild(doc.CreateTextNode(text));

            no2.AppendChild(no28);
            no.AppendChild(no2);

            // Add taxinfo when vat is supplied
            if (booking.VATRequired || detailBooking.VATRequired)
            {
                Configuration.VATCodeFolder.VATCode vatcode = (booking.VATRequired) ? booking.VATCode : detailBooking.VATCode;
                bool exclusive = booking.VATRequired ? booking.VATExclusive : detailBooking.VATExclusive;
                XmlElement no31 = doc.CreateElement("TAX-INFO");
                no31.SetAttribute("Inclusive-Exclusive", exclusive ? "E":"I");
                no31.SetAttribute("Type-Of-Tax", "0");
                no31.SetAttribute("Use-Code", "0");
                no.AppendChild(no31);

                XmlElement no32 = doc.CreateElement("Amount-In-GL-Currency");
                no31.AppendChild(no32);

                XmlElement no33 = doc.CreateElement("Tax-Rate");
                no31.AppendChild(no33);

                XmlElement no34 = doc.CreateElement("Tax-Coef");
                no31.AppendChild(no34);

                XmlElement no35 = doc.CreateElement("Tax-Code");
                no35.AppendChild(doc.CreateTextNode(vatcode.Code));
                no31.AppendChild(no35);

                XmlElement no36 = doc.CreateElement("Amount");
                no36.SetAttribute("Currency", currencyDetailBooking);
                no31.AppendChild(no36);

                XmlElement no37 = doc.CreateElement("Amount-Value");
                no36.AppendChild(no37);
            }
            else
            {
                // Without VAT, the same block is written with no attributes, no Tax-Coef and an
                // empty Tax-Code.
                XmlElement no31 = doc.CreateElement("TAX-INFO");

                XmlElement no32 = doc.CreateElement("Amount-In-GL-Currency");
                no31.AppendChild(no32);

                XmlElement no33 = doc.CreateElement("Tax-Rate");
                no31.AppendChild(no33);

                XmlElement no35 = doc.CreateElement("Tax-Code");
                no31.AppendChild(no35);

                no.AppendChild(no31);

                XmlElement no36 = doc.CreateElement("Amount");
                no36.SetAttribute("Currency", currencyDetailBooking);
                no31.AppendChild(no36);

                XmlElement no37 = doc.CreateElement("Amount-Value");
                no36.AppendChild(no37);
            }

            parent.AppendChild(no);
        }
      #endregion
    }
}
