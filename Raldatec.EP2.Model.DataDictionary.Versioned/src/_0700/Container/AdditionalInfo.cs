/*
 * Wraps the list of InfoItem entries written under the AddInfo element, with each entry tagged
 * InfoItem.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.Collections.Generic;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "AddInfo")]
    public class AdditionalInfo : Ep2Container
    {
        /// <summary>
        /// The list is Mandatory in both directions, and MaxListLength limits it to five entries.
        /// ValidateEp2Container marks the entries for container validation.
        /// </summary>
        [MaxListLength(5)]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InfoItem")]
        public List<InfoItem> InfoItems { get; set; }
    }
}
