using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Maps the "PetrolPOSData" element, and every field is optional. The Range bounds follow the
	/// digit counts: ClerkId allows up to 9 digits, the dispenser number up to 2 and the shift
	/// number up to 3. The receipt number uses a double range of up to 10 digits, which is more
	/// than an int can hold and is the reason it is a long. PosdNumber is alphanumeric with at most
	/// 10 characters.
	/// </summary>
	[Ep2XmlItem(Name = "PetrolPOSData")]
	public class PetrolPosdData : Ep2Container
	{
		/// <summary>
		/// The petroleum attendant, or operator.
		/// </summary>
		[Ep2XmlItem(Name = "ClerkID")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 999999999)]
		public int? ClerkId { get; set; }

		/// <summary>
		/// The fuel dispenser number.
		/// </summary>
		[Ep2XmlItem(Name = "FuelDispNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99)]
		public short? FuelDispenserNumber { get; set; }

		/// <summary>
		/// The POSD number.
		/// </summary>
		[Ep2XmlItem(Name = "POSDNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression("^[A-Za-z0-9]*$")]
		[StringLength(10)]
		public string PosdNumber { get; set; }

		/// <summary>
		/// Sale receipt number. Formatted as an integer.
		/// </summary>
		[Ep2XmlItem(Name = "RctNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0.0, 9999999999.0)]
		public long? ReceiptNumber { get; set; }

		/// <summary>
		/// The POSD shift number.
		/// </summary>
		[Ep2XmlItem(Name = "ShiftNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 999)]
		public short? ShiftNumber { get; set; }
	}
}
