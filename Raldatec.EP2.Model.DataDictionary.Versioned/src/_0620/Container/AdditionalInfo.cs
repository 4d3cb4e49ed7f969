namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
	using System.Collections.Generic;
	using Common.Attributes;
	using Common.Enums;
	using Validation;
	using Versioned.Common;

	/// <summary>
	///     4.3.18 Additional information
	///     FROM ISO: 2.3.40 additionalInfo Group
	///     Category: 21 - Presentation Additional Information
	///     XML Tag: AddInfo - M (1)
	///     Bytes: Variable (maximum 1029) for CPS/AD - Variable (maximum 135) for TLV
	///     ED: 210-18 Additional Information - Information which may be provided in addition to the beginning of the
	///     Configuration Activation Period (CAP).<br />
	///     See Implementation Guidelines IFAD EFTCUP – ISO 20022.<br />
	///     OCL: self.addinfo.infoitem->size()>=1 and self.addinfo.infoitem->size()<=25
	/// </summary>
	[Ep2XmlItem(Name = "AddInfo")]
	public class AdditionalInfo : Ep2Container
	{
		/// <summary>
		///     3.3.6.1 Information item
		///     Source Group: 210-19 Information Item - M (1-25) TAG 'InfoItem'
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Ep2XmlItem(Name = "InfoItem")]
		[MaxListLength(25)]
		[ValidateEp2Container]
		public List<InfoItem> InfoItems { get; set; }
	}
}
