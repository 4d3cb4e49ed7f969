/*
 * Builds an XML posting file from the strategy's bookings and optionally saves it. run reads the
 * client id and lead currency from configuration, then resets the shared XmlDocument through
 * createTaskNode. For every booking not marked Ignore, it appends one Transaction per detail
 * booking and records an info message with the detail count and the amount. Each Transaction holds
 * an Entry whose CollectiveInformation repeats the booking's header data with the detail's amount,
 * followed by a SingleInformation for the detail itself. Every helper creates its nodes from the
 * one doc field, so each element they return belongs to that document.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.AbacusExport
{
	[ExportInfo(true, "Abacus XML", "D5432CEA-18A9-4f39-A685-7409AA4E91F7", ".xml", ExportGroup.Abacus, VATExportType.Dual)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(new int[]{2, 3, 4, 5}, new string[]{ "S232", "S142", "S944", "S967" } )]
	[ExportSpeciality(new ExpSpecType[]{ExpSpecType.VATAccountRequired, ExpSpecType.ClientIdSupport})]
	public class AbacusXMLExport : Export
	{
		// Limit used when appendSharedInfo splits the booking text into the two lines Text1 and
		// Text2.
		private const int MAX_TEXT_LENGTH = 30;

		// Shared document that every helper builds nodes from; createTaskNode clears it, so each
		// run starts from an empty document.
		private XmlDocument doc;
		private string clientId = string.Empty;
		// Used for KeyCurrency and as the reference currency for KeyAmount; run replaces this
		// initial value before any posting is written.
		private string leadCurrency = "CHF";

		public AbacusXMLExport()
		{
			doc = new XmlDocument();
		}

		// filename is only used when saveFile is true, so passing false builds the document
		// without writing it. resultMessages gets one message per exported booking.
		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			// These are read before createTaskNode because createParameterInfo checks clientId to
			// decide whether to write the Mandant element.
			clientId = FibuSyncConfiguration.Instance.Settings.ClientId;
			leadCurrency = FibuSyncConfiguration.Instance.Settings.LeadCurrency;
			
			XmlNode taskNode = createTaskNode("2009.00");
			foreach (Booking booking in strategy.Bookings)
			{
				if (!booking.Ignore)
				{
					foreach (DetailBooking detailBooking in booking.DetailBookings)
					{
						// Runs once per detail, before that detail's posting is written.
						ExportHelper.SanityChecks(booking, this);
						createPosting(taskNode, booking, detailBooking);
					}

					// The summary message is added even for a booking with no detail bookings, in
					// which case it reports a count of 0.
					StringBuilder text = new StringBuilder();
					text.Append(string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
					text.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
					resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), text.ToString()));
				}
			}

			if (saveFile)
			{
				doc.Save(filename);
			}
		}

		private XmlNode createTaskNode(string xmlVersion)
		{
			// RemoveAll drops the previous run's content, so a reused instance doesn't accumulate
			// postings.
			doc.RemoveAll();

			doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
			doc.AppendChild(doc.CreateElement("CyvoNoContainer"));

			// TaskCount is fixed at 1 because exactly one Task element is created.
			XmlElement taskCount = doc.CreateElement("TaskCount");
			taskCount.AppendChild(doc.CreateTextNode("1"));
			doc.DocumentElement.AppendChild(taskCount);

			XmlElement task = doc.CreateElement("Task");
			doc.DocumentElement.AppendChild(task);
			createParameterInfo(task, xmlVersion);

			// Returned so that run can hang each Transaction under this Task, after the Parameter
			// block.
			return task;
		}

		private void createParameterInfo(XmlNode parent, string xmlVersion)
		{
			XmlElement parameter = doc.CreateElement("Parameter");

			XmlElement application = doc.CreateElement("Application");
			application.AppendChild(doc.CreateTextNode("FIBU"));
			parameter.AppendChild(application);

			XmlElement bizunessClassID = doc.CreateElement("Id");
			bizunessClassID.AppendChild(doc.CreateTextNode("XML Buchungen"));
			parameter.AppendChild(bizunessClassID);

			XmlElement mapId = doc.CreateElement("MapId");
			mapId.AppendChild(doc.CreateTextNode("AbaDefault"));
			parameter.AppendChild(mapId);

			XmlElement xmlVersionNode = doc.CreateElement("Version");
			xmlVersionNode.AppendChild(doc.CreateTextNode(xmlVersion));
			parameter.AppendChild(xmlVersionNode);

			// Mandant is only written when a client id is configured; the Client element in each
			// posting is written regardless and stays empty when no id is set.
			if (clientId != string.Empty)
			{
				XmlElement client = doc.CreateElement("Mandant");
				parameter.AppendChild(appendNodeText(client, clientId));
			}
			
			parent.AppendChild(parameter);
		}

		// Writes one Transaction/Entry: a CollectiveInformation block from the booking's header
		// fields combined with this detail's amount and booking text, then the matching
		// SingleInformation via createSinglePosting. A booking with three details therefore yields
		// three Transactions that repeat the same header data.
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
			// Any flag other than Debit is written as C.
			debitCredit.AppendChild(doc.CreateTextNode(booking.DCFlag == DCFlagType.Debit ? "D" : "C"));
			collectiveInformation.AppendChild(debitCredit);

			XmlElement client = doc.CreateElement("Client");
			collectiveInformation.AppendChild(appendNodeText(client, clientId));

			XmlElement division = doc.CreateElement("Division");
			collectiveInformation.AppendChild(appendNodeText(division, booking.Element3));

			XmlElement keyCurrency = doc.CreateElement("KeyCurrency");
			keyCurrency.AppendChild(doc.CreateTextNode(leadCurrency));
			collectiveInformation.AppendChild(keyCurrency);

			XmlElement bookingDate = doc.CreateElement("EntryDate");
			bookingDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			collectiveInformation.AppendChild(bookingDate);

			XmlElement valueDate = doc.CreateElement("ValueDate");

			// A year of 1 is what default(DateTime) holds; in that case the booking date stands in
			// as the value date.
			if (booking.ValutaDate.Year == 1)
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			}
			else
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.ValutaDate.ToString("yyyy-MM-dd")));
			}

			collectiveInformation.AppendChild(valueDate);

			// add parent booking amount
			string parentCurrency = booking.Element1.Currency;
			string bookingCurrency = ExportHelper.GetBookingCurrency(booking, parentCurrency);

			// The first overload creates AmountData with Currency and an empty Amount; the second
			// fills Amount only if the account currency equals the booking currency. For example,
			// an EUR booking on a CHF account leaves Amount empty.
			XmlElement amountData = appendAmountData(collectiveInformation, bookingCurrency);
			appendAmountData(amountData, bookingCurrency, parentCurrency, detailBooking.Amount);

			// add key amount
			XmlElement keyAmount = doc.CreateElement("KeyAmount");
			// KeyAmount gets the amount text directly, with no AmountData wrapper, and only when
			// the booking currency equals the lead currency; otherwise the element stays empty.
			appendAmountData(keyAmount, bookingCurrency, leadCurrency, detailBooking.Amount);
			collectiveInformation.AppendChild(keyAmount);

			XmlElement account = doc.CreateElement("Account");
			account.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
			collectiveInformation.AppendChild(account);

			// TaxAccount is always appended and stays empty when the booking needs no VAT.
			XmlElement taxAccount = doc.CreateElement("TaxAccount");

			if (booking.VATRequired)
			{
				// vat account from vat.csv
				if (booking.VATCode.AccountNo.Length > 0)
				{
					taxAccount.AppendChild(doc.CreateTextNode(booking.VATCode.AccountNo));
				}
				else
				{
					// vat account from parent account
					taxAccount.AppendChild(doc.CreateTextNode(booking.Element1.AccountNo));
				}
			}
			collectiveInformation.AppendChild(taxAccount);

			appendDepartment(collectiveInformation, booking.Element4);

			XmlElement bookingLevel1 = doc.CreateElement("BookingLevel1");
			XmlElement bookingLevel2 = doc.CreateElement("BookingLevel2");
			XmlElement bookingLevel3 = doc.CreateElement("BookingLevel3");

			// appendNodeText leaves these empty when the value is empty; BookingLevel3 is always
			// written empty.
			collectiveInformation.AppendChild(appendNodeText(bookingLevel1, booking.Element2));
			collectiveInformation.AppendChild(appendNodeText(bookingLevel2, booking.Element5));
			collectiveInformation.AppendChild(bookingLevel3);

			// compose shared info
			appendSharedInfo(collectiveInformation, detailBooking);

			XmlElement singleCount = doc.CreateElement("SingleCount");
			// Simple postings report 0 here; other postings report the number of detail bookings,
			// for example 3 for a booking split into three details.
			singleCount.AppendChild(doc.CreateTextNode(booking.Posting == PostingType.Simple ? "0" : booking.DetailBookings.Count.ToString()));
			collectiveInformation.AppendChild(singleCount);

			createSinglePosting(entry, detailBooking, booking);
		}

		// Mirrors the header block but reads the entry date, account, VAT, department and
		// cost-center data from the detail. The value date and the debit/credit flag still come
		// from the booking, and the booking currency is chosen from the booking combined with the
		// detail account's currency.
		private void createSinglePosting(XmlNode parent, DetailBooking detailBooking, Booking booking)
		{
			XmlElement singleInformation = createLinkedList("SingleInformation");
			parent.AppendChild(singleInformation);

			XmlElement type = doc.CreateElement("Type");
			type.AppendChild(doc.CreateTextNode("Normal"));
			singleInformation.AppendChild(type);

			XmlElement debitCredit = doc.CreateElement("DebitCredit");
			debitCredit.AppendChild(doc.CreateTextNode(booking.DCFlag == DCFlagType.Debit ? "D" : "C"));
			singleInformation.AppendChild(debitCredit);

			XmlElement bookingDate = doc.CreateElement("EntryDate");
			bookingDate.AppendChild(doc.CreateTextNode(detailBooking.BookingDate.ToString("yyyy-MM-dd")));
			singleInformation.AppendChild(bookingDate);

			XmlElement valueDate = doc.CreateElement("ValueDate");

			// The value date comes from the booking, not the detail, whereas EntryDate above uses
			// the detail's own booking date.
			if (booking.ValutaDate.Year == 1)
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.BookingDate.ToString("yyyy-MM-dd")));
			}
			else
			{
				valueDate.AppendChild(doc.CreateTextNode(booking.ValutaDate.ToString("yyyy-MM-dd")));
			}

			singleInformation.AppendChild(valueDate);

			string parentCurrency = detailBooking.Element1.Currency;
			string bookingCurrency = ExportHelper.GetBookingCurrency(booking, parentCurrency);
			
			XmlElement amountData = appendAmountData(singleInformation, bookingCurrency);
			appendAmountData(amountData, bookingCurrency, parentCurrency, detailBooking.Amount);

			XmlElement keyAmount = doc.CreateElement("KeyAmount");
			appendAmountData(keyAmount, bookingCurrency, leadCurrency, detailBooking.Amount);
			singleInformation.AppendChild(keyAmount);

			XmlElement account = doc.CreateElement("Account");
			account.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
			singleInformation.AppendChild(account);

			XmlElement taxAccount = doc.CreateElement("TaxAccount");

			if (detailBooking.VATRequired)
			{
				// vat account from vat.csv
				if (detailBooking.VATCode.AccountNo.Length > 0)
				{
					taxAccount.AppendChild(doc.CreateTextNode(detailBooking.VATCode.AccountNo));
				}
				else
				{
					// vat account from parent account
					taxAccount.AppendChild(doc.CreateTextNode(detailBooking.Element1.AccountNo));
				}
			}
			singleInformation.AppendChild(taxAccount);

			appendDepartment(singleInformation, detailBooking.Element4);

			XmlElement bookingLevel1 = doc.CreateElement("BookingLevel1");
			XmlElement bookingLevel2 = doc.CreateElement("BookingLevel2");
			XmlElement bookingLevel3 = doc.CreateElement("BookingLevel3");

			// BookingLevel1 carries Element2 only when the detail requires a cost center;
			// otherwise it is written empty.
			if (detailBooking.RequiresCostCenter)
			{
				bookingLevel1.AppendChild(doc.CreateTextNode(detailBooking.Element2));
			}

			if (detailBooking.Element5.Length > 0)
			{
				bookingLevel2.AppendChild(doc.CreateTextNode(detailBooking.Element5));
			}

			singleInformation.AppendChild(bookingLevel1);
			singleInformation.AppendChild(bookingLevel2);
			singleInformation.AppendChild(bookingLevel3);
			
			// compose shared info
			bool notesWritten = appendSharedInfo(singleInformation, detailBooking);

			// SelectionCode is always written as an empty element.
			singleInformation.AppendChild(doc.CreateElement("SelectionCode"));

			XmlElement taxData = createLinkedList("TaxData");

			// The TaxData element carries the detail's VAT when the detail requires VAT, otherwise
			// the booking's; it is attached only when one of them requires VAT.
			if (booking.VATRequired && !detailBooking.VATRequired)
			{
				XmlElement taxIncluded = doc.CreateElement("TaxIncluded");
				taxIncluded.AppendChild(doc.CreateTextNode(booking.VATExclusive ? "E" : "I"));
				taxData.AppendChild(taxIncluded);
				// Only Currency is filled here; the Amount inside this AmountData stays empty
				// because no call to the other overload follows.
				appendAmountData(taxData, booking.VATCode.Account.Currency);

				taxData.AppendChild(doc.CreateElement("KeyAmount"));
				taxData.AppendChild(doc.CreateElement("TaxRate"));
				taxData.AppendChild(doc.CreateElement("TaxCoefficient"));
				taxData.AppendChild(doc.CreateElement("Country"));
				
				XmlElement taxCode = doc.CreateElement("TaxCode");
				taxCode.AppendChild(doc.CreateTextNode(booking.VATCode.Code));
				taxData.AppendChild(taxCode);

				taxData.AppendChild(doc.CreateElement("UseCode"));
				taxData.AppendChild(doc.CreateElement("TaxType"));
				taxData.AppendChild(doc.CreateElement("Number"));
				taxData.AppendChild(doc.CreateElement("FlatRate"));
				singleInformation.AppendChild(taxData);
			}

			if (detailBooking.VATRequired)
			{
				XmlElement taxIncluded = doc.CreateElement("TaxIncluded");
				taxIncluded.AppendChild(doc.CreateTextNode(detailBooking.VATExclusive ? "E" : "I"));
				taxData.AppendChild(taxIncluded);
				appendAmountData(taxData, detailBooking.VATCode.Account.Currency);

				taxData.AppendChild(doc.CreateElement("KeyAmount"));
				taxData.AppendChild(doc.CreateElement("TaxRate"));
				taxData.AppendChild(doc.CreateElement("TaxCoefficient"));
				taxData.AppendChild(doc.CreateElement("Country"));
				
				XmlElement taxCode = doc.CreateElement("TaxCode");
				taxCode.AppendChild(doc.CreateTextNode(detailBooking.VATCode.Code));
				taxData.AppendChild(taxCode);

				taxData.AppendChild(doc.CreateElement("UseCode"));
				taxData.AppendChild(doc.CreateElement("TaxType"));
				taxData.AppendChild(doc.CreateElement("Number"));
				taxData.AppendChild(doc.CreateElement("FlatRate"));
				singleInformation.AppendChild(taxData);
			}

			// write notes if not written as shared info
			if (!notesWritten)
			{
				XmlElement noteData = createLinkedList("NoteData");
				noteData.AppendChild(appendNodeText(doc.CreateElement("Text"), detailBooking.BookingText));
				singleInformation.AppendChild(noteData);
			}
		}

		// Every list-type element gets the attribute mode="SAVE". The element is returned
		// unattached, so the caller decides where it goes.
		private XmlElement createLinkedList(string elementName)
		{
			XmlElement listElement = doc.CreateElement(elementName);
			listElement.SetAttribute("mode", "SAVE");
			
			return listElement;
		}

		// Returns the inner Amount element rather than AmountData, so callers can fill in the
		// amount afterwards with the other overload.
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

		// Writes the formatted amount only when both currency codes match by ordinal string
		// comparison; on a mismatch the element is left empty.
		private void appendAmountData(XmlElement amount, string currencyCode, string refCurrencyCode, long amountValue)
		{
			if (refCurrencyCode == currencyCode)
			{
				amount.AppendChild(doc.CreateTextNode(ExportHelper.FormatAmount(amountValue)));
			}
		}

		// Text1 and Text2 get the booking text split into two lines bounded by MAX_TEXT_LENGTH,
		// and DocumentNumber gets the voucher number. Any part that is empty leaves its element
		// empty.
		private bool appendSharedInfo(XmlNode parent, DetailBooking detailBooking)
		{
			bool notesWritten = true;
			
			XmlElement text1 = doc.CreateElement("Text1");
			XmlElement text2 = doc.CreateElement("Text2");
			string bookingNote1 = string.Empty;
			string bookingNote2 = string.Empty;
			Util.GetBookingTextLines(MAX_TEXT_LENGTH, detailBooking.BookingText, out bookingNote1, out bookingNote2);
			parent.AppendChild(appendNodeText(text1, bookingNote1));
			parent.AppendChild(appendNodeText(text2, bookingNote2));

			XmlElement documentNumber = doc.CreateElement("DocumentNumber");
			parent.AppendChild(appendNodeText(documentNumber, detailBooking.VoucherNumberString));

			return notesWritten;
		}

		// Routes a department value by its form: a value that parses as a long goes to
		// IntercompanyId, and any other non-empty value goes to IntercompanyCode. Both elements
		// are always appended, and at most one is filled. For example, "007" parses to 7 and is
		// written as "7", while "Sales" stays as text in IntercompanyCode.
		private void appendDepartment(XmlNode parent, string department)
		{
			XmlElement intercompanyId = doc.CreateElement("IntercompanyId");
			XmlElement intercompanyCode = doc.CreateElement("IntercompanyCode");

			if (department.Length > 0)
			{
				long id;

				if (long.TryParse(department, out id))
				{
					appendNodeText(intercompanyId, id.ToString());
				}
				else
				{
					appendNodeText(intercompanyCode, department);
				}
			}

			parent.AppendChild(intercompanyId);
			parent.AppendChild(intercompanyCode);

		}

		// Adds text only for a non-empty value and returns the node either way, so callers can
		// append it in one expression. value must not be null, because its Length is read.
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
