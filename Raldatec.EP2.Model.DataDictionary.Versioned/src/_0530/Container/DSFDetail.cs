using System.Collections.Generic;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <inheritdoc />
    /// <summary>
    /// SWAA 8.41
    /// </summary>
    [Ep2XmlItem(Name = "DSFDet")]
    public class DSFDetail : Common.Ep2Container
    {
        /// <summary>
        /// Gets or sets the batch data financials.
        /// </summary>
        /// <value>
        /// The batch data financials.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<BatchDataFinancial> BatchDataFinancials { get; set; }

        /// <summary>
        /// Gets or sets the batch data offline advices.
        /// </summary>
        /// <value>
        /// The batch data offline advices.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<BatchDataOfflineAdvice> BatchDataOfflineAdvices { get; set; }
    }
}
