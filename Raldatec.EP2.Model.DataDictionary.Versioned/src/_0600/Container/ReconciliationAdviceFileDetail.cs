/*
 * Serialized as the RAFDet element, this container holds an optional list of batch reconciliation
 * details, each validated as a nested container; it is the detail counterpart to the RAFHead
 * header.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RAFDet")]
	public class ReconciliationAdviceFileDetail : Ep2Container
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
	}
}
