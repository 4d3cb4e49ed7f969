using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export.SesamExport;

namespace FIBUExport.Transformation.Export.SesamSage50CSVExport
{
	/// <summary>
	/// Builds one CSV file for a run. The StringBuilder and counters are fields and are never
	/// reset, so use a new instance for each run.
	/// </summary>
	public class SesamSage50CSV
	{
		public SesamSage50CSV(SageVersionCSV version)
		{
			this.version = version;
		}

		public string CreateBookings(Export export, ArrayList bookings, List<MessageObject> resultMessages) 
		{
			// Header columns must match the field order in createPosting: V47 has the extra Orig
			// column, V40 does not.
			switch (version) 
			{
				case SageVersionCSV.V40:
					sb.AppendLine("Blg,Datum,Kto,S/H,Grp,GKto,SId,SIdx,KIdx,BTyp,MTyp,Code,Netto,Steuer,FW-Betrag,Tx1,Tx2,PkKey,OpId,Flag");
					break;
				case SageVersionCSV.V47:
					sb.AppendLine("BlgNr,Date,AccId,Type,Grp,CAcc,TaxId,TIdx,CIdx,BType,Orig,MType,Code,ValNt,ValTx,ValFW,Text,Text2,PkKey,OpId,Flags");
					break;
			}

			foreach (Booking booking in bookings) 
			{
				if (!booking.Ignore) 
				{
					ExportHelper.SanityChecks(booking, export);

					createPostings(booking);
					
					// logging
					resultMessages.Add(ExportHelper.GetInfoMessage(booking)); // number, type, lines, sum
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// The first detail booking also produces a virtual source-account posting, so a booking
		/// with N details gives N+1 main lines plus any tax and cost lines.
		/// </summary>
		private void createPostings(Booking booking) 
		{
			bookingIndex = 0;
			string voucherNumber = booking.VoucherNumberString;
			if (voucherNumber==string.Empty)
			{
				// When a booking has no voucher number, one is made from a counter that keeps
				// going across bookings, giving 1, 2, 3 …
				voucherNumber = (++voucherIndex).ToString();
			}
			foreach (DetailBooking detailBooking in booking.DetailBookings) 
			{				
				if (bookingIndex.Equals(0)) 
				{
					currency = booking.Currency;
					createPosting(booking, detailBooking, voucherNumber, "", true); // virtual: creating source-account
				}
				createPosting(booking, detailBooking, voucherNumber, "", false); // real detail-booking
			}	
		}

		/// <param name="voucherNumber">previously retrieved from booking (voucherNumberString) or created by export module</param>
		/// <param name="isSourcePosting">false if ordinary DetailBooking</param>
		private void createPosting(Booking booking, DetailBooking detailBooking, string voucherNumber, string bookingType, bool isSourcePosting) 
		{
			// Also raised by the recursive TAX and COST calls, so TIdx and CIdx point at the lines
			// that follow. Example: main line at index 1 → TIdx 2, CIdx 3.
			bookingIndex++;
			bool firstLineSet = false;
			bool secondLineSet = false;

			VATCode vat = null;
			if (isSourcePosting) 
			{
				if (booking.VATRequired) vat = booking.VATCode;
			}
			else 
			{
				if (detailBooking.VATRequired) vat = detailBooking.VATCode;
			}
			
			bool costCenter = false;
			// Cost centre and tax sub-lines are set up only from a main line (empty bookingType),
			// so the recursion stops after one level.
			if (bookingType==string.Empty) 
			{
				if ((isSourcePosting && booking.RequiresCostCenter) || (!isSourcePosting && detailBooking.RequiresCostCenter)) costCenter = true;
			}

			bool lineOne = false;
			if (bookingType==string.Empty && vat!=null) 
			{
				lineOne = true;
			}
			
			//   BIG_AMOUNT: |booking.DCFlag| - |subBooking.DCFlag| = |subBooking.Amount|
			// EBICS_AMOUNT: |UnderBooking.DCFlag| - |TopBooking.DCFlag| = |TopBooking.Amount|
			// DC: C if BIG_AMOUNT is negative, else D => opposite of DCFlag
			long mwst = isSourcePosting? booking.GetAmountVAT(true) : detailBooking.GetAmountVAT(true);
			decimal net = ExportHelper.ConvertAmount(isSourcePosting? booking.GetAmountVATExclusive(true) : detailBooking.GetAmountVATExclusive(true));
			decimal netBrutto = ExportHelper.ConvertAmount(mwst);
			// The source posting is debit and the detail is credit. A credit booking swaps both.
			bool soll = isSourcePosting? true : false;
			if (booking.DCFlag == DCFlagType.Credit) soll = !soll;

			string source = isSourcePosting? booking.Element1.AccountNo : detailBooking.Element1.AccountNo;
			string dest = isSourcePosting? detailBooking.Element1.AccountNo : booking.Element1.AccountNo;
			
			string act2; // in case of a bookingtype of 2, the vat-account-no is used
			switch (bookingType)
			{
				case BType.TAX:
					act2 = vat.AccountNo;
					break;
				case BType.COST:
					act2 = isSourcePosting? booking.Element2 : detailBooking.Element2;
					break;
				case BType.NONE:
					act2 = source;
					break;
				default:
					act2 = string.Empty;
					break;
			}

			string grp; // number of target account
			if (bookingType == BType.COST)
			{
				grp = isSourcePosting? detailBooking.Element2 : booking.Element2;
			}
			else if (booking.Posting==PostingType.Compound & isSourcePosting)
			{
				// Compound source postings use the literal "div" in place of one counter account.
				grp = "div"; // Sage: account by HI (main inv. acc.)
			}
			else
			{
				grp = dest;
			}

			// attribute: BlgNr (field no. 1)
			sb.Append(voucherNumber);
			sb.Append(seperator);

			// attribute: Date (field no. 2)
			DateTime currDate = isSourcePosting? booking.BookingDate : detailBooking.BookingDate;
			sb.Append(currDate.ToString("dd.MM.yyyy"));
			sb.Append(seperator);

			// attribute: Account No. (field no. 3)
			sb.Append(act2);
			sb.Append(seperator);
			
			// attribute: Type (field no. 4)
			switch (version) 
			{
				case SageVersionCSV.V40:
					sb.Append(soll? "S" : "H");
					break;
				case SageVersionCSV.V47:
					sb.Append(soll? "0" : "1");
					break;
			}
			sb.Append(seperator);
			// attribute: Grp (field no. 5,used for currency)
			sb.Append(string.Empty);
			sb.Append(seperator);
			
			// attribute: GAcc (field no. 6,used for target acc. no.)
			sb.Append(grp);
			sb.Append(seperator);

			// attribute: TaxId (field no. 7,used for tax code id)
			if (lineOne) 
			{
				sb.Append(vat.Code);
			}
			else 
			{
				sb.Append(string.Empty);
			}
			sb.Append(seperator);

			// attribute: TIdx (field no. 8)
			if (lineOne) 
			{
				sb.Append((bookingIndex+1).ToString());
				firstLineSet = true;
			}
			else sb.Append("0");
			sb.Append(seperator);

			// attribute: CIdx (field no. 9)
			if (costCenter) 
			{
				// The cost line comes after the tax line when there is one, so its index moves by
				// 2 instead of 1.
				sb.Append((bookingIndex+(firstLineSet?2:1)).ToString());
				secondLineSet = true;
			}
			else 
			{
				sb.Append("0");
			}
			sb.Append(seperator);

			// attribute: BType (field no. 10)
			sb.Append(bookingType);
			sb.Append(seperator);

			// attribute: Orig (field no. 11)
			if (version == SageVersionCSV.V47) 
			{
				sb.Append("0");
				sb.Append(seperator);
			}

			// attribute: MType (field no. 12 / 11)
			sb.Append(booking.Posting==PostingType.Compound? "2" : "1");
			sb.Append(seperator);

			// attribute: Code (field no. 13 / 12) => currently not supported
			sb.Append(SesamHelper.FormatText(string.Empty));
			sb.Append(seperator);

			// attribute: ValNt (field no. 14 / 13); NOTE: ecu is always in currency of company
			decimal valNt;
			// The tax line carries the VAT amount as its net value.
			if (bookingType == BType.TAX)
			{
				valNt = netBrutto;
			}
			else
			{
				valNt = ExportHelper.ConvertAmount(
					SesamHelper.GetValNtAmount(booking, detailBooking, isSourcePosting, true)); // exporting always in keyCurrency
			}
			sb.Append(ExportHelper.FormatAmount(valNt));
			sb.Append(seperator);

			// attribute: ValTx (field no. 15 / 14)
			if (lineOne) // tax-amount
			{
				sb.Append(ExportHelper.FormatAmount(netBrutto, currency));
			}
			else
			{
				sb.Append("0.00");
			}
			sb.Append(seperator);

			// attribute: ValFW (field no. 16 / 15)
			if (Util.IsForeignCurrency(currency)) 
			{
				decimal valFw = ExportHelper.ConvertAmount(
					SesamHelper.GetValNtAmount(booking, detailBooking, isSourcePosting, false));
				sb.Append(ExportHelper.FormatAmount(valFw));
			}
			else 
			{
				sb.Append("0.00");
			}
			sb.Append(seperator);

			// attribute: Text (field no. 17 / 16)
			if (isSourcePosting && booking.Posting==PostingType.Compound) 
			{
				sb.Append(SesamHelper.FormatText(Resource.GetString("S770")));
			}
			else 
			{
				sb.Append(SesamHelper.FormatText(detailBooking.BookingText));
			}
			
			sb.Append(seperator);

			// attribute: Text2 (field no. 18 / 17)
			if (bookingType=="2") 
			{
				sb.Append(SesamHelper.GetVATText2(vat, net));
			}
			else 
			{
				sb.Append(SesamHelper.GetText2(bookingType));
			}
			sb.Append(seperator);

			// attribute: PkKey (field no. 19 / 18)
			sb.Append("0");
			sb.Append(seperator);

			// attribute OpId (field no. 20 / 19)
			sb.Append(string.Empty);
			sb.Append(seperator);

			// attribute Flags (field no. 21 / 20)
			sb.Append("0");
			// The last field ends with a line break instead of a separator.
			sb.AppendLine();

			// create possible virtual line for tax-account-no
			if (lineOne)
			{
				createPosting(booking, detailBooking, voucherNumber, BType.TAX, isSourcePosting);
			}

			// create possible virtual line for cost-center
			if (secondLineSet)
			{
				createPosting(booking, detailBooking, voucherNumber, BType.COST, isSourcePosting);
			}
		}
		
		public override string ToString()
		{
			return "Sesam Sage CSV";
		}
		private int voucherIndex, bookingIndex;
		private SageVersionCSV version;
		private string currency;
		private StringBuilder sb = new StringBuilder();
		private char seperator = ',';
	}
}
