/*
 * Parses one balance line of a SWIFT statement into a flag, a debit/credit sign, a date, a
 * currency and an amount in hundredths, or wraps a currency and amount that are passed in. The
 * line uses fixed offsets: 2 is the M flag, 4 is C or D, 5–10 is a yyMMdd date, 11–13 is the
 * currency and the amount runs from 14 on.
 */
using System;

using FIBUExport.Resources;
using FIBUExport.Configuration;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Import
{
	/// <summary>
	/// Summary description for SwiftBalance.
	/// </summary>
	public class SwiftBalance 
	{
		#region constructor without arguments
		public SwiftBalance()
		{
		}
		#endregion
	

		#region constructor with arguments
		//185,00M,CHF19960219
		public SwiftBalance(SwiftMessage swiftMessage, String row)
		{
			// Only the text before the first newline is parsed.
			if (row.IndexOf("\n") != -1)
				row = row.Substring(0, row.IndexOf("\n"));

			this.balanceByInterim = row.Substring(2, 1);
			this.dcFlag = row.Substring(4, 1);
			this.bookingDate = DateTime.ParseExact(row.Substring(5, 6), "yyMMdd", null);
			this.currencyType = row.Substring(11, 3);

			string seperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			// The comma is replaced with the current culture's decimal separator so
			// Convert.ToDecimal parses it: "1234,50" becomes 1234.50 and is stored as 123450; the
			// cast cuts off any further fractional digits.
			decimal tmpAmount = Convert.ToDecimal(row.Substring(14).Replace(",", seperator));
			this.amount = (long)(tmpAmount * 100);
		
		}

		/// <summary>
		/// Only the currency and the amount are set; all other fields keep their defaults.
		/// </summary>
		public SwiftBalance(SwiftMessage swiftMessage,String curr, long amount)
		{
			this.currencyType = curr;
			this.amount = amount;
		}
		#endregion
	
		#region public properties
		public bool BalanceByInterim
		{
			// Only "M" reads as true, so a balance built from currency and amount reads false.
			get { return this.balanceByInterim == "M" ? true : false; }
		}

		public DCFlagType DCFlag
		{
			// Anything other than "C", including the empty default, reads as Debit.
			get { return this.dcFlag == "C" ? DCFlagType.Credit : DCFlagType.Debit; }
		}

		public string FormattedAmount
		{
			get { return Util.FormatAmount(this.Amount, this.Currency, true); }
		}

		public long Amount
		{
			get{return amount;}
		}

		public string Currency
		{
			get{return currencyType;}
		}

		public DateTime BookingDate
		{
			get	{return bookingDate;}
		}

		public string FormattedBookingDate
		{
			get	{return bookingDate.ToString("dd.MM.yyyy");}
		}
		#endregion

		#region member variables	
			
		protected DateTime bookingDate;
		protected long amount;
		protected string balanceByInterim = String.Empty;
		protected string dcFlag = String.Empty;
		protected string currencyType = String.Empty;
		#endregion
	}
}
