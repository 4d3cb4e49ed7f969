using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Container for a batch data detail to process a batch settlement request. 
    /// </summary>
	[Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        /// <summary>
        /// List of batch data container
        /// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
