using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace FIBUExport.Configuration.ProductFolder
{

	/// <summary>
	/// Pool of Ep2's transaction types
	/// </summary>
	public class TrxTypePool
	{
		/// <summary>
		/// Gets the coefficient for the specified transaction type	 
		/// </summary>
		public int GetCoefficient(int code)
		{
			var trxType = TrxTypes.FirstOrDefault(x => x.Code == code);
			if (trxType != null)
				return trxType.Coefficient;

			// Codes of 50 and above that are not configured give coefficient 0, so they add
			// nothing to totals instead of failing.
			if (code >= 50) // workdaround, because code 52 is missing (??)
				return 0;
			
			// Codes below 50 that are not configured stop processing with an exception.
			throw new Exception(string.Format("Missing TrxType '{0}' in '{1}'", code, "trxtypes.xml"));
		}

		/// <summary>
		/// List of valid transaction types
		/// </summary>
		[XmlElement("TrxType", Type = typeof(TrxType))]
		public List<TrxType> TrxTypes { get; set; }
	}

	/// <summary>
	/// Transaction type
	/// </summary>
	public class TrxType
	{
		/// <summary>
		/// Empty constructor
		/// </summary>
		public TrxType() { }

		/// <summary>
		/// The transaction code
		/// </summary>
		[XmlAttribute("Code")]
		public int Code { get; set; }

		/// <summary>
		/// The transaction short name
		/// </summary>
		[XmlAttribute("Name")]
		public string Name { get; set; }

		/// <summary>
		/// The debit/credit coefficient amount
		/// </summary>
		[XmlAttribute("Coefficient")]
		public int Coefficient { get; set; }
	}
}
