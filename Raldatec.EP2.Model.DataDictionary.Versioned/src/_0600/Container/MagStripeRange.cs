using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	/// <summary>
	/// Maps a card number or token prefix range to the PAN length and service code to use for
	/// magnetic-stripe reads; both prefixes are mandatory.
	/// </summary>
	[ Ep2XmlItem( Name = "MagStrpRng" ) ]
	public class MagStripeRange : Ep2Container
	{
		/// <summary>
		/// Primary Account number or Token range of the card that also covers the end of the track prefix.
		/// </summary>
		[ Ep2XmlItem( Name = "CrdProfEndPrfx" ) ]
		[ StringLength( 19 ) ]
		[ RegularExpression("^[A-Za-z0-9]*$")]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		public string CardProfileEndPrefix { get; set; }

		/// <summary>
		/// Primary Account number or Token range of the card that also covers the start of the track prefix.
		/// </summary>
		[ Ep2XmlItem( Name = "CrdProfStrtPrfx" ) ]
		[ StringLength( 19 ) ]
		[ RegularExpression( "^[A-Za-z0-9]*$" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None ) ]
		public string CardProfileStartPrefix { get; set; }

		/// <summary>
		/// Length of the Pan or Token that is captured from track 2 when this combination of card profile start and end is read.
		/// </summary>
		[ Ep2XmlItem( Name = "PANLen" ) ]
		[ Range( 0, 99 ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None ) ]
		public int PanLength { get; set; }

		/// <summary>
		/// The service restriction code as defined in the HotbardPlus specification
		/// </summary>
		[ Ep2XmlItem( Name = "SC" ) ]
		[ RegularExpression(@"^[x0-9]{3}$") ]
		[ Ep2ConditionCode( Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None ) ]
		public string ServiceCode { get; set; }
	}
}
