using System.Text;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.SesamExport
{
	/// <summary>
	/// MType--Values you use to specify a record type
	/// </summary>
	public class MType
	{
		/// <summary>
		/// 1-FIBU
		/// </summary>
		public const string FIBU = "1"; 
		
		/// <summary>
		/// 2-Debitoren
		/// </summary>
		public const string DEBITOREN = "2";

		/// <summary>
		/// 3-Kreditoren
		/// </summary>
		public const string KREDITOREN = "3";
	}
	
	/// <summary>
	/// Origin--Values you use to specify the origin field within a Payment
	///  </summary>
	public class Origin
	{
		/// <summary>
		/// 0-FIBU
		/// </summary>
		public const string FIBU = "0"; 

		/// <summary>
		/// 1-Debitoren
		/// </summary>
		public const string DEBITOREN = "1";

		/// <summary>
		/// 2-Kreditoren
		/// </summary>
		public const string KREDITOREN = "2";

		/// <summary>
		/// 3-Anderer
		/// </summary>
		public const string OTHER = "3";
	}
	
	/// <summary>
	/// CharSet--Values you use to specify character encoding
	///  </summary>
	public class CharSet
	{
		/// <summary>
		/// Means use ANSI.
		/// </summary>
		public const string ANSI = "ANSI";

		/// <summary>
		/// CharSet--Means use OEM.
		/// </summary>
		public const string OEM = "OEM";
	}
	
	/// <summary>
	/// BType--Values you use to specify booking types
	///  </summary>
	public class BType
	{
		/// <summary>
		/// Means none.
		/// </summary>
        public const string NONE = "";

		/// <summary>
		/// A Cost record.
		/// </summary>
		public const string COST = "1";

		/// <summary>
		/// A Tax record.
		/// </summary>
		public const string TAX = "2";
	}
	
	/// <summary>
	/// VoucherType--Refers to the MType and BType fields
	///  </summary>
	public class VoucherType
	{
		/// <summary>
		/// 1
		/// </summary>
		public const string SINGLE = "1";

		/// <summary>
		/// 2
		/// </summary>
		public const string COMPOUND = "2";
		
		/// <summary>
		/// 6
		/// </summary>
		public const string JOURNAL = "6";

		/// <summary>
		/// 12
		/// </summary>
		public const string PAYMENT = "12";

		/// <summary>
		/// 14
		/// </summary>
		public const string PAYMENT_PK = "14";
		
		/// <summary>
		/// 15
		/// </summary>
		public const string INVOICE = "15";
	}
	
	/// <summary>
	/// BookingType--Refers to the MType and BType fields? - debit or credit
	///  </summary>
	public class BookingType
	{
		/// <summary>
		/// 0
		/// </summary>
		public const string DEBIT = "0";

		/// <summary>
		/// 1
		/// </summary>
		public const string CREDIT = "1";
	}
	
	// Common SesamHelper
	public static class SesamHelper
	{
		// attributes are added even w/o values (last field must be null)
		public static string FormatText(string text) 
		{
			// Text fields are limited to 60 characters.
			return ExportHelper.FormatText(text, 60);
		}

		public static string GetText2(string bookingType) 
		{
			string text2 = string.Empty;
			// Compares the value with BookingType.CREDIT ("1"), which is the same string as
			// BType.COST.
			if (bookingType==BookingType.CREDIT) 
			{
				text2 = Resource.GetString("S916"); // Storno
			}
			
			return FormatText(text2);
		}

		public static string GetVATText2(VATCode vat, decimal netAmount) 
		{
			string nettoFormat = string.Format(Resource.GetString("S918"), (vat.Rate + "%"), ExportHelper.FormatAmount(netAmount));
			return FormatText(string.Format("{0} ({1})", Resource.GetString("S917"), nettoFormat)); 
			// siehe Mehrwertsteuer (Nettobetrag:  %3!s!)
		}

		/// <summary>
		/// With booking-level VAT it returns the booking's net amount; without it, it returns the
		/// sum of the detail bookings' gross amounts.
		/// </summary>
		public static long GetValNtAmount(Booking booking, bool inKeyCurrency) 
		{
			if (booking.VATRequired) 
			{
				return booking.GetAmountVATExclusive(inKeyCurrency);
			}
			else 
			{
				long amount = 0;
				foreach (DetailBooking detailBooking in booking.DetailBookings) 
				{
					amount += detailBooking.GetAmountVATInclusive(inKeyCurrency);
				}
				return amount;
			}
		}

		/// <summary>
		/// For detail postings the detail's own VAT comes first, then the booking's VAT, then the
		/// plain gross amount.
		/// </summary>
		public static long GetValNtAmount(Booking booking, DetailBooking detBooking, bool isSourcePosting, bool inKeyCurrency) 
		{
			if (isSourcePosting)
				return GetValNtAmount(booking, inKeyCurrency);
			else
			{
				if (detBooking.VATRequired)
					return detBooking.GetAmountVATExclusive(inKeyCurrency);
				else if (booking.VATRequired)
					return ExportHelper.GetAmountVATInclusive(inKeyCurrency ? booking.AmountInKeyCurrency : detBooking.Amount, booking.VATCode, booking.VATExclusive);
				else 
					return detBooking.GetAmountVATInclusive(inKeyCurrency);
			}
		}
	}
}
