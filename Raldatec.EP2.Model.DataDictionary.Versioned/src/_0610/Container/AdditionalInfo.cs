/*
 * Wraps a list of InfoItem entries under the "AddInfo" element.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "AddInfo")]
    public class AdditionalInfo : Ep2Container
    {
        /// <summary>
        /// Holds at most five items, and each one is validated as a container.
        /// </summary>
        [MaxListLength(5)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "InfoItem")]
        public List<InfoItem> InfoItems { get; set; }
    }
}
