/*
 * Builds an Abacus XML posting file in memory from the strategy's bookings and can save it to
 * disk. run loads the client id and lead currency from the settings. It then calls createTaskNode,
 * which resets the shared XmlDocument and returns the Task element. createPosting adds one
 * Transaction under Task for each detail booking of every booking that is not ignored. Each
 * Transaction holds an Entry whose CollectiveInformation describes the header booking and whose
 * SingleInformation, built by createSinglePosting, describes the detail booking. All helpers
 * create their nodes through the same doc field, so every node belongs to that one document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using FIBUExport.Configuration;
using FIBUExport.Transformation.Export.AbacusExport;

namespace FIBUExport.Transformation.Export.AbacusExport
{
	[ExportInfo(true, "Abacus XML 2018", "D5432CEA-18A9-4f39-A685-7409AA4E91F8", ".xml", Configuration.ExportGroup.Abacus, Configuration.VATExportType.Dual)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(new int[] { 2, 3, 4, 5 }, new string[] { "S232", "S142", "S944", "S967" })]
	[ExportSpeciality(Configuration.ExpSpecType.VATAccountRequired, Configuration.ExpSpecType.ClientIdSupport)]
	public class AbacusXML2018Export : FIBUExport.Transformation.Export.Export
	{
		// Length limit passed to the text splitter for Text1 and Text2.
		private const int MAX_TEXT_LENGTH = 80;
		// Reused across runs: createTaskNode clears it at the start of each run, so the instance
		// only holds the output of the latest run.
		private XmlDocument doc;

		private string clientId = String.Empty;
		// Default lead currency until run replaces it from the settings. It is compared with the
		// booking currency to decide whether KeyAmount gets a value.
		private string leadCurrency = "CHF";

		public AbacusXML2018Export() : base()
		{
			doc = new XmlDocument();
		}

		public override void run(string filename, bool saveFile, List<FIBUExport.Common.MessageObject> resultMessages)
		{
			// Both settings must be read before createTaskNode, because createParameterInfo
			// decides on the Mandant element from clientId and every posting copies clientId and
			// leadCurrency.
			clientId = FibuSyncConfiguration.Instance.Settings.ClientId;
			leadCurrency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;

			XmlNode taskNode = createTaskNode("2018.00");

			foreach (Booking booking in strategy.Bookings)
			{
				if (!booking.Ignore)
				{
					foreach (DetailBooking detailBooking in booking.DetailBookings)
					{
						ExportHelper.SanityChecks(booking, this);
						// Each detail booking gets its own Transaction, so a booking with three
						// details yields three Transactions that each repeat the header data.
						createPosting(taskNode, booking, detailBooking);
					}

					// One info message is written per exported booking, giving its detail count
					// and formatted amount.
					StringBuilder bulkQueueMessageText = new StringBuilder();
					bulkQueueMessageText.Append(string.Format(Resources.Resource.GetString("S767"), booking.DetailBookings.Count));
					bulkQueueMessageText.Append(", " + String.Format(Resources.Resource.GetString("S768"), booking.FormattedAmount));
					resultMessages.Add(new FIBUExport.Common.InfoMessage(FIBUExport.Configuration.Classification.INFORMATION, FIBUExport.Resources.Resource.GetString("S043"), bulkQueueMessageText.ToString()));
				}
			}
			// With saveFile false the document is still built; only the write to disk is skipped.
			if (saveFile)
			{
				doc.Save(filename);
			}
		}

		private XmlNode createTaskNode(string xmlVersion)
		{
			// Drops the declaration, root and task of any previous run before the new tree is
			// built.
			doc.RemoveAll();
			doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
			doc.AppendChild(doc.CreateElement("CyvoNoContainer"));

			// TaskCount is fixed at 1 because a single Task element carries every transaction.
			XmlElement taskCount = doc.CreateElement("TaskCount");
			taskCount.AppendChild(doc.CreateTextNode("1"));
			doc.DocumentElement.AppendChild(taskCount);

			XmlElement task = doc.CreateElement("Task");
			doc.DocumentElement.AppendChild(task);

			createParameterInfo(task, xmlVersion);

			return task;
		}

		private void createParameterInfo(XmlNode parent, string xmlVersion)
		{
			XmlElement para = doc.CreateElement("Parameter");

			XmlElement application = doc.CreateElement("Application");
			application.AppendChild(doc.CreateTextNode("FIBU"));
			para.AppendChild(application);

			XmlElement ident = doc.CreateElement("Id");
			ident.AppendChild(doc.CreateTextNode("XML Buchungen"));
			para.AppendChild(ident);

			XmlElement mapid = doc.CreateElement("MapId");
			mapid.AppendChild(doc.CreateTextNode("AbaDefault"));
			para.AppendChild(mapid);

			XmlElement xmlversion = doc.CreateElement("Version");
			xmlversion.AppendChild(doc.CreateTextNode(xmlVersion));
			para.AppendChild(xmlversion);

			// Mandant is left out entirely when no client id is configured. The Client element of
			// each posting is still written, but empty.
			if (clientId != String.Empty)
			{
				XmlElement mandant = doc.CreateElement("Mandant");
				para.AppendChild(appendNodeText(mandant, clientId));
			}

			parent.AppendChild(para);
		}

		private void createPosting(XmlNode parent, Booking booking, DetailBooking detailBooking)
		{
			XmlElement transaction = doc.CreateElement("Transaction");
			parent.AppendChild(transaction);

			XmlElement entry = createLinkedList("Entry");
			transaction.AppendChild(entry);

			XmlElement collectiveInformation = createLinkedList("CollectiveInformation");
			entry.AppendChild(collectiveInformation);

			XmlElement entryLevel = doc.CreateElement("EntryLevel");
			entryLevel.AppendChild(doc.CreateTextNode("A"));
			collectiveInformation.AppendChild(entryLevel);

			XmlElement entryType = doc.CreateElement("EntryType");
			entryType.AppendChild(doc.CreateTextNode("S"));
			collectiveInformation.AppendChild(entryType);

			XmlElement type = doc.CreateElement("Type");
			type.AppendChild(doc.CreateTextNode("Normal"));
			collectiveInformation.AppendChild(type);

			XmlElement debitCredit = doc.CreateElement("DebitCredit");
			// "D" for a debit booking, "C" for any other flag.
			debitCredit.AppendChild(doc.CreateTextNode((booking.DCFlag == DCFlagType.Debit) ? "D" : "C"));
			collectiveInformation.AppendChild(debitCredit);

			XmlElement client = doc.CreateElement("Client");
			// Client is always present; appendNodeText leaves it empty when clientId is empty.
			collectiveInformation.AppendChild(appendNodeText(client, clientId));

			XmlElement division = doc.CreateElement("Division");
			collectiveInformation.AppendChild(appendNodeText(division, booking.Element3));

			XmlElement currency = doc.CreateElement("KeyCurrency");
			currency.AppendChild(doc.CreateTextNode(leadCurrency));
			collectiveInformation.AppendChild(currency);

			XmlElement entryDate = doc.CreateElement("EntryDate");
			entryDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			collectiveInformation.AppendChild(entryDate);

			XmlElement valueDate = doc.CreateElement("ValueDate");
			// A year of 1 means the valuta date holds the DateTime default, so the booking date is
			// used as the value date instead.
			if (booking.ValutaDate.Year == 1)
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			}
			else
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.ValutaDate.ToString("yyyy-MM-dd")));
			}

			collectiveInformation.AppendChild(valueDate);

			// The amount currency comes from the detail's account, and
			// ExportHelper.GetBookingCurrency derives the booking currency from it and the
			// booking.
			string AmountCurrency = detailBooking.Element1.Currency;
			string bookingCurrency = ExportHelper.GetBookingCurrency(booking, AmountCurrency);

			// AmountData gets the booking currency and an empty Amount. Amount is filled only when
			// the account currency equals the booking currency, and KeyAmount only when the
			// booking currency equals the lead currency. Example: with booking EUR, account EUR
			// and lead CHF, Amount holds the value and KeyAmount stays empty.
			XmlElement amountdata = appendAmountData(collectiveInformation, bookingCurrency);
			appendAmountData(amountdata, bookingCurrency, AmountCurrency, detailBooking.Amount);
			XmlElement amount = doc.CreateElement("KeyAmount");
			appendAmountData(amount, bookingCurrency, leadCurrency, detailBooking.Amount);
			collectiveInformation.AppendChild(amount);

			XmlElement account = doc.CreateElement("Account");
			account.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
			collectiveInformation.AppendChild(account);

			XmlElement taxaccount = doc.CreateElement("TaxAccount");
			// TaxAccount is always written. It stays empty without VAT, holds the VAT code's
			// account when that has one, and otherwise falls back to the header account.
			if (booking.VATRequired)
			{
				if (booking.VATCode.AccountNo.Length > 0)
				{
					taxaccount.AppendChild(doc.CreateTextNode(booking.VATCode.AccountNo));
				}
				else
				{
					taxaccount.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
				}
			}
			collectiveInformation.AppendChild(taxaccount);

			appendDepartment(collectiveInformation, booking.Element4);

			XmlElement BookingLevel1 = doc.CreateElement("BookingLevel1");
			XmlElement BookingLevel2 = doc.CreateElement("BookingLevel2");
			XmlElement BookingLevel3 = doc.CreateElement("BookingLevel3");
			// BookingLevel1 takes Element2 and BookingLevel2 takes Element5, each left empty when
			// blank; BookingLevel3 is always empty.
			collectiveInformation.AppendChild(appendNodeText(BookingLevel1, booking.Element2));
			collectiveInformation.AppendChild(appendNodeText(BookingLevel2, booking.Element5));
			collectiveInformation.AppendChild(BookingLevel3);

			appendSharedInfo(collectiveInformation, detailBooking);

			XmlElement singlecount = doc.CreateElement("SingleCount");
			// A simple posting reports 0. Any other posting type reports the booking's detail
			// count, for example 3 for a compound booking with three details.
			singlecount.AppendChild(doc.CreateTextNode((booking.Posting == PostingType.Simple) ? "0" : booking.DetailBookings.Count.ToString()));
			collectiveInformation.AppendChild(singlecount);

			// SingleInformation goes under Entry as a sibling of CollectiveInformation, not inside
			// it.
			createSinglePosting(entry, detailBooking, booking);
		}

		// Writes the detail side of a transaction in the same field order as the collective part,
		// but with values taken from the detail booking. A selection code, optional tax data and
		// optional note data follow.
		private void createSinglePosting(XmlNode parent, DetailBooking detailBooking, Booking booking)
		{
			XmlElement bookingDetail = createLinkedList("SingleInformation");
			parent.AppendChild(bookingDetail);

			XmlElement type = doc.CreateElement("Type");
			type.AppendChild(doc.CreateTextNode("Normal"));
			bookingDetail.AppendChild(type);

			XmlElement debitCredit = doc.CreateElement("DebitCredit");
			debitCredit.AppendChild(doc.CreateTextNode((booking.DCFlag == DCFlagType.Debit) ? "D" : "C"));
			bookingDetail.AppendChild(debitCredit);

			XmlElement entryDate = doc.CreateElement("EntryDate");
			// The entry date comes from the detail booking, while the value date below still comes
			// from the header booking.
			entryDate.AppendChild(doc.CreateTextNode(detailBooking.BookingDate.ToString("yyyy-MM-dd")));
			bookingDetail.AppendChild(entryDate);

			XmlElement valueDate = doc.CreateElement("ValueDate");
			if (booking.ValutaDate.Year == 1)
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			}
			else
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.ValutaDate.ToString("yyyy-MM-dd")));
			}
			bookingDetail.AppendChild(valueDate);

			string AmountCurrency = detailBooking.Element1.Currency;
			string bookingCurrency = ExportHelper.GetBookingCurrency(booking, AmountCurrency);

			XmlElement amountdata = appendAmountData(bookingDetail, bookingCurrency);
			appendAmountData(amountdata, bookingCurrency, AmountCurrency, detailBooking.Amount);
			XmlElement amount = doc.CreateElement("KeyAmount");
			appendAmountData(amount, bookingCurrency, leadCurrency, detailBooking.Amount);
			bookingDetail.AppendChild(amount);

			XmlElement account = doc.CreateElement("Account");
			account.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
			bookingDetail.AppendChild(account);

			XmlElement taxaccount = doc.CreateElement("TaxAccount");
			if (detailBooking.VATRequired)
			{
				if (detailBooking.VATCode.AccountNo.Length > 0)
				{
					taxaccount.AppendChild(doc.CreateTextNode(detailBooking.VATCode.AccountNo));
				}
				else
				{
					taxaccount.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
				}
			}
			bookingDetail.AppendChild(taxaccount);

			appendDepartment(bookingDetail, detailBooking.Element4);

			XmlElement BookingLevel1 = doc.CreateElement("BookingLevel1");
			XmlElement BookingLevel2 = doc.CreateElement("BookingLevel2");
			XmlElement BookingLevel3 = doc.CreateElement("BookingLevel3");
			// Unlike the collective part, the cost center is written only when the detail requires
			// one, even if Element2 holds a value.
			if (detailBooking.RequiresCostCenter)
			{
				BookingLevel1.AppendChild(doc.CreateTextNode(detailBooking.Element2));
			}
			if (detailBooking.Element5.Length > 0)
			{
				BookingLevel2.AppendChild(doc.CreateTextNode(detailBooking.Element5));
			}
			bookingDetail.AppendChild(BookingLevel1);
			bookingDetail.AppendChild(BookingLevel2);
			bookingDetail.AppendChild(BookingLevel3);

			// The returned flag decides below whether a NoteData element with the full booking
			// text is added.
			bool posted = appendSharedInfo(bookingDetail, detailBooking);

			bookingDetail.AppendChild(doc.CreateElement("SelectionCode"));

			// TaxData is created here but attached only by one of the two blocks below. Their
			// conditions exclude each other, so at most one TaxData is written, and none when
			// neither booking nor detail needs VAT.
			XmlElement taxdata = createLinkedList("TaxData");
			if (booking.VATRequired && !detailBooking.VATRequired)
			{
				XmlElement taxIncluded = doc.CreateElement("TaxIncluded");
				taxIncluded.AppendChild(doc.CreateTextNode(booking.VATExclusive ? "E" : "I"));
				taxdata.AppendChild(taxIncluded);
				// The Amount inside this AmountData stays empty because nothing fills the returned
				// element. KeyAmount, the rates and the other tax fields are written as empty
				// elements.
				appendAmountData(taxdata, booking.VATCode.Account.Currency);
				taxdata.AppendChild(doc.CreateElement("KeyAmount"));
				taxdata.AppendChild(doc.CreateElement("TaxRate"));
				taxdata.AppendChild(doc.CreateElement("TaxCoefficient"));
				taxdata.AppendChild(doc.CreateElement("Country"));
				XmlElement taxcode = doc.CreateElement("TaxCode");
				taxcode.AppendChild(doc.CreateTextNode(booking.VATCode.Code));
				taxdata.AppendChild(taxcode);
				taxdata.AppendChild(doc.CreateElement("UseCode"));
				taxdata.AppendChild(doc.CreateElement("TaxType"));
				taxdata.AppendChild(doc.CreateElement("Number"));
				taxdata.AppendChild(doc.CreateElement("FlatRate"));
				bookingDetail.AppendChild(taxdata);
			}

			// The detail carries its own VAT, so its own code and inclusion flag are used.
			if (detailBooking.VATRequired)
			{
				XmlElement taxIncluded = doc.CreateElement("TaxIncluded");
				taxIncluded.AppendChild(doc.CreateTextNode(detailBooking.VATExclusive ? "E" : "I"));
				taxdata.AppendChild(taxIncluded);
				appendAmountData(taxdata, detailBooking.VATCode.Account.Currency);
				taxdata.AppendChild(doc.CreateElement("KeyAmount"));
				taxdata.AppendChild(doc.CreateElement("TaxRate"));
				taxdata.AppendChild(doc.CreateElement("TaxCoefficient"));
				taxdata.AppendChild(doc.CreateElement("Country"));
				XmlElement taxcode = doc.CreateElement("TaxCode");
				taxcode.AppendChild(doc.CreateTextNode(detailBooking.VATCode.Code));
				taxdata.AppendChild(taxcode);
				taxdata.AppendChild(doc.CreateElement("UseCode"));
				taxdata.AppendChild(doc.CreateElement("TaxType"));
				taxdata.AppendChild(doc.CreateElement("Number"));
				taxdata.AppendChild(doc.CreateElement("FlatRate"));
				bookingDetail.AppendChild(taxdata);
			}

			if (!posted)
			{
				XmlElement notedata = createLinkedList("NoteData");
				notedata.AppendChild(appendNodeText(doc.CreateElement("Text"), detailBooking.BookingText));
				bookingDetail.AppendChild(notedata);
			}
		}

		// Marks the element with mode="SAVE". It is used for Entry, CollectiveInformation,
		// SingleInformation, AmountData, TaxData and NoteData.
		private XmlElement createLinkedList(string elementName)
		{
			XmlElement list = doc.CreateElement(elementName);
			list.SetAttribute("mode", "SAVE");
			return list;
		}

		// Appends an AmountData list with a Currency and an empty Amount, and returns the Amount
		// element so the caller can fill it through the other overload.
		private XmlElement appendAmountData(XmlNode parent, string currencyCode)
		{
			XmlElement amountData = createLinkedList("AmountData");

			XmlElement currency = doc.CreateElement("Currency");
			currency.AppendChild(doc.CreateTextNode(currencyCode));
			amountData.AppendChild(currency);

			XmlElement amount = doc.CreateElement("Amount");
			amountData.AppendChild(amount);

			parent.AppendChild(amountData);
			return amount;
		}

		// Writes the value, formatted by ExportHelper.FormatAmount, only when both currency codes
		// are equal; otherwise the element stays empty.
		private void appendAmountData(XmlElement amount, string currencyCode, string refCurrencyCode, long amountValue)
		{
			if (refCurrencyCode == currencyCode)
			{
				amount.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(amountValue)));
			}
		}

		// Splits the booking text into Text1 and Text2 with the MAX_TEXT_LENGTH limit and adds the
		// voucher number as DocumentNumber. Elements whose content is empty stay empty. The method
		// returns true.
		private bool appendSharedInfo(XmlNode parent, DetailBooking detailBooking)
		{
			bool posted = true;

			XmlElement text1 = doc.CreateElement("Text1");
			XmlElement text2 = doc.CreateElement("Text2");
			string text1Content = String.Empty;
			string text2Content = String.Empty;
			FIBUExport.Common.Util.GetBookingTextLines(MAX_TEXT_LENGTH, detailBooking.BookingText, out text1Content, out text2Content);
			parent.AppendChild(appendNodeText(text1, text1Content));
			parent.AppendChild(appendNodeText(text2, text2Content));

			XmlElement beleg = doc.CreateElement("DocumentNumber");
			parent.AppendChild(appendNodeText(beleg, detailBooking.VoucherNumberString));

			return posted;
		}

		// Writes IntercompanyId and IntercompanyCode, and both are always present. A department
		// that parses as Int64 goes to IntercompanyId in normalized form, so "0042" becomes "42".
		// Any other non-empty value, such as "HR", goes to IntercompanyCode unchanged. An empty
		// department leaves both elements empty.
		private void appendDepartment(XmlNode parent, string department)
		{
			XmlElement departmentNumber = doc.CreateElement("IntercompanyId");
			XmlElement departmentId = doc.CreateElement("IntercompanyCode");
			if (department.Length > 0)
			{
				if (Int64.TryParse(department, out Int64 tmp))
				{
					appendNodeText(departmentNumber, tmp.ToString());
				}
				else
				{
					appendNodeText(departmentId, department);
				}
			}
			parent.AppendChild(departmentNumber);
			parent.AppendChild(departmentId);
		}

		// Adds the value as text only when it is non-empty, and returns the same node so callers
		// can append it in one call. The value must not be null, since its Length is read.
		private XmlNode appendNodeText(XmlNode node, string value)
		{
			if (value.Length > 0)
			{
				node.AppendChild(doc.CreateTextNode(value));
			}
			return node;
		}
	}
}
