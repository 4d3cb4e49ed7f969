/*
 * Holds an internet host and port as one container whose XML naming is declared at property level
 * rather than by a fixed element name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// communication address
    /// </summary>
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    public class CommunicationAddress : Ep2Container
    {
        /// <summary>
        /// Up to 64 characters drawn from U+0000 to U+007E and U+00A0 to U+00FF, so characters from
        /// U+007F to U+009F and anything above U+00FF are rejected.
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public string InternetAddress { get; set; }

        /// <summary>
        /// An Int32 defaults to 0, which lies outside 1 to 65535, so the port must be set
        /// explicitly to pass validation.
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public Int32 InternetPort { get; set; }
    }
}
