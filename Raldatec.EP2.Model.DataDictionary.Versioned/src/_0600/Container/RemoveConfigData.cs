/*
 * Identifies configuration to remove, serialized as remcfgdata, by acquirer ID, AID and RID; none
 * is required, so any combination may be present.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "remcfgdata")]
	public class RemoveConfigData : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		[Range(0d, 99999999999d)]
		public Int64? AcquirerId { get; set; }

		/// <summary>
		/// MaxLength on a byte array bounds its length in bytes: up to 16 here for the AID and 5
		/// below for the RID.
		/// </summary>
		[MaxLength(16)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AID")]
		public Byte[] Aid { get; set; }

		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "RID")]
		public Byte[] Rid { get; set; }
	}
}
