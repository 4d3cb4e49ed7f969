using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// "AddInfo" Additional information offered to the customer ([1] to [5])
    /// </summary>
    /// <seealso cref="Ep2Container" />
    [Ep2XmlItem(Name = "AddInfo")]
    public class AdditionalInfo : Ep2Container
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalInfo"/> class.
        /// </summary>
        public AdditionalInfo()
        {
        }

        /// <summary>
        /// Gets or sets the "InfoItem" items.
        /// </summary>
        /// <value>
        /// The information items.
        /// </value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        [MaxListLength(5)]
        [Ep2XmlItem(Name = "InfoItem")]
        public List<InfoItem> InfoItems { get; set; }
    }
}
