/*
 * Defines the "RAFDet" container, whose sole content is an optional list of batch reconciliation
 * details, marked by ValidateEp2Container for nested validation.
 */
using System.Collections.Generic;
using AutoMapper;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "RAFDet")]
    public class ReconciliationAdviceFileDetail : Ep2Container
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
    }
}
