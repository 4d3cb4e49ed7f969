/*
 * Holds a transaction currency code and its exponent as an EP2 container read and written under
 * the CurrData element. The Range attributes keep the code within 0 to 999 and the exponent within
 * 0 to 99.
 */
#region using

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[ Ep2XmlItem(Name = "CurrData") ]
	[Ep2StreamItem(TreatAsDom = true)]
	public class CurrencyData : Ep2Container
	{
		/// <summary>
		/// Currency of the amount in ISO format, for example EUR=978
		/// </summary>
		[ Ep2XmlItem( Name = "TrxCurr" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		[ Range( 0, 999 ) ]
		public short TrxCurrency { get; set; }

		/// <summary>
		/// Exponent for the currency, e.g. 2
		/// </summary>
		[ Ep2XmlItem( Name = "TrxCurrE" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		[ Range( 0, 99 ) ]
		public byte TrxCurrencyExponent { get; set; }

		#region Overrides of Object

		public override string ToString()
		{
			// Joins the two numbers with no separator or padding, so currency 978 with exponent 2
			// yields "9782".
			return $"{TrxCurrency}{TrxCurrencyExponent}";
		}

		#endregion
	}
}
