/*
 * Wraps a list of info items for the additional-info element, allowing at most five entries, each
 * marked for nested container validation and required in both directions.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "AddInfo")]
    public class AdditionalInfo : Ep2Container
    {
        [MaxListLength(5)]
        [Ep2XmlItem(Name = "InfoItem")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public List<InfoItem> InfoItems { get; set; }
    }
}
