/*
 * Holds one additional parameter as a raw identifier and value byte pair under ASRPDData. Both
 * arrays are mandatory in every direction.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container {

	/// <summary>
	/// Additional Service Related Parameter Data container.
	/// </summary>
	[Ep2XmlItem(Name = "ASRPDData")]
	public class AsrpData : Ep2Container {

		/// <summary>
		/// MaxLength caps the array at 2 bytes, so a three-byte identifier is rejected. The value
		/// below allows up to 255 bytes.
		/// </summary>
		[Ep2XmlItem(Name = "ASRPDID"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[MaxLength(2)]
		public byte[] Id { get; set; }

		[Ep2XmlItem(Name = "ASRPDValue"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[MaxLength(255)]
		public byte[] Value { get; set; }

	}

}
