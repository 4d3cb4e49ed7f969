/*
 * Builds the fixed-width text records for one payment in a DTA file. The constructor captures the
 * payer, payee, amount and remittance text. Each GetSegmentNN method joins those values, sized
 * through ExtensionMethods.FixedLength, into one record string. The widths each method passes add
 * up to 128 characters per record, given a six-character processing day, so segments 01 to 05 and
 * the footer come out at equal length. The static fields are shared by every instance, and they
 * are not readonly, so changing one of them alters the records of all bookings.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace FIBUExport.Configuration.Export.DTA
{
    // defines one Booking within an dta-file
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class DTABooking
    {
        // UTC-Tag der Datei/des Batches    JJMMTT  O“ ja
        private readonly string verarbeitungstag;

        // ErstellungsDatum der Datei/des Batches    JJMMTT  C“
        private readonly string erstellungsDatum;

        // Ausgabesequenz der Datei  N5  O“ ja
        private static string ausgabeSequenz = "00000";

        // Clearing des Auftraggeberinstitutes   N7/ bzw. A7   C“
        private readonly string clearingAuftraggeber;

        // Erstellerkennung der Datei/des Batches   AN5  C“
        private readonly string dtaID;

        // Eingabesequenz des Auftraggebers    N5 C“     
        private readonly int eingabeSequenz;

        // Transaktionsart der Datei    N3  C“
        private readonly string transaktionsArt;

        // Zahlungsart   N1" 0"  C“
        private readonly string zahlungsArt;

        // Bearbeitungsart   N1 N=Normal C“
        private static string bearbeitungsArt = "0";

        // Belastungskonto des Auftraggebers    AN24  O“ ja
        private readonly string belastungsKonto;

        // WĂ¤hrung fĂĽr den Zahlungsauftrag  AN3  O“ ja
        private static string whr = "EUR";

        #region segment 00

        /// <summary>
        /// Payment amount. GetSegment01 renders it with F2 and swaps '.' for ','. Under a culture
        /// with '.' as decimal separator, 1234.5 becomes "1234,50" before it is sized to 15
        /// characters.
        /// </summary>
        private readonly decimal betrag;

        #endregion segment 00

        #region seg03

        // Kontonummer des Kunden  AN34  Konto beim Finanzinstitut des Auftraggebers C
        private readonly string konto;

        #endregion

        #region seg04

        /// <summary>
        /// Payee name, street line and place, written as three 35-character fields of segment 04.
        /// </summary>
        private readonly string name;
        private readonly string adresse;
        private readonly string ort;

        #endregion seg04

        #region segment 02

        //Adresse des Auftraggebers  AN108  3 x 36  O“ ja
        private readonly string[] adresseAuftrag;

        /// <summary>
        /// Payee BIC, written only by the foreign (A) variant of segment 03.
        /// </summary>
        private readonly string bic;


        #endregion segment 02

        #region segment 05

        //Verwendungszweck  3 x 35  C“
        private readonly string[] verwendung;

        /// <summary>
        /// Charges code, kept as the invariant-culture text of the constructor's int. Segment 05
        /// gives it a single character, so only the values 0 to 9 fit as one digit.
        /// </summary>
        private readonly string spesen;


        #endregion

        /// <summary>
        /// Full constructor for a payment record. The creation date comes from the local clock at
        /// construction as two-digit year, month and day, so bookings built on either side of
        /// midnight carry different dates.
        /// </summary>
        public DTABooking(string clearing, string account,
            string[] adresseAuftrag, string[] verwendung, int spesen,
            string verarbeitungstag, int sequenz, decimal betrag, string konto,
            string name, string adresse, string ort, string bic)
        {
            this.adresseAuftrag = new string[3];
            this.verwendung = new string[3];
            this.verarbeitungstag = verarbeitungstag;
            erstellungsDatum = DateTime.Today.Date.ToString("yyMMdd");
            clearingAuftraggeber = clearing;
            dtaID = "AXFIB";
            eingabeSequenz = sequenz;
            transaktionsArt = "836";
            zahlungsArt = "0";
            belastungsKonto = account;
            // The caller's arrays replace the empty three-slot arrays made above. adresseAuftrag
            // and verwendung must therefore hold at least three entries, or GetSegment02 and
            // GetSegment05 throw IndexOutOfRangeException.
            this.adresseAuftrag = adresseAuftrag;
            this.verwendung = verwendung;
            this.spesen = spesen.ToString(CultureInfo.InvariantCulture);
            this.betrag = betrag;
            this.konto = konto;
            this.name = name;
            this.adresse = adresse;
            this.ort = ort;
            this.bic = bic;
        }

        /// <summary>
        /// Reduced constructor that sets only the values GetFooter reads: processing day, creation
        /// date, creator ID and input sequence. Clearing, account, amount and payee stay null or
        /// zero, and the two arrays hold three nulls each.
        /// </summary>
        public DTABooking(string verarbeitungstag, int sequenz)
        {
            adresseAuftrag = new string[3];
            verwendung = new string[3];
            this.verarbeitungstag = verarbeitungstag;
            erstellungsDatum = DateTime.Today.Date.ToString("yyMMdd");
            dtaID = "AXFIB";
            eingabeSequenz = sequenz;
            transaktionsArt = "836";
            zahlungsArt = "0";
        }

        #region rest stuff

        public string GetSegment01()
        {
            // Segment 01 has widths 8+12+5+6+7+5+5+3+1+1+5+11+24+6+3+15+11, giving 128 characters.
            // The creator ID and the input sequence each appear twice, filled with '0' first to 5
            // characters and then to 5 and 11 characters.
            var s01 = "01000000" +
                    ExtensionMethods.FixedLength(" ", 12, ' ', true) +
                    ausgabeSequenz +
                    erstellungsDatum +
                    ExtensionMethods.FixedLength(clearingAuftraggeber, 7, ' ', true) +
                    ExtensionMethods.FixedLength(dtaID, 5, '0', false) +
                    ExtensionMethods.FixedLength(eingabeSequenz.ToString(), 5, '0', false) +
                    transaktionsArt +
                    zahlungsArt +
                    bearbeitungsArt + // bearbeitungsart N = normal
                    ExtensionMethods.FixedLength(dtaID, 5, '0', false) +
                    ExtensionMethods.FixedLength(eingabeSequenz.ToString(), 11, '0', false) +
                    ExtensionMethods.FixedLength(belastungsKonto, 24, ' ', true) + //24
                    verarbeitungstag +
                    whr + //3
                    ExtensionMethods.FixedLength(betrag.ToString("F2"), 15, ' ', true).Replace(".", ",") + //15
                    ExtensionMethods.FixedLength(" ", 11, ' ', true);

            return s01;
        }

        public string GetSegment02()
        {
            // Segment 02 places three 35-character payer address lines between 12 and 9 blanks,
            // for 128 characters in total.
            var s02 = "02" +
                      ExtensionMethods.FixedLength(" ", 12, ' ', true) +
                      ExtensionMethods.FixedLength(adresseAuftrag[0], 35, ' ', true) +
                      ExtensionMethods.FixedLength(adresseAuftrag[1], 35, ' ', true) +
                      ExtensionMethods.FixedLength(adresseAuftrag[2], 35, ' ', true) +
                      ExtensionMethods.FixedLength(" ", 9, ' ', true);
            return s02;
        }

        public string GetSegment03(bool ausland)
        {
            // ausland picks the variant. A carries the BIC in the first 35-character slot, while D
            // leaves both 35-character slots blank. Both variants put the account in 34 characters
            // and total 128.
            if (ausland)
            {
                var s03 = "03A" +
                          ExtensionMethods.FixedLength(bic, 35, ' ', true) +
                          ExtensionMethods.FixedLength(" ", 35, ' ', true) +
                          ExtensionMethods.FixedLength(konto, 34, ' ', true) +
                          ExtensionMethods.FixedLength(" ", 21, ' ', true);
                return s03;
            }
            else
            {
                var s03 = "03D" +
                          ExtensionMethods.FixedLength(" ", 70, ' ', true) +
                          ExtensionMethods.FixedLength(konto, 34, ' ', true) +
                          ExtensionMethods.FixedLength(" ", 21, ' ', true);
                return s03;
            }
        }

        public string GetSegment04()
        {
            // Segment 04 holds payee name, address and place at 35 characters each, plus 21
            // blanks.
            var s04 = "04" +
                      ExtensionMethods.FixedLength(name, 35, ' ', true) +
                      ExtensionMethods.FixedLength(adresse, 35, ' ', true) +
                      ExtensionMethods.FixedLength(ort, 35, ' ', true) +
                      ExtensionMethods.FixedLength(" ", 21, ' ', true);
            return s04;
        }

        public string GetSegment05()
        {
            // Segment 05 joins the three purpose lines, the one-character charges code and 19
            // blanks into 128 characters.
            var s05 = "05U" +
                      ExtensionMethods.FixedLength(verwendung[0], 35, ' ', true) +
                      ExtensionMethods.FixedLength(verwendung[1], 35, ' ', true) +
                      ExtensionMethods.FixedLength(verwendung[2], 35, ' ', true) +
                      ExtensionMethods.FixedLength(spesen, 1, ' ', true) +
                      ExtensionMethods.FixedLength(" ", 19, ' ', true);

            return s05;
        }

        /// <summary>
        /// The footer total uses F2 like each amount, so it always carries two decimals.
        /// </summary>
        public string GetFooter(decimal totalBetrag)
        {
            // Footer record: 2 + processing day (6) + 12 + 5 + 6 + 7 + 5 + 5 + 5 + total (16) + 59
            // = 128 characters. Blanks stand where the header has the clearing number, and the
            // total field is one character wider than a single amount.
            var s09 = "01" + verarbeitungstag
                      + ExtensionMethods.FixedLength(" ", 12, ' ', true)
                      + "00000"
                      + erstellungsDatum
                      + ExtensionMethods.FixedLength(" ", 7, ' ', true)
                      + ExtensionMethods.FixedLength(dtaID, 5, '0', false)
                      + ExtensionMethods.FixedLength(eingabeSequenz.ToString(), 5, '0', false)
                      + "89000"
                      + ExtensionMethods.FixedLength(totalBetrag.ToString("F2"), 16, ' ', true).Replace(".", ",")
                      + ExtensionMethods.FixedLength(" ", 59, ' ', true);
            return s09;
        }

        #endregion
    }
}
