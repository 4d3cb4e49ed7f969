using System;

namespace FIBUExport.Transformation.Import
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Closing Balance (mandatory) = :62:
	/// <para>6!a  Type = C or D/credit or debit </para>
	/// <para>6!n  Date = The date of the statement</para>
	/// <para>3!a  Currency</para>
	/// <para>15d  Amount = Closing Balance for the Day (including the rate multipler)</para>
	/// </summary>
	public class SwiftClosingBalance : SwiftBalance
	{
		/// <summary>
		/// Closing Balance (mandatory) = :62:
		/// <para>6!a  Type = C or D/credit or debit </para>
		/// <para>6!n  Date = The date of the statement</para>
		/// <para>3!a  Currency</para>
		/// <para>15d  Amount = Closing Balance for the Day (including the rate multipler)</para>
		/// </summary>
		public SwiftClosingBalance(SwiftMessage swiftMessage, string row)
			: base(swiftMessage, row)
		{
			// The row is checked after the base constructor has parsed it, so base parsing errors
			// surface first.
			if (!row.StartsWith("62")) throw new Exception("No Closing Balance Message (:62)");
		}

		/// <summary>
		/// Builds a closing balance from a currency and amount without a source row.
		/// </summary>
		public SwiftClosingBalance(SwiftMessage swiftMessage, string curr, long amount)
			: base(swiftMessage, curr, amount)
		{
		}
	}
}
