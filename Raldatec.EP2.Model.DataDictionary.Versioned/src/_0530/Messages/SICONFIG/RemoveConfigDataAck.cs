/*
 * Describes the remcfgdataack container, which holds only identifying fields: an optional msgnum
 * attribute plus the mandatory SCID and terminal id. Each field has the same range and pattern
 * checks as in the other configuration containers.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The long literal bound forces the double RangeAttribute overload. Valid values are 0
        /// through 99999999999 inclusive.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Eight characters, four [A-Z0-9] then four digits, anchored at both ends so longer
        /// strings fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
