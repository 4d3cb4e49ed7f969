/*
 * Models payments built from bank statement transactions and makes them serializable to XML.
 * PaymentDocument tracks the export state of each source document, and Payment is an abstract
 * container that exposes its Booking. SwiftPayment wraps a SwiftBooking, which turns a SwiftUmsatz
 * and a booking rule into a booking with a single detail booking. Booking texts are expanded in
 * two stages: %-codes take values from the transaction's fields, then [placeholder] patterns are
 * filled from template data capture. SwiftBooking reads and writes its own XML, recreating its
 * detail booking before the base class reads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Configuration.CurrencyFolder;
using FIBUExport.Configuration.Export;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.TemplateFolder;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Transformation.Export {
	public class PaymentDocument {

		/// <summary>
		/// Used by XmlSerializer; it leaves HighPriority false and LastError null, unlike the
		/// documentId constructor.
		/// </summary>
		public PaymentDocument() { }

		public PaymentDocument(string documentId) {
			DocumentId = documentId;
			HighPriority = true;
			Ignore = false;
			Amount = 0;
			Status = ExportStatus.Pending;
			LastError = string.Empty;
		}

		[XmlAttribute("Ignore")]
		public bool Ignore { get; set; }

		[XmlAttribute("HighPriority")]
		public bool HighPriority { get; set; }

		[XmlAttribute("Amount")]
		public decimal Amount { get; set; }

		[XmlAttribute("DocumentId")]
		public string DocumentId { get; set; }

		[XmlAttribute("ExportStatus")]
		public ExportStatus Status { get; set; }

		[XmlAttribute("CustomNumber")]
		public int CustomNumber { get; set; }

		[XmlElement("LastError")]
		public string LastError { get; set; }

		/// <summary>
		/// Runtime-only link to related data; it is not written to XML.
		/// </summary>
		[XmlIgnore]
		public object ReferenceData { get; set; }

	}

	[XmlRoot("Payment")]
	public abstract class Payment {

		// List of source documents
		[XmlElement("Documents")]
		public List<PaymentDocument> Documents {
			get { return documents; }
			set { documents = value; }
		}
		protected List<PaymentDocument> documents;

		[XmlElement("ExtDataRequired")]
		public bool ExtDataRequired {
			get { return extDataRequired; }
			set { extDataRequired = value; }
		}
		protected bool extDataRequired;

		[XmlElement("EditedManually")]
		public bool EditedManually {
			get { return editedManually; }
			set { editedManually = value; }
		}
		protected bool editedManually;

		// used in OnExportBookings to mark this payment
		// to be save and removed
		[XmlIgnore]
		public bool SaveAndRemove {
			get { return saveAndRemove; }
			set { saveAndRemove = value; }
		}
		private bool saveAndRemove;

		/// <summary>
		/// Each concrete payment supplies the booking it wraps; InvoiceNumber reads and writes that
		/// booking's Reference.
		/// </summary>
		public abstract Booking Booking { get; }

		[XmlIgnore]
		public string InvoiceNumber {
			get {
				return Booking.Reference;
			}
			set {
				editedManually = true;
				Booking.Reference = value;
			}
		}

		/// <summary>
		/// Requires Documents to be set; every document receives the same number.
		/// </summary>
		public void SetCustomerNumber(int number) {
			foreach (PaymentDocument pd in documents) {
				pd.CustomNumber = number;
			}
		}

		// normally we could rely on the serializer to create new objects, but because we use
		// the observer pattern and have an explicit tree structure we need to provide critical
		// ids. In case of Document it is the guid used as primary/foreign key. Payment Id would
		// not be a big deal to maintain but for consistency we do the same as Document.
		// invoiceNum is used to set the reference attribute of the booking
		protected string id = string.Empty;
		[XmlAttribute("Id")]
		public string Id {
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Defaults to construction time; deserialization overwrites it with the stored value.
		/// </summary>
		private DateTime creationTime = DateTime.Now;
		[XmlAttribute("CreationTime")]
		public DateTime CreationTime {
			get { return creationTime; }
			set { creationTime = value; }
		}

		public Payment() { }

		/// <summary>
		/// Assigns a fresh GUID id. The parameterless constructor leaves id empty for
		/// deserialization to fill.
		/// </summary>
		public Payment(string invoiceNum) {
			id = Guid.NewGuid().ToString();
		}

	}

	public class SwiftBooking : Booking, IXmlSerializable {
		/// <summary>
		/// Transaction the booking was built from; it supplies the valuta date and the text codes.
		/// </summary>
		private SwiftUmsatz swiftUmsatz;
		private DateTime bookingDate;
		/// <summary>
		/// Id of the rule applied in Initialize(BookingRule); it is not part of the XML written
		/// here.
		/// </summary>
		private string bookingRuleId;

		public SwiftBooking() { }

		/// <summary>
		/// Builds a booking from a top-level rule. The rule's filter must accept the transaction,
		/// otherwise a localized exception is thrown. The booking date is derived from the
		/// transaction and the amount is taken from it.
		/// </summary>
		public SwiftBooking(SwiftBookingRule bookingRule, SwiftUmsatz swiftUmsatz, string currCode, string documentId)
						 : base(bookingRule, currCode, documentId) {
			if (!bookingRule.ApplyFilter(swiftUmsatz)) {
				throw new Exception(Resource.GetString("S752"));
			}
			Initialize(bookingRule, swiftUmsatz, Util.GetSwiftBookingDate(swiftUmsatz), swiftUmsatz.Amount);
		}

		/// <summary>
		/// Builds a booking from a child rule with an explicitly given date and amount. The child
		/// rule's data capture must succeed on the transaction.
		/// </summary>
		public SwiftBooking(SwiftBookingRule bookingParentRule, SwiftBookingRuleChild bookingChildRule,
						 SwiftUmsatz swiftUmsatz, DateTime bookingDate, long bookingAmount, string currCode, string documentId)
						: base(bookingChildRule, currCode, documentId) {
			parentRule = bookingParentRule;
			if (!bookingChildRule.ApplyDataCapture(swiftUmsatz).Success) {
				throw new Exception(Resource.GetString("S888"));
			}
			Initialize(bookingChildRule, swiftUmsatz, bookingDate, bookingAmount);
		}

		/// <summary>
		/// Order matters: Initialize(bookingRule) creates detail booking 0 before the amount setter
		/// and BuildText use it. The amount is multiplied by amountFactor, and Element2 to Element5
		/// are expanded with the transaction's data.
		/// </summary>
		public void Initialize(BookingRule bookingRule, SwiftUmsatz swiftUmsatz, DateTime bookingDate, long bookingAmount) {
			this.swiftUmsatz = swiftUmsatz;
			Initialize(bookingRule);
			// booking dates and amounts
			this.bookingDate = bookingDate;
			this.bookingAmount = amountFactor * bookingAmount;
			SwiftDetailBooking detailBooking = (SwiftDetailBooking)detailBookings[0];
			this.Element2 = detailBooking.BuildText(this.Element2);
			this.Element3 = detailBooking.BuildText(this.Element3);
			this.Element4 = detailBooking.BuildText(this.Element4);
			this.Element5 = detailBooking.BuildText(this.Element5);
		}

		public void Initialize(BookingRule bookingRule) {
			this.bookingRuleId = bookingRule.Id;
			// Only the first detail rule of the booking rule is used.
			SwiftDetailBooking detailBooking = new SwiftDetailBooking((SwiftDetailRule)bookingRule.DetailRules[0], this);
			detailBookings.Add(detailBooking);
		}

		/// <summary>
		/// Reads return Amount, while writes go to the first detail booking.
		/// </summary>
		internal long bookingAmount {
			get { return Amount; }
			set { detailBookings[0].Amount = value; }
		}

		public override DateTime BookingDate {
			get { return bookingDate; }
		}

		public override DateTime ValutaDate {
			get { return swiftUmsatz.Valuta; }
		}

		public SwiftUmsatz SwiftUmsatz {
			get { return swiftUmsatz; }
		}

		public DetailBooking DetailBooking {
			get { return detailBookings[0]; }
		}

		public override XmlSchema GetSchema() {
			return null;
		}

		/// <summary>
		/// The detail booking must exist before base.ReadXml runs. BookingDate is read in the same
		/// yyyy-MM-dd format that WriteXml produces, and the transaction is rebuilt from the same
		/// reader.
		/// </summary>
		public override void ReadXml(XmlReader reader) {
			DetailBooking detailBooking = new SwiftDetailBooking(this);
			detailBookings = new List<DetailBooking> { detailBooking };
			base.ReadXml(reader);
			bookingDate = DateTime.ParseExact(reader.GetAttribute("BookingDate"), "yyyy-MM-dd", null);
			swiftUmsatz = new SwiftUmsatz(reader);
		}

		public override void WriteXml(XmlWriter writer) {
			base.WriteXml(writer);
			writer.WriteAttributeString("BookingDate", BookingDate.ToString("yyyy-MM-dd"));
			// Writes only the transaction's display properties, which ReadXml feeds to the
			// SwiftUmsatz reader constructor.
			swiftUmsatz.DisplayProperties.WriteXml(writer);
		}

	}

	public class SwiftDetailBooking : DetailBooking {

		public SwiftDetailBooking(SwiftBooking booking)
					 : base(booking) {
		}

		public SwiftDetailBooking(SwiftDetailRule detailRule, SwiftBooking booking)
					 : base(detailRule, booking) {
		}

		/// <summary>
		/// After the rule text is applied, each %x code is replaced by a transaction field. Case is
		/// ignored, "%%" gives a literal %, and an unknown code drops both characters. After each
		/// code, spaces and commas are trimmed from both ends of everything built so far. For
		/// example, "%x, %r" with Name "Meier" and Reference "R1" gives "Meier, R1". Code n prefers
		/// the account description and falls back to the name when it is empty.
		/// </summary>
		public override string BuildText(string value) {
			value = BuildRuleText(value);
			string result = string.Empty;
			for (int i = 0; i < value.Length; i++) {
				if (value[i] == '%') {
					i++;
					switch (value.ToLower()[i]) {
						case '%':
							result = result + "%";
							break;
						case 'a':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.AuftragsReferenzNr;
							break;
						case 'b':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.Bank;
							break;
						case 'c':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.CurrencyType;
							break;
						case 'e':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.BezugsReferenzNr;
							break;
						case 'f':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.BankReference;
							break;
						case 'g':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.GVC.ToString();
							break;
						case 'i':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.SubField9Message;
							break;
						case 'k':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.BookingKey;
							break;
						case 'l':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.BlattNr.ToString();
							break;
						case 'm':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.FormattedAmount;
							break;
						case 'n':
							if (((SwiftBooking)booking).SwiftUmsatz.Kontobeschreibung == string.Empty) {
								result = result + ((SwiftBooking)booking).SwiftUmsatz.Name;
							}
							else {
								result = result + ((SwiftBooking)booking).SwiftUmsatz.Kontobeschreibung;
							}
							break;
						case 'o':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.KontoNr;
							break;
						case 'p':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.PrimanotenNr;
							break;
						case 'r':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.Reference;
							break;
						case 's':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.TextSchluesselErgaenzung;
							break;
						case 't':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.BuchungsText;
							break;
						case 'u':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.AuszugsNr.ToString();
							break;
						case 'v':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.Valuta.ToString("dd.MM.yyyy");
							break;
						case 'w':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.UnstructuredInfoMessage;
							break;
						case 'x':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.Name;
							break;
						case 'z':
							result = result + ((SwiftBooking)booking).SwiftUmsatz.Blz;
							break;
						case '1':
							result += ((SwiftBooking)booking).SwiftUmsatz.Verwendungszweck1;
							break;
						case '2':
							result += ((SwiftBooking)booking).SwiftUmsatz.Verwendungszweck2;
							break;
					}
					result = result.Trim(" ,".ToCharArray());
				}
				else {
					result += value[i];
				}
			}
			// BuildTextRegEx matches become spaces, whitespace runs shrink to one space, and then
			// [placeholders] are resolved.
			return ParsePlaceHolder(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(result, BuildTextRegEx, " "), @"[\s]+", " "));
		}

		/// <summary>
		/// Collects each bracketed token, brackets included; a new '[' restarts the token. A token
		/// with a known pattern and successful capture is replaced everywhere with the capture
		/// values joined by spaces. A value equal to the whole text gathered so far is skipped, so
		/// "A","A" gives "A" and "A","B" gives "A B". Then every "00:00:00" in the text is removed.
		/// Unknown tokens and failed captures stay in the text.
		/// </summary>
		private string ParsePlaceHolder(string text) {
			text = text.Trim();

			parseState parser = parseState.bracketClose;

			PatternDataField pattern;
			string ph = string.Empty;
			foreach (char c in text.ToCharArray()) {
				if (c == '[') {
					ph = string.Empty;
					parser = parseState.bracketOpen;
					ph += c.ToString();
				}
				else if (c == ']') {
					parser = parseState.bracketClose;
					ph += c.ToString();
					if (ph.Length > 0) {
						pattern = FibuSyncConfiguration.Instance.TemplatePool.GetPatternByPlaceHolder(ph);
						if (pattern != null) {
							DataCapture dataCapture = new DataCapture(((SwiftBooking)booking).SwiftUmsatz);
							dataCapture.Exec(pattern, false);
							if (dataCapture.Result.Success) {
								string phValue = string.Empty;
								foreach (DataCaptureInfo info in dataCapture.Result.Items) {
									if (phValue.Length > 0 && phValue != info.CaptureResult.ToString()) {
										phValue += " ";
									}
									if (phValue != info.CaptureResult.ToString()) {
										phValue += info.CaptureResult.ToString();
									}
								}
								text = text.Replace(ph, phValue);
								text = text.Replace("00:00:00", "");
							}
						}
					}
					ph = string.Empty;
				}
				else {
					if (parser == parseState.bracketOpen) {
						ph += c.ToString();
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Tracks whether the parser is inside a bracketed token.
		/// </summary>
		private enum parseState {
			bracketOpen,
			bracketClose
		}

	}

	[XmlRoot("SwiftPayment")]
	public class SwiftPayment : Payment {
		/// <summary>
		/// Backs both Booking and the serialized SwiftBooking element, so the two always refer to
		/// the same object.
		/// </summary>
		private SwiftBooking booking;
		public override Booking Booking {
			get { return booking; }
		}

		[XmlElement("SwiftBooking", Type = typeof(SwiftBooking))]
		public SwiftBooking SwiftBooking {
			get { return booking; }
			set { booking = value; }
		}

		public SwiftPayment() { }

		/// <summary>
		/// The invoice number becomes the booking's reference right after the booking is built. An
		/// exception from the booking constructor leaves no payment.
		/// </summary>
		public SwiftPayment(SwiftBookingRule bookingRule, SwiftUmsatz swiftUmsatz, string currCode, string invoiceNum, string documentId)
						 : base(invoiceNum) {
			booking = new SwiftBooking(bookingRule, swiftUmsatz, currCode, documentId);
			booking.Reference = invoiceNum;
		}

	}

}
