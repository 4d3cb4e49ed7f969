/*
 * Carries merchant contact details, serialized as RecRecurr; both strings are optional, the
 * address capped at 80 characters and the phone number at 20.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RecRecurr")]
	public class RecordRecurring : Ep2Container
	{
		[MaxLength(80)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "MctURL")]
		public String MerchantInternetAddress { get; set; }

		/// <summary>
		/// Only the length is constrained; no format pattern is applied to the phone number.
		/// </summary>
		[MaxLength(20)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "MctPhone")]
		public String MerchantPhoneNumber { get; set; }
	}
}
