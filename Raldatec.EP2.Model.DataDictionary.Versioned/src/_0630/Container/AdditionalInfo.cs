/*
 * Models the additional-information element as a container whose info items are each validated as
 * containers themselves.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	[Ep2XmlItem(Name = "AddInfo")]
	public class AdditionalInfo : Ep2Container
	{
		/// <summary>
		/// The list is mandatory and may hold at most five items.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "InfoItem")]
		[ValidateEp2Container]
		[MaxListLength(5)]
		public List<InfoItem> InfoItems { get; set; }
	}
}
