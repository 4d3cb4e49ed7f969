/*
 * Describes the "actcfgdatantf" container: an optional message number held as an attribute with no
 * namespace, and a mandatory SCId and terminal identifier held as elements.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The range allows up to eleven decimal digits, so the value needs a long; any negative
        /// value fails.
        /// </summary>
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Uppercase only: "XY9A0001" matches, but a lowercase letter anywhere, or a letter among
        /// the last four characters, fails.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
