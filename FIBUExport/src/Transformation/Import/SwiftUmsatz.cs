/*
 * Represents one bank statement entry, built from an MT940-style ":61:" transaction line, from a
 * camt.053 entry element, or restored from a serialized dictionary of display values. The text
 * constructor reads dates, the debit/credit mark, the amount, the booking key and the references
 * by fixed offsets and character scans. It then reads structured original and commission amounts
 * from the text after the first newline. The XML constructor takes the same fields from child
 * elements. Many getters delegate to the owning SwiftMessage or to a SwiftInfoField, and
 * reflection over DisplayPropertyInfo attributes drives the HTML, CSV, XML and array exports as
 * well as a cached string snapshot that feeds an MD5 fingerprint.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using FIBUExport.Common;
using FIBUExport.Configuration;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Reflection;
using FIBUExport.Resources;
using System.Xml.Linq;
using System.Linq;
using System.Net;

namespace FIBUExport.Transformation.Import {
    public class SwiftUmsatz {
        private string dcFlag = String.Empty;
        private string currencyType = String.Empty;
        private string bookingKey = String.Empty;
        private string reference = String.Empty;
        private string bankReference = String.Empty;
        private string originCurrencyCode = String.Empty;
        private string commissionCurrencyCode = String.Empty;
        private string transactionRow = String.Empty;
        private string subField9Message = String.Empty;
        private string localBitmapPath = String.Empty;

        private SwiftInfoField swiftInfoField;
        private DateTime valuta;
        private DateTime bookingDate;
        /// <summary>
        /// Amounts are held as whole minor units, the parsed decimal multiplied by the currency's
        /// decimal factor and truncated to long, so getSwiftAmount is the only place text becomes a
        /// number.
        /// </summary>
        private long amount;
        private long originAmount;
        private long commissionAmount;
        private SwiftMessage swiftMessage;
        /// <summary>
        /// Set to true only when the text after the first newline splits on '/' into exactly six
        /// parts with a non-empty third part; camt entries leave it false.
        /// </summary>
        private bool isSubField9Structured;
        private const string amountChars = "01234567890,.";

        /// <summary>
        /// Reflection results shared by all instances; each is built on first access and reused
        /// afterwards.
        /// </summary>
        private static DisplayPropertyInfo[] displayPropertyInfoArray = null;
        private static List<FilterPropertyInfo> filterPropertyInfoArray = null;

        private static  ExtendedPropertyInfo[] extPropertyInfoArray = null;

        /// <summary>
        /// String snapshot of the display values keyed by property name, filled once by
        /// DisplayProperties or by the XmlReader constructor and never refreshed.
        /// </summary>
        private SerializableDictionary<string, string> displayProperties = null;
        private string hashMD5Hex = null;
#region Constructors
        private SwiftUmsatz()
        {
        }

        /// <summary>
        /// Restores only the cached display values, so swiftMessage and swiftInfoField stay null
        /// and getters that reach through them throw, while DisplayProperties and HashMD5Hex work
        /// from the restored strings.
        /// </summary>
        public SwiftUmsatz(XmlReader reader)
        {
            this.displayProperties = new SerializableDictionary<string, string>();
            this.displayProperties.ReadXml(reader);
        }

        /// <summary>
        /// The line must start with "61:". The six-digit value date follows, then an optional
        /// four-digit entry date, the mark, an optional funds letter, the amount, a four-character
        /// booking key and the references. The constructor stores swiftMessage before parsing
        /// because getSwiftAmount reads CurrencyType through it.
        /// </summary>
        public SwiftUmsatz(SwiftMessage swiftMessage, string umsatzZeile) {
            this.swiftMessage = swiftMessage;
            this.transactionRow = umsatzZeile;
            this.swiftInfoField = new SwiftInfoField();

            if (!umsatzZeile.StartsWith("61:")) {
            	throw new Exception("no Umsatzzeile Message (61:)");
            }

            // Characters 3 to 8 are the value date as yyMMdd; a malformed date here throws a
            // FormatException out of the constructor.
            string bookingDateToken = umsatzZeile.Substring(3, 6);
            this.valuta = DateTime.ParseExact(bookingDateToken, "yyMMdd", null);

            try
            {
                // The optional entry date is MMdd at 9 to 12 and borrows its year from the value
                // date, or the following year when the value date is in December and the entry
                // date in January. For example, "61:2401150116C..." gives value date 2024-01-15
                // and booking date 2024-01-16.
                string actualBookingToken = umsatzZeile.Substring(3, 2) + umsatzZeile.Substring(9, 4);
                this.bookingDate = DateTime.ParseExact(actualBookingToken, "yyMMdd", null);
                if (this.valuta.Month == 12 && this.bookingDate.Month == 1) {
                    this.bookingDate = this.bookingDate.AddYears(1);
                }
            }
            catch
            {
                // When characters 9 to 12 are not a valid MMdd date, for example because the mark
                // and amount start at 9, or the line is too short, the exception is swallowed and
                // the booking date equals the value date.
                this.bookingDate = DateTime.ParseExact(bookingDateToken, "yyMMdd", null);
            }

            // pos points at the debit/credit mark: 13 when a four-digit entry date is present,
            // otherwise 9.
            int pos = Util.isNumeric(umsatzZeile.Substring(9, 4)) ? 13 : 9;

            // A leading 'R' marks a reversal, so the mark takes two characters, such as "RC" or
            // "RD"; otherwise it is a single character.
            if (umsatzZeile[pos] == 'R') {
                this.dcFlag = umsatzZeile.Substring(pos, 2);
                pos+=2;
            } else {
                this.dcFlag = umsatzZeile.Substring(pos, 1);
                pos++;
            }

            // A non-digit here is the optional one-letter funds code. It is stored in
            // currencyType, which CurrencyType returns only when the message has no opening
            // balance.
            if (!Util.isNumeric(umsatzZeile.Substring(pos, 1))) {
                this.currencyType = umsatzZeile.Substring(pos, 1);
                pos++;
            }

            string token = string.Empty;
            int p = 0;
            // Scans at most 19 characters for the first one that is not a digit, comma or period.
            // p becomes the index of the last amount character. For "...C100,50NTRF..." with the
            // amount starting at 15, 'N' sits at 21, so p is 20 and the token is "100,50".
            for (int offset = 0; offset <= 18; offset++) {
                char c = umsatzZeile[pos + offset];

                if (!Util.isNumeric(c.ToString()) && !c.Equals(',') && !c.Equals('.')) {
                    p = pos + offset - 1;
                    break;
                }
            }

            token = umsatzZeile.Substring(pos, p - pos + 1);
            // currencyType must already be set at this point, because the decimal factor comes
            // from CurrencyType.
            this.amount = getSwiftAmount(token);

            int detailPos = p + 1;
            // The booking key is the four characters right after the amount, for example "NTRF".
            this.bookingKey = umsatzZeile.Substring(detailPos, 4);

            // Both searches start one past the key's first character. A "//" before the first
            // newline therefore separates the customer reference from the bank reference.
            int doubleSlashPos = umsatzZeile.IndexOf("//", detailPos + 1);
            int returnPos = umsatzZeile.IndexOf('\n', detailPos + 1);
            if (doubleSlashPos != -1) {
                // The reference runs from after the key up to "//". For "NTRFREF123//BANK1\n..."
                // this gives "REF123", and the bank reference "BANK1" ends at the newline or at
                // the end of the line.
                this.reference = umsatzZeile.Substring(detailPos + 4, doubleSlashPos - detailPos - 4);
                if (returnPos != -1) {
                    this.bankReference = umsatzZeile.Substring(doubleSlashPos + 2, returnPos - doubleSlashPos - 2);
                } else {
                    this.bankReference = umsatzZeile.Substring(doubleSlashPos + 2);
                }
            } else if (returnPos != -1) {
                this.reference = umsatzZeile.Substring(detailPos + 4, returnPos - detailPos - 4);
            } else {
                this.reference = umsatzZeile.Substring(detailPos + 4);
            }

            if (returnPos != -1) {
                // Everything after the first newline is kept as subfield 9. For
                // "/OCMT/EUR100,/CHGS/EUR1,50/" the split gives six parts: "", "OCMT", "EUR100,",
                // "CHGS", "EUR1,50", "". That makes originCurrencyCode "EUR" with amount "100,"
                // and commissionCurrencyCode "EUR" with amount "1,50".
                this.subField9Message = umsatzZeile.Substring(returnPos + 1);
                string[] bankInfo = this.subField9Message.Split('/');
                if (bankInfo.Length == 6 && bankInfo[2] != string.Empty) {
                    this.isSubField9Structured = true;
                    this.originCurrencyCode = bankInfo[2].Substring(0, 3);
                    string originAmountToken = bankInfo[2].Substring(3);
                    // Both the original amount and the commission are scaled with the decimal
                    // factor of CurrencyType, not with the three-letter codes read here.
                    this.originAmount = getSwiftAmount(originAmountToken);

                    this.commissionCurrencyCode = bankInfo[4].Substring(0, 3);
                    string commissionAmountToken = bankInfo[4].Substring(3);
                    this.commissionAmount = getSwiftAmount(commissionAmountToken);
                } else {
                    this.isSubField9Structured = false;
                }
            }
        }

        /// <summary>
        /// Maps one camt.053 Ntry element. When txDtls is given, amount, currency, reference and
        /// debtor text come from that single transaction; otherwise the amount comes from the entry
        /// and the text fields from all TxDtls under it. A missing CdtDbtInd or Amt element makes
        /// .Value throw a NullReferenceException.
        /// </summary>
        public SwiftUmsatz(SwiftMessage swiftMessage, XElement ntry, XElement txDtls, string curr, XNamespace nscamt53)
        {
            this.swiftMessage = swiftMessage;
            this.swiftInfoField = new SwiftInfoField();

            this.subField9Message = "";

            // The camt indicator is stored verbatim, for example "CRDT" or "DBIT", and DCFlagType
            // recognizes "CRDT" as credit.
            this.dcFlag = ntry.Element(nscamt53 + "CdtDbtInd").Value;
            // With several BookgDt or ValDt elements the last one wins. Without any, the date
            // keeps DateTime's default value.
            foreach (XElement ntryBookgDt in ntry.Elements(nscamt53 + "BookgDt"))
            {
                this.bookingDate = DateTime.ParseExact(ntryBookgDt.Element(nscamt53 + "Dt").Value, "yyyy-MM-dd", null);
            }

            foreach (XElement ntryValDt in ntry.Elements(nscamt53 + "ValDt"))
            {
                this.valuta = DateTime.ParseExact(ntryValDt.Element(nscamt53 + "Dt").Value, "yyyy-MM-dd", null);
            }

            // The currency is read before the amount so that getSwiftAmount picks the right
            // decimal factor when the message has no opening balance.
            this.currencyType = (txDtls ?? ntry).Element(nscamt53 + "Amt").Attribute("Ccy").Value;
            this.originCurrencyCode = this.currencyType;
            curr = this.currencyType;
            // camt amounts use '.' as the separator, so "12.34" is turned into "12,34", the form
            // getSwiftAmount expects.
            this.amount = getSwiftAmount((txDtls ?? ntry).Element(nscamt53 + "Amt").Value.Replace(".", ","));

            // This is null if any level of the bank transaction code path is missing.
            this.bookingKey = ntry.Element(nscamt53 + "BkTxCd")?.Element(nscamt53 + "Domn")?.Element(nscamt53 + "Fmly")?.Element(nscamt53 + "SubFmlyCd")?.Value;

            foreach (XElement ntryDtls in ntry.Elements(nscamt53 + "NtryDtls"))
            {
                	// With no NtryDtls element these loops never run, so reference and
                	// subField9Message keep their defaults even when txDtls is passed.
                	foreach (XElement txDtlss in (txDtls == null ? (IEnumerable < XElement >) ntryDtls.Elements(nscamt53 + "TxDtls") : (IEnumerable < XElement >) new XElement[] {txDtls}))
						{
							foreach (XElement dtRefs in txDtlss.Elements(nscamt53 + "Refs"))
							{
								foreach (XElement ntryRefsInstrId in dtRefs.Elements(nscamt53 + "InstrId"))
								{
									// If several InstrId values exist, the last one becomes the
									// reference.
									this.reference = ntryRefsInstrId.Value;
								}
							}
		                
							foreach (XElement ntryRltdPties in txDtlss.Elements(nscamt53 + "RltdPties"))
							{
								foreach (XElement ntrRltdPtiesDbtr in ntryRltdPties.Elements(nscamt53 + "Dbtr"))
								{
									// Each debtor restarts the text, so with several debtors only
									// the last one is kept.
									this.subField9Message = string.Empty;
									foreach (XElement ntryDbtrNm in ntrRltdPtiesDbtr.Elements(nscamt53 + "Nm"))
									{
										// The name assignment replaces rather than appends. The
										// result reads, for example, "Name Street 5" + newline +
										// "12345 Town" + newline, followed by each AdrLine on its
										// own line.
										this.subField9Message = ntryDbtrNm.Value + " ";
									}
									foreach (XElement ntryDbtrPstlAdr in ntrRltdPtiesDbtr.Elements(nscamt53 + "PstlAdr"))
									{
										foreach (XElement ntryDbtrPstlAdrStrtNm in ntryDbtrPstlAdr.Elements(nscamt53 + "StrtNm"))
										{
											this.subField9Message = this.subField9Message + ntryDbtrPstlAdrStrtNm.Value + " ";
										}
										foreach (XElement ntryDbtrPstlAdrBldgNr in ntryDbtrPstlAdr.Elements(nscamt53 + "BldgNb"))
										{
											this.subField9Message = this.subField9Message + ntryDbtrPstlAdrBldgNr.Value + Environment.NewLine;
										}
										foreach (XElement ntryDbtrPstlAdrPstCd in ntryDbtrPstlAdr.Elements(nscamt53 + "PstCd"))
										{
											this.subField9Message = this.subField9Message + ntryDbtrPstlAdrPstCd.Value + " ";
										}
										foreach (XElement ntryDbtrPstlAdrTwnNm in ntryDbtrPstlAdr.Elements(nscamt53 + "TwnNm"))
										{
											this.subField9Message = this.subField9Message + ntryDbtrPstlAdrTwnNm.Value + Environment.NewLine;
										}
										foreach (XElement ntryDbtrPstlAdrAdrLine in ntryDbtrPstlAdr.Elements(nscamt53 + "AdrLine"))
										{
											this.subField9Message = this.subField9Message + ntryDbtrPstlAdrAdrLine.Value + Environment.NewLine;
			
										}
									}
								}
							}
						}
            }
        }
#endregion

        /// <summary>
        /// Starts as an empty SwiftInfoField from the constructors and is replaced through this
        /// setter. Every info-field getter below reads whichever instance is current.
        /// </summary>
        public SwiftInfoField SwiftInfoField {
            get {
                return swiftInfoField;
            }
            set {
                swiftInfoField = value;
            }
        }

        [ExtendedPropertyInfo("Valuta", typeof(DateTime), "S774")]
        public DateTime Valuta {
            get {
                return valuta;
            }
        }

        [DisplayPropertyInfo("FormattedValuta", typeof(string), "S774", "S437", true)]
        public string FormattedValuta {
            get {
                return valuta.ToString("dd.MM.yyyy");
            }
        }

        [ExtendedPropertyInfo("BookingDate", typeof(DateTime), "S884")]
        [FilterPropertyInfo("BookingDate", "S884")]
        public DateTime BookingDate
        {
            get
            {
                return bookingDate;
            }
        }

        [DisplayPropertyInfo("FormattedBookingDate", typeof(string), "S884", "S432", true)]
        public string FormattedBookingDate
        {
            get
            {
                return BookingDate.ToString("dd.MM.yyyy");
            }
        }

        [DisplayPropertyInfo("DCFlag", typeof(string), "S147", "S775")]
        [FilterPropertyInfo("DCFlag", "S147")]
        public string DCFlag {
            get {
                return dcFlag;
            }
        }

        public DCFlagType DCFlagType {
            get {
                // Only "C", the reversal "RD" and the camt indicator "CRDT" count as credit; every
                // other value, including empty, counts as debit.
                if (dcFlag == "C" || dcFlag == "RD" || dcFlag == "CRDT") {
                    return DCFlagType.Credit;
                } else {
                    return DCFlagType.Debit;
                }
            }
        }

        [DisplayPropertyInfo("CurrencyType", typeof(string), "S776", "S410")]
        [FilterPropertyInfo("CurrencyType", "S776")]
        public string CurrencyType {
            get {
                // The opening balance's currency takes precedence over the field parsed from the
                // line. A null swiftMessage makes this throw.
                if (swiftMessage.OpeningBalance != null) {
                    return swiftMessage.OpeningBalance.Currency;
                } else {
                    return currencyType;
                }
            }
        }

        public long Amount {
            get {
                return amount;
            }
        }

        [DisplayPropertyInfo("FormattedAmount", typeof(string), "S777", "S777", true)]
        public string FormattedAmount {
            get {
                return Util.FormatAmount(Amount, CurrencyType, true);
            }
        }

        [FilterPropertyInfo("DecimalAmount", "S777")]
        public decimal DecimalAmount {
            get {
                return Util.ConvertAmount(Amount, CurrencyType);
            }
        }

        [DisplayPropertyInfo("BookingKey", typeof(string), "S778", "S415")]
        [FilterPropertyInfo("BookingKey", "S778")]
        public string BookingKey {
            get {
                return bookingKey;
            }
        }

        [DisplayPropertyInfo("Reference", typeof(string), "S420", "S420")]
        [FilterPropertyInfo("Reference", "S420")]
        public string Reference {
            get {
                return reference;
            }
        }

        [DisplayPropertyInfo("BankReference", typeof(string), "S433", "S433")]
        [FilterPropertyInfo("BankReference", "S433")]
        public string BankReference {
            get {
                return bankReference;
            }
        }

        public long OriginAmount {
            get {
                return originAmount;
            }
        }

        [DisplayPropertyInfo("FormattedOriginAmount", typeof(string), "S250", "S779")]
        public string FormattedOriginAmount {
            get {
                // This returns an empty string only when there is neither a code nor an amount,
                // which is always the case for unstructured subfield 9 text.
                if (originCurrencyCode.Length == 0 && originAmount == 0) {
                    return string.Empty;
                }
                return Util.FormatAmount(OriginAmount, OriginCurrencyCode, true);
            }
        }

        [DisplayPropertyInfo("OriginCurrencyCode", typeof(string), "S780", "S781")]
        [FilterPropertyInfo("OriginCurrencyCode", "S780")]
        public string OriginCurrencyCode {
            get {
                return originCurrencyCode;
            }
        }

        public long CommissionAmount {
            get {
                return commissionAmount;
            }
        }

        [DisplayPropertyInfo("FormattedCommissionAmount", typeof(string), "S481", "S782")]
        public string FormattedCommissionAmount {
            get {
                // Uses the same rule as the original amount: empty only when both the code and the
                // amount are unset.
                if (commissionCurrencyCode.Length == 0 && commissionAmount == 0) {
                    return string.Empty;
                }
                return Util.FormatAmount(CommissionAmount, CommissionCurrencyCode, true);
            }
        }

        [DisplayPropertyInfo("CommissionCurrencyCode", typeof(string), "S783", "S784")]
        public string CommissionCurrencyCode {
            get {
                return commissionCurrencyCode;
            }
        }

        public SwiftMessage SwiftMessage {
            get {
                return swiftMessage;
            }
        }

        public string TransactionRow {
            get {
                return transactionRow;
            }
        }

        [DisplayPropertyInfo("AuftragsReferenzNr", typeof(string), "S408", "S408")]
        [FilterPropertyInfo("AuftragsReferenzNr", "S408")]
        public string AuftragsReferenzNr {
            get {
                // These pass-throughs require a non-null swiftMessage, which the XmlReader
                // constructor does not provide.
                return swiftMessage.AuftragsReferenzNr;
            }
        }

        [DisplayPropertyInfo("BezugsReferenzNr", typeof(string), "S411", "S411")]
        [FilterPropertyInfo("BezugsReferenzNr", "S411")]
        public string BezugsReferenzNr {
            get {
                return swiftMessage.BezugsReferenzNr;
            }
        }

        [DisplayPropertyInfo("Blz", typeof(string), "S426", "S426")]
        [FilterPropertyInfo("Blz", "S426")]
        public string Blz {
            get {
                return swiftMessage.Blz;
            }
        }

        [DisplayPropertyInfo("KontoNr", typeof(string), "S418", "S418")]
        [FilterPropertyInfo("KontoNr", "S418")]
        public string KontoNr {
            get {
                return swiftMessage.KontoNr;
            }
        }

        [DisplayPropertyInfo("Kontobeschreibung", typeof(string), "S438", "S438")]
        [FilterPropertyInfo("Kontobeschreibung", "S438")]
        public string Kontobeschreibung {
            get {
                return swiftMessage.Kontobez;
            }
        }

        [DisplayPropertyInfo("AuszugsNr", typeof(long), "S423", "S423")]
        public long AuszugsNr {
            get {
                return swiftMessage.AuszugsNr;
            }
        }

        [DisplayPropertyInfo("BlattNr", typeof(long), "S416", "S416")]
        public long BlattNr {
            get {
                return swiftMessage.BlattNr;
            }
        }

        public bool IsStructured {
            get {
                return swiftInfoField.IsStructured;
            }
        }

        public bool IsSubField9Structured {
            get {
                return isSubField9Structured;
            }
        }

        [DisplayPropertyInfo("SubField9Message", typeof(string), "S414", "S785", true)]
        [FilterPropertyInfo("SubField9Message", "S414")]
        public string SubField9Message {
            get {
                return subField9Message;
            }
        }

        [DisplayPropertyInfo("UnstructuredInfoMessage", typeof(string), "S425", "S786", true)]
        [FilterPropertyInfo("UnstructuredInfoMessage", "S425")]
        public string UnstructuredInfoMessage {
            get {
                return swiftInfoField.UnstructuredInfoMessage;
            }
        }

        public string UnstructuredInfoMessageWithLines
        {
            get
            {
                return swiftInfoField.UnstructuredInfoMessageWithLines;
            }
        }

        [DisplayPropertyInfo("ExtendedProductCode", typeof(string), "S787", "S787")]
        [FilterPropertyInfo("ExtendedProductCode", "S787")]
        public string ExtendedProductCode {
            get {
                return swiftInfoField.ExtendedProductCode;
            }
        }

        [DisplayPropertyInfo("ExtendedProductCodeDesc", typeof(string), "S788", "S788")]
        [FilterPropertyInfo("ExtendedProductCodeDesc", "S788")]
        public string ExtendedProductCodeDesc {
            get {
                // Looks up the descriptive text in the configured dictionary and returns an empty
                // string for unknown codes.
                if (FibuSyncConfiguration.Instance.EPCDictionary.ContainsKey(swiftInfoField.ExtendedProductCode)) {
                    return FibuSyncConfiguration.Instance.EPCDictionary[swiftInfoField.ExtendedProductCode];
                } else {
                    return string.Empty;
                }
            }
        }

        [DisplayPropertyInfo("GVC", typeof(int), "S413", "S413")]
        [FilterPropertyInfo("GVC", "S413")]
        public int GVC {
            get {
                return swiftInfoField.GVC;
            }
        }

        [DisplayPropertyInfo("BuchungsText", typeof(string), "S422", "S422")]
        [FilterPropertyInfo("BuchungsText", "S422")]
        public string BuchungsText {
            get {
                return swiftInfoField.BuchungsText;
            }
        }

        [DisplayPropertyInfo("PrimanotenNr", typeof(string), "S419", "S419")]
        [FilterPropertyInfo("PrimanotenNr", "S419")]
        public string PrimanotenNr {
            get {
                return swiftInfoField.PrimanotenNr;
            }
        }

        [DisplayPropertyInfo("Verwendungszweck1", typeof(string), "S427", "S427")]
        [FilterPropertyInfo("Verwendungszweck1", "S427")]
        public string Verwendungszweck1 {
            get {
                return swiftInfoField.Verwendungszweck1;
            }
        }

        [DisplayPropertyInfo("Verwendungszweck2", typeof(string), "S428", "S428")]
        [FilterPropertyInfo("Verwendungszweck2", "S428")]
        public string Verwendungszweck2 {
            get {
                return swiftInfoField.Verwendungszweck2;
            }
        }

        [DisplayPropertyInfo("Bank", typeof(string), "S260", "S409")]
        [FilterPropertyInfo("Bank", "S260")]
        public string Bank {
            get {
                return swiftInfoField.Bank;
            }
        }

        [DisplayPropertyInfo("InfoKontoNr", typeof(string), "S789", "S790")]
        [FilterPropertyInfo("InfoKontoNr", "S789")]
        public string InfoKontoNr {
            get {
                return swiftInfoField.KontoNr;
            }
        }

        [DisplayPropertyInfo("Name", typeof(string), "S791", "S417")]
        [FilterPropertyInfo("Name", "S791")]
        public string Name {
            get {
                return swiftInfoField.Name;
            }
        }

        [DisplayPropertyInfo("TextSchluesselErgaenzung", typeof(string), "S421", "S421")]
        [FilterPropertyInfo("TextSchluesselErgaenzung", "S421")]
        public string TextSchluesselErgaenzung {
            get {
                return swiftInfoField.TextSchluesselErgaenzung;
            }
        }

        [DisplayPropertyInfo("LocalBitmapPath", typeof(string), "S792", "S792", true)]
        public string LocalBitmapPath {
            get {
                return localBitmapPath;
            }
            set {
                localBitmapPath = value;
            }
        }

        public static DisplayPropertyInfo[] DisplayPropertyInfoArray {
            get {
                // Collects every DisplayPropertyInfo on the public properties, sorts them by the
                // attribute's own ordering and caches the array. The CSV heading and the CSV rows
                // rely on this shared order to line up.
                if (displayPropertyInfoArray == null) {
                    ArrayList propList = new ArrayList();
                    foreach (PropertyInfo pInfo in typeof(SwiftUmsatz).GetProperties()) {
                        propList.AddRange(pInfo.GetCustomAttributes(typeof(DisplayPropertyInfo), false));
                    }
                    propList.Sort();
                    displayPropertyInfoArray = (DisplayPropertyInfo[])propList.ToArray(typeof(DisplayPropertyInfo));
                }
                return displayPropertyInfoArray;
            }
        }

        public static List<FilterPropertyInfo> FilterProperties
        {
            get
            {
                // Same lazy pattern as the display array, but kept as a sorted list of
                // FilterPropertyInfo attributes.
                if (filterPropertyInfoArray == null)
                {
                    filterPropertyInfoArray = new List<FilterPropertyInfo>();
                    foreach (PropertyInfo pInfo in typeof(SwiftUmsatz).GetProperties())
                    {
                        IEnumerable<FilterPropertyInfo> fpropList = pInfo.GetCustomAttributes<FilterPropertyInfo>();
                        filterPropertyInfoArray.AddRange(fpropList);
                    }

                    filterPropertyInfoArray.Sort();
                }
                return filterPropertyInfoArray;
            }
        }

        public static ExtendedPropertyInfo[] ExtendedPropertyInfoArray
        {
            get
            {
                if (extPropertyInfoArray == null)
                {
                    ArrayList propList = new ArrayList();

                    foreach (PropertyInfo pInfo in typeof(SwiftUmsatz).GetProperties())
                    {
                        // Only properties that carry the attribute contribute; currently Valuta
                        // and BookingDate in this class.
                        if (pInfo.GetCustomAttribute<ExtendedPropertyInfo>() != null)
                        {
                            propList.AddRange(pInfo.GetCustomAttributes(typeof(ExtendedPropertyInfo), false));
                        }
                    }

                    propList.Sort();
                    extPropertyInfoArray = (ExtendedPropertyInfo[])propList.ToArray(typeof(ExtendedPropertyInfo));
                }
                return extPropertyInfoArray;
            }
        }

        public static DisplayPropertyInfo DisplayPropertyInfo(string propertyName)
        {
            // Throws if the property does not exist or carries no DisplayPropertyInfo.
            PropertyInfo pInfo = typeof(SwiftUmsatz).GetProperty(propertyName);
            return (DisplayPropertyInfo)pInfo.GetCustomAttributes(typeof(DisplayPropertyInfo), false)[0];
        }

        public static FilterPropertyInfo FilterPropertyInfo(string propertyName)
        {
            PropertyInfo pInfo = typeof(SwiftUmsatz).GetProperty(propertyName);
            // Returns null when the property has no FilterPropertyInfo; a missing property name
            // makes pInfo null and throws.
            return pInfo.GetCustomAttribute<FilterPropertyInfo>();
        }
        
        private long getSwiftAmount(string amountString)
        {
            // Commas are swapped for the current culture's decimal separator before decimal.Parse,
            // so "100,50" parses as 100.50 under any culture. With a factor of 100 the result is
            // 10050, and any further digits are truncated by the cast.
            int decimalFactor = Util.GetCurrencyDecimalFactor(CurrencyType);
            var decimalsign = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            decimal d = decimal.Parse(amountString.Replace(",", decimalsign));
            long result = (long) (decimalFactor * d);

            return result;
        }

        public string GetSwiftUmsatzHTMLTable(bool showDetailed)
        {
            StringBuilder sb = new StringBuilder();
            // The caption comes from the resource table, and one row per selected property
            // follows.
            sb.AppendLine("<table><tr><th colspan=2>" + Resource.GetString("S793") + "</th></tr>");
			AppendUmsatzProperties(sb, showDetailed);
            sb.AppendLine("</table><br/>");
            return sb.ToString();
        }

        public void GetSwiftUmsatzCSV(bool showDetailed, StringBuilder sb)
        {
            // Appends a single CSV row whose columns match GetCSVHeading for the same showDetailed
            // value.
            AppendUmsatzPropertiesCSV(sb, showDetailed);
        }

        public string HashMD5Hex {
            get
            {
                // Computed once per instance; since DisplayProperties is also a snapshot, the hash
                // reflects the values at first access.
                if (hashMD5Hex != null)
                {
                    return hashMD5Hex;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string item in this.DisplayProperties.Values)
                    {
                        sb.AppendLine(item);
                    }

                    // Hashes the display values in dictionary order, one per line, encoded with
                    // Encoding.Default. That encoding depends on the runtime, so the same entry
                    // may hash differently across platforms.
                    byte[] hash = MD5.Create().ComputeHash(System.Text.Encoding.Default.GetBytes(sb.ToString()));
                    sb = new StringBuilder();
                    for (int i = 0; i < hash.Length; i++)
                    {
                        // Sixteen MD5 bytes give 32 lowercase hex characters.
                        sb.Append(hash[i].ToString("x2"));
                    }
                    this.hashMD5Hex = sb.ToString();
                    return this.hashMD5Hex;
                }
            }
        }      

        public XmlNode GetIgnoredSwitchBookings(XmlDocument doc, string nodeName, bool showAllDetails)
        {
            // Uses index 0 for the hidden Index element.
            return GetIgnoredSwitchBookings(doc, 0, nodeName, showAllDetails);
        }
        
        public XmlNode GetIgnoredSwitchBookings(XmlDocument doc, int index, string nodeName) {
            return GetIgnoredSwitchBookings(doc, index, nodeName, false);
        }

        /// <summary>
        /// Builds an XML element holding a hidden Index child and one PropertyInfo child per
        /// selected display property. Values come from the cached DisplayProperties. Visible
        /// entries carry a Column attribute, and hidden entries are moved to the end.
        /// </summary>
        public XmlNode GetIgnoredSwitchBookings(XmlDocument doc, int index, string nodeName, bool showAllDetails) {
            int currentColumn = 1;
            ArrayList invisibleContents = new ArrayList();
            ArrayList propertyInfoList = new ArrayList();
            invisibleContents.Add("LocalBitmapPath");
            XmlNode node = doc.CreateElement(nodeName);
            XmlElement indexAttr = doc.CreateElement("Index");
            XmlText text = doc.CreateTextNode(index.ToString());

            indexAttr.SetAttribute("Visible", Boolean.FalseString);
            indexAttr.AppendChild(text);
            node.AppendChild(indexAttr);
            SerializableDictionary<string, string> sb = this.DisplayProperties;

            foreach (DisplayPropertyInfo propInfo in DisplayPropertyInfoArray) {
                // The non-short-circuit '|' gives the same result as '||' here. A property is
                // included when brief mode is off, when it is marked for brief output, or when
                // showAllDetails is set.
                if ((!FibuSyncConfiguration.Instance.Settings.BriefIgnoredSwiftMessages || propInfo.ShowBrief) | showAllDetails) {
                    string val = sb[propInfo.PropertyName];
                    // Single-booking nodes take the line-preserving variant of the unstructured
                    // text, read live instead of from the snapshot.
                    if (nodeName == "SwiftSingleBooking" && propInfo.PropertyName == "UnstructuredInfoMessage")
                    {
                        val = Util.GetPropertyValue(this, "UnstructuredInfoMessageWithLines", false).ToString();
                    }
                    XmlElement propElem = doc.CreateElement("PropertyInfo");
                    // Elements whose DisplayName appears in invisibleContents are hidden, get no
                    // column and are held back so that they follow all visible elements.
                    if (invisibleContents.Contains(propInfo.DisplayName)) {
                        propElem.SetAttribute("Visible", Boolean.FalseString);
                        propElem.SetAttribute("DisplayName", propInfo.DisplayName);
                        propertyInfoList.Add(propElem);
                        XmlText valueText = doc.CreateTextNode(val);
                        propElem.AppendChild(valueText);
                        continue;
                    } else {
                        propElem.SetAttribute("Visible", Boolean.TrueString);
                        propElem.SetAttribute("DisplayName", propInfo.DisplayName);
                        propElem.SetAttribute("Column", currentColumn.ToString());

                        XmlText valueText = doc.CreateTextNode(val);
                        propElem.AppendChild(valueText);
                        node.AppendChild(propElem);
                        currentColumn++;
                    }
                }

                // Visible properties alternate between columns 1 and 2. The first goes to 1, the
                // second to 2, the counter reaches 3 and is reset, so the third goes to 1 again.
                if (currentColumn > 2) {
                    currentColumn = 1;
                }
            }

            foreach (XmlElement propElem in propertyInfoList) {
                node.AppendChild(propElem);
            }

            return node;
        }

        private void AppendUmsatzProperties(StringBuilder sb, bool showDetailed) {
            foreach (DisplayPropertyInfo propInfo in DisplayPropertyInfoArray) {
                if (showDetailed || !FibuSyncConfiguration.Instance.Settings.BriefIgnoredSwiftMessages || propInfo.ShowBrief) {
                    object val = Util.GetPropertyValue(this, propInfo.PropertyName, false);
                    // Values are read live through reflection, not from the snapshot. Each is
                    // HTML-encoded in AppendUmsatzTR, while the display name is inserted as is.
                    AppendUmsatzTR(propInfo.DisplayName, val.ToString(), sb);
                }
            }

            // The image row is added only when a non-blank path has been assigned, and the path is
            // HTML-encoded into the src attribute.
            if (this.LocalBitmapPath.Trim() != string.Empty)
            {
                sb.AppendLine(String.Format("<tr><td class=row1>" + Resource.GetString("S794") + "</td><td><img src=\"{0}\" width=\"50%\"/></td></tr>\r\n", WebUtility.HtmlEncode(this.localBitmapPath)));
            }
        }

        private void AppendUmsatzPropertiesCSV(StringBuilder sb, bool showDetailed) {
            for (int i = 0; i < DisplayPropertyInfoArray.Length; i++) {
                DisplayPropertyInfo propInfo = DisplayPropertyInfoArray[i];
                if (showDetailed || !FibuSyncConfiguration.Instance.Settings.BriefIgnoredSwiftMessages || propInfo.ShowBrief) {
                    // Newlines at either end are trimmed. A value that still contains a newline or
                    // a semicolon is wrapped in double quotes so that it stays one CSV field.
                    string val = Util.GetPropertyValue(this, propInfo.PropertyName, false).ToString().Trim(new char[] {'\n'});
                    if (val.Contains("\n") || val.Contains(";"))
                    {
                        val = "\"" + val + "\"";
                    }
                    sb.Append(val);
                    // The separator follows every included value except the array's last element,
                    // the same rule GetCSVHeading uses, so the header and rows keep identical
                    // column counts.
                    if (i < DisplayPropertyInfoArray.Length - 1) {
                        sb.Append(';');
                    }
                }
            }
            sb.AppendLine();
        }

        public static string GetCSVHeading(bool showDetailed) {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < DisplayPropertyInfoArray .Length; i++) {
                DisplayPropertyInfo propInfo = DisplayPropertyInfoArray[i];
                // Applies the same brief-mode filter as the CSV rows, writing display names
                // instead of values.
                if (showDetailed || !FibuSyncConfiguration.Instance.Settings.BriefIgnoredSwiftMessages || propInfo.ShowBrief) {
                    sb.Append(propInfo.DisplayName);
                    if (i < DisplayPropertyInfoArray.Length - 1) {
                        sb.Append(';');
                    }
                }
            }
            sb.AppendLine();
            return sb.ToString();
        }

        public static Dictionary<string, Type> GetProperties() {
            var properties = new Dictionary<string, Type>();
            foreach (DisplayPropertyInfo propInfo in DisplayPropertyInfoArray) {
                // Dictionary.Add throws if two display attributes share a DisplayName.
                properties.Add(propInfo.DisplayName, propInfo.PropertyType);
            }
            return properties;
        }

        private void AppendUmsatzTR(string property, string val, StringBuilder sb) {
            // Encoding happens before CRLF is replaced, so the inserted <br/> tags are kept as
            // markup while all other characters in the value are escaped.
            sb.AppendLine(String.Format("<tr><td class=row1>{0}:</td><td>{1}</td></tr>\r\n", property, WebUtility.HtmlEncode(val).Replace("\r\n", "<br/>")));
        }

        public object[] GetUmsatzProperties() {
            ArrayList properties = new ArrayList();
            foreach (DisplayPropertyInfo propInfo in DisplayPropertyInfoArray) {
                // Returns live string values in display-array order, unlike DisplayProperties,
                // which is a one-time snapshot.
                object propertyObject = Util.GetPropertyValue(this, propInfo.PropertyName, false);
                properties.Add(propertyObject.ToString());
            }

            return (object[]) properties.ToArray(typeof(object));
        }

        public SerializableDictionary<string, string> DisplayProperties
        {
            get
            {
                // The first access captures every display value as a string. Later changes, such
                // as setting LocalBitmapPath or replacing SwiftInfoField, are not reflected here
                // or in HashMD5Hex.
                if (this.displayProperties == null)
                {
                    this.displayProperties = new SerializableDictionary<string, string>();
                    foreach (DisplayPropertyInfo propInfo in DisplayPropertyInfoArray)
                    {
                        object propertyObject = Util.GetPropertyValue(this, propInfo.PropertyName, false);
                        this.displayProperties.Add(propInfo.PropertyName, propertyObject.ToString());
                    }
                }
                return this.displayProperties;
            }
        }
    }
}
