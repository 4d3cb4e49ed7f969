/*
 * An EP2 container written as the tcd element, giving the status of terminal configuration data.
 * The Ep2XmlItem names map each property to its XML element, and the data annotations bound the
 * values. Only TerminalId is marked Mandatory; the other two are Optional in any direction.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using Ep2Attributes = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2Attributes::Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigDataStatus : Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container
    {
        /// <summary>
        /// Kept as a string rather than a DateTime, so its format rests on the yyyyMMdd validation
        /// attribute.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// Accepts only 0, 1 or 2 when set; a null DataStatus passes Range, since RangeAttribute
        /// treats null as valid.
        /// </summary>
        [Range(0, 2)]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        /// <summary>
        /// Four uppercase letters or digits, then four digits: AB120034 passes, while ab120034 or
        /// AB12003X fails. A null or empty value passes RegularExpressionAttribute, so this
        /// attribute does not enforce presence.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2Attributes::Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2Attributes::Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
