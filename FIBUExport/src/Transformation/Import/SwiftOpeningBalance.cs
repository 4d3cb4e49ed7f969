/*
 * Opening-balance variant of SwiftBalance: the base constructor parses the row first, and then a
 * row that does not start with "60" is rejected with an exception.
 */
using System;

using FIBUExport.Resources;
using FIBUExport.Configuration;

namespace FIBUExport.Transformation.Import
{
	/// <summary>
	/// Summary description for SwiftOpeningBalance.
	/// </summary>
	public class SwiftOpeningBalance : SwiftBalance
	{
		#region constructor
		public SwiftOpeningBalance(SwiftMessage swiftMessage, String row)
			: base(swiftMessage, row)
		{
			if (!row.StartsWith("60"))
				throw new Exception("No Opening Balance Message (:60)");
		}
		#endregion
	}
}
