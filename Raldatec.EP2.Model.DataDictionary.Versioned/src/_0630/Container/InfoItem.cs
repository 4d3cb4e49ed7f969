using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Maps the "InfoItem" element. The bypass flag is limited to 0 or 1, and the format, length
	/// and text code are mandatory. InfoItemValue is TagMandatory rather than Mandatory, so it is a
	/// separate condition from the plain mandatory fields. The two string patterns accept 0x00–0x7E
	/// and 0xA0–0xFF; the "|" inside the brackets is a literal character, not alternation. The
	/// format string has a limit of 8 characters and the value a limit of 20. InfoItemMinLength is
	/// the only nullable number, so it is the only one that can be left out.
	/// </summary>
	[Ep2XmlItem(Name = "InfoItem")]
	public class InfoItem : Ep2Container
	{
		/// <summary>
		/// The by-pass flag controls whether this information item is to be displayed/printed or not. A value of 0 indicates that it must be printed/displayed, while a value of 1 indicates the item should be by-passed.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemBypasFlag")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 1)]
		public short InfoItemBypasFlag { get; set; }

		/// <summary>
		/// The format of the info item.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemFmt")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(8)]
		public string InfoItemFormat { get; set; }

		/// <summary>
		/// The length of the info item.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemLength")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 999)]
		public short InfoItemLength { get; set; }

		/// <summary>
		/// The minimum length of the info item.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemMinLength")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 999)]
		public short? InfoItemMinLength { get; set; }
		
		/// <summary>
		/// The text code of the info item.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemTextcode")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 999)]
		public short InfoItemTextcode { get; set; }

		/// <summary>
		/// The value of the info item.
		/// </summary>
		[Ep2XmlItem(Name = "InfoItemValue")]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
		[RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
		[StringLength(20)]
		public string InfoItemValue { get; set; }
	}
}
