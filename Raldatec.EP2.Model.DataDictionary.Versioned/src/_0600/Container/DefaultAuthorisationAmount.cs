/*
 * Pairs a currency code with a default authorisation amount under the DefAuthAmtCurr element. Both
 * values are mandatory in either direction, with Deviations.None.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	/// <summary>
	/// The amount's upper bound of 10,000,000,000,000,000 goes through RangeAttribute's double
	/// overload, which represents that value exactly. It also sits well inside the long range of
	/// the property.
	/// </summary>
	[ Ep2XmlItem( Name = "DefAuthAmtCurr" ) ]
	public class DefaultAuthorisationAmount : Ep2Container
	{
		/// <summary>
		/// Currency of the amount, for example 997
		/// </summary>
		[ Ep2XmlItem( Name = "CurrCode" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		[ Range( 0, 999 ) ]
		public short CurrencyCode { get; set; }

		/// <summary>
		/// The default authorisation amount
		/// </summary>
		[ Ep2XmlItem( Name = "DefAuthAmt" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		[ Range( 0, 10000000000000000 ) ]
		public long AuthorisationAmount { get; set; }
	}
}
