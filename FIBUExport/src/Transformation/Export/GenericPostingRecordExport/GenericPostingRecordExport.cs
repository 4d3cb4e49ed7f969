/*
 * Builds an XML posting record document in memory, with one Booking element per non-ignored
 * booking, and saves it to the given file when asked. run resets the shared XmlDocument field and
 * writes the root with a version attribute and an Info block. It then hands each booking to
 * createPosting, which writes the header fields and the booking's own account side, then calls
 * createSinglePosting to write the single detail booking as the opposite side. All nodes are
 * created through the doc field, so the helpers only make sense while run is building the current
 * document. An information message is added to resultMessages for each exported booking.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;
using System.Xml;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.GenericPostingRecordExport
{
    [ExportInfo(true, "Generic Posting Record", "4CCCCC74-BDD7-40e7-A1C4-584F3B27F3F3", ".xml", ExportGroup.Generic, VATExportType.Dual)]
    [MandatoryElements(1, "S231")]
    [OptionalElements(new int[] { 2, 3 }, new string[] { "S232", "S944" })]
    [FreeElements(4, 5)]
    [ExportSpeciality(new ExpSpecType[] { ExpSpecType.LoaderRequired })]
    public class GenericPostingRecordExport : Export
    {
        // Shared by all helpers: nodes must be created from this same document before they can be
        // appended to it. It is reused across runs of the same instance.
        private XmlDocument doc;

        public GenericPostingRecordExport()
        {
            doc = new XmlDocument();
        }

        public override void run(string filename, bool saveFile, System.Collections.Generic.List<MessageObject> resultMessages)
        {
            // Clears whatever an earlier run on this instance left behind, so each run ends up
            // with a single root and no stale bookings.
            doc.RemoveAll();
            doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
            doc.AppendChild(doc.CreateElement("GenericPostingRecord"));
            // The root carries the format version. The Info block is appended right after this,
            // before any Booking, so it is the root's first child.
            doc.DocumentElement.SetAttribute("Version", "3.1");

            // Message information (new on 05.06.2012, available since version 3.1 of generic posting record loader)
            createMessageInfo(doc.DocumentElement, strategy.Bookings.Count);

            // Ignored bookings get no Booking element and no message. The count passed to the Info
            // block above, however, is taken from the full list, ignored bookings included.
            foreach (Booking booking in strategy.Bookings)
            {
                if (!booking.Ignore)
                {
                    ExportHelper.SanityChecks(booking, this);

                    // Exactly one detail booking is required because createPosting writes only
                    // DetailBookings[0] as the opposite side. A booking with zero or two details
                    // throws and aborts the whole run before the save step, so no file is written.
                    if (booking.DetailBookings.Count != 1)
                    {
                        throw new System.NotSupportedException("Too less or too many detail bookings.");
                    }

                    createPosting(doc.DocumentElement, booking);

                    // Summary text: a label, then the posting type label padded to 18 characters
                    // by {0,-18}, then the detail count and the formatted amount placed into
                    // resource format strings.
                    var infoMessage = string.Empty;
                    infoMessage += Resource.GetString("S133") + ": ";
                    infoMessage += string.Format("{0,-18} ", booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"));
                    infoMessage += ", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count);
                    infoMessage += ", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount);

                    resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), infoMessage));
                }
            }

            // When saveFile is false the document is still fully built, so the run produces only
            // the messages.
            if (saveFile)
            {
                doc.Save(filename);
            }
        }

        // Erzeugt Informationen für den spezifischen Export
        private void createMessageInfo(XmlNode parent, int bookingCount)
        {
            // Info holds three children in a fixed order: a constant source name, the booking
            // count passed in, and the local time at creation. The time is formatted as two-digit
            // day and month, four-digit year, then 24-hour hours, minutes and seconds.
            var item = doc.CreateElement("Info");

            var node2 = doc.CreateElement("Source");
            node2.AppendChild(doc.CreateTextNode("FibuSync"));
            item.AppendChild(node2);

            var node03 = doc.CreateElement("NumberOfBookings");
            node03.AppendChild(doc.CreateTextNode(bookingCount.ToString()));
            item.AppendChild(node03);

            var node9 = doc.CreateElement("TimeStamp");
            node9.AppendChild(doc.CreateTextNode(System.DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")));
            item.AppendChild(node9);
            parent.AppendChild(item);
        }

        // Writes one Booking element in this order: the fixed header children, an optional EFT
        // timestamp, the booking's own account side (named Debit or Credit by its DCFlag), and
        // finally the detail booking as the opposite side.
        private void createPosting(XmlNode parent, Booking booking)
        {
            // Indexing is valid only because run has already checked there is exactly one detail.
            // The detail supplies the booking text and voucher number written below.
            var detailBooking = booking.DetailBookings[0];

            var posting = doc.CreateElement("Booking");

            var node1 = doc.CreateElement("BookingDate");
            // Both dates are written as day, month and four-digit year separated by dots, with no
            // time part.
            node1.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("dd.MM.yyyy")));
            posting.AppendChild(node1);

            var node2 = doc.CreateElement("ValutaDate");
            node2.AppendChild(doc.CreateTextNode(booking.ValutaDate.ToString("dd.MM.yyyy")));
            posting.AppendChild(node2);

            var node3 = doc.CreateElement("BookingText");
            // Optional text values still get their element, left empty, so every Booking has the
            // same set of header children in the same order.
            if (!string.IsNullOrEmpty(detailBooking.BookingText))
                node3.AppendChild(doc.CreateTextNode(detailBooking.BookingText));
            posting.AppendChild(node3);

            var node4 = doc.CreateElement("Amount");
            node4.AppendChild(doc.CreateTextNode(booking.FormattedAmount));
            posting.AppendChild(node4);

            var node6 = doc.CreateElement("Currency");
            node6.AppendChild(doc.CreateTextNode(booking.Currency.ToString()));
            posting.AppendChild(node6);

            var node7 = doc.CreateElement("DocumentId");
            if (!string.IsNullOrEmpty(booking.DocumentId))
                node7.AppendChild(doc.CreateTextNode(booking.DocumentId));
            posting.AppendChild(node7);

            var node8 = doc.CreateElement("VoucherNumber");
            if (!string.IsNullOrEmpty(detailBooking.VoucherNumberString))
                node8.AppendChild(doc.CreateTextNode(detailBooking.VoucherNumberString));
            posting.AppendChild(node8);

            // The business year is looked up by booking date in the configured pool. A null or
            // empty identifier leaves BusinessYear as an empty element.
            var businessYearIdentifier = FibuSyncConfiguration.Instance.BusinessYearPool.GetBusinessYearIdentifier(booking.BookingDate);
            var node9 = doc.CreateElement("BusinessYear");
            if (!string.IsNullOrEmpty(businessYearIdentifier))
                node9.AppendChild(doc.CreateTextNode(businessYearIdentifier));
            posting.AppendChild(node9);

            // Only EFT bookings whose source is Batch or SingleTrx get TimeStampEFT, holding the
            // original booking date with its time. All other bookings omit the element entirely
            // rather than leaving it empty.
            if (booking is EFTBooking)
            {
                var eftBooking = booking as EFTBooking;
                if (eftBooking.EFTSource == EFTSourceType.Batch || eftBooking.EFTSource == EFTSourceType.SingleTrx)
                {
                    var timeStampEFT = doc.CreateElement("TimeStampEFT");
                    timeStampEFT.AppendChild(doc.CreateTextNode(eftBooking.BookingDateOrigin.ToString("dd.MM.yyyy HH:mm:ss")));
                    posting.AppendChild(timeStampEFT);
                }
            }

            // The side is built under a placeholder name and renamed once the debit/credit
            // direction is known, so the same build code serves both names.
            XmlElement bookingElement = doc.CreateElement("TempBookingElement");

            var nodeElement1 = doc.CreateElement("Element1");
            var node1Account = doc.CreateElement("Account");
            node1Account.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
            nodeElement1.AppendChild(node1Account);
            var node1Currency = doc.CreateElement("AccountCurrency");
            node1Currency.AppendChild(doc.CreateTextNode(booking.Element1.Currency.ToString()));
            nodeElement1.AppendChild(node1Currency);
            var node1Type = doc.CreateElement("AccountType");
            // AccountType is written as the enum's integer value, not its name.
            node1Type.AppendChild(doc.CreateTextNode(((int)booking.Element1.AccountType).ToString()));
            nodeElement1.AppendChild(node1Type);
            bookingElement.AppendChild(nodeElement1);

            // The VAT block appears only when the booking requires VAT. Exclusive holds the bool's
            // text, True or False, and Account stays empty when the VAT code has no account
            // number.
            if (booking.VATRequired)
            {
                var nodeVAT = doc.CreateElement("VAT");
                var nodeVATCode = doc.CreateElement("Code");
                nodeVATCode.AppendChild(doc.CreateTextNode(booking.VATCode.Code));
                nodeVAT.AppendChild(nodeVATCode);
                var nodeVATExcl = doc.CreateElement("Exclusive");
                nodeVATExcl.AppendChild(doc.CreateTextNode(booking.VATExclusive.ToString()));
                nodeVAT.AppendChild(nodeVATExcl);
                var nodeVATAccount = doc.CreateElement("Account");
                if (booking.VATCode.AccountNo != string.Empty)
                {
                    nodeVATAccount.AppendChild(doc.CreateTextNode(booking.VATCode.AccountNo));
                }
                nodeVAT.AppendChild(nodeVATAccount);
                bookingElement.AppendChild(nodeVAT);
            }

            // Element2 to Element5 are appended unconditionally and are empty when the value is an
            // empty string, which keeps the child order fixed.
            var node2Element2 = doc.CreateElement("Element2");
            if (booking.Element2 != string.Empty)
                node2Element2.AppendChild(doc.CreateTextNode(booking.Element2));
            bookingElement.AppendChild(node2Element2);

            var node2Element3 = doc.CreateElement("Element3");
            if (booking.Element3 != string.Empty)
                node2Element3.AppendChild(doc.CreateTextNode(booking.Element3));
            bookingElement.AppendChild(node2Element3);

            var node2Element4 = doc.CreateElement("Element4");
            if (booking.Element4 != string.Empty)
                node2Element4.AppendChild(doc.CreateTextNode(booking.Element4));
            bookingElement.AppendChild(node2Element4);

            var node2Element5 = doc.CreateElement("Element5");
            if (booking.Element5 != string.Empty)
                node2Element5.AppendChild(doc.CreateTextNode(booking.Element5));
            bookingElement.AppendChild(node2Element5);

            // A debit booking puts its own account on the Debit side; any other flag value puts it
            // on Credit.
            if (booking.DCFlag == DCFlagType.Debit)
            {
                var debit = Util.RenameNode(bookingElement, "Debit");
                posting.AppendChild(debit);
            }
            else
            {
                var credit = Util.RenameNode(bookingElement, "Credit");
                posting.AppendChild(credit);
            }

            // The opposite side is appended after this one, so a Booking's last two children are
            // its two sides.
            createSinglePosting(posting, detailBooking, booking);
            parent.AppendChild(posting);
        }

        // Mirrors the side built in createPosting, but uses the detail booking's account, VAT and
        // elements. The direction is taken from the parent booking's flag, not from the detail.
        private void createSinglePosting(XmlNode bookingXML, DetailBooking detailBooking, Booking booking)
        {
            var tmpBookingElement = doc.CreateElement("TempBookingElement");

            var node1Element1 = doc.CreateElement("Element1");
            var node1Account = doc.CreateElement("Account");
            node1Account.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
            node1Element1.AppendChild(node1Account);
            var node1Currency = doc.CreateElement("AccountCurrency");
            node1Currency.AppendChild(doc.CreateTextNode(detailBooking.Element1.Currency.ToString()));
            node1Element1.AppendChild(node1Currency);
            var node1Type = doc.CreateElement("AccountType");
            node1Type.AppendChild(doc.CreateTextNode(((int)detailBooking.Element1.AccountType).ToString()));
            node1Element1.AppendChild(node1Type);
            tmpBookingElement.AppendChild(node1Element1);

            if (detailBooking.VATRequired)
            {
                var nodeVAT = doc.CreateElement("VAT");
                var nodeVATCode = doc.CreateElement("Code");
                nodeVATCode.AppendChild(doc.CreateTextNode(detailBooking.VATCode.Code));
                nodeVAT.AppendChild(nodeVATCode);
                var nodeVATExcl = doc.CreateElement("Exclusive");
                nodeVATExcl.AppendChild(doc.CreateTextNode(detailBooking.VATExclusive.ToString()));
                nodeVAT.AppendChild(nodeVATExcl);
                var nodeVATAccount = doc.CreateElement("Account");
                if (detailBooking.VATCode.AccountNo != string.Empty)
                {
                    nodeVATAccount.AppendChild(doc.CreateTextNode(detailBooking.VATCode.AccountNo));
                }
                nodeVAT.AppendChild(nodeVATAccount);
                tmpBookingElement.AppendChild(nodeVAT);
            }

            var node2Element2 = doc.CreateElement("Element2");
            if (detailBooking.Element2 != string.Empty)
                node2Element2.AppendChild(doc.CreateTextNode(detailBooking.Element2));
            tmpBookingElement.AppendChild(node2Element2);

            var node2Element3 = doc.CreateElement("Element3");
            if (detailBooking.Element3 != string.Empty)
                node2Element3.AppendChild(doc.CreateTextNode(detailBooking.Element3));
            tmpBookingElement.AppendChild(node2Element3);

            var node2Element4 = doc.CreateElement("Element4");
            if (detailBooking.Element4 != string.Empty)
                node2Element4.AppendChild(doc.CreateTextNode(detailBooking.Element4));
            tmpBookingElement.AppendChild(node2Element4);

            var node2Element5 = doc.CreateElement("Element5");
            if (detailBooking.Element5 != string.Empty)
                node2Element5.AppendChild(doc.CreateTextNode(detailBooking.Element5));
            tmpBookingElement.AppendChild(node2Element5);

            // The direction is inverted here: for a debit booking the detail becomes the Credit
            // side, otherwise the Debit side, so each Booking ends up with one of each.
            if (booking.DCFlag == DCFlagType.Debit)
            {
                // soll ist debit...firma NICHT dazu
                var credit = Util.RenameNode(tmpBookingElement, "Credit");
                bookingXML.AppendChild(credit);
            }
            else
            {
                var debit = Util.RenameNode(tmpBookingElement, "Debit");
                bookingXML.AppendChild(debit);
            }
        }

    }
}
