/*
 * Models the acknowledgement container tagged actcfgdataack. It carries a message number written
 * as an XML attribute plus the mandatory acquirer and terminal identifiers, each constrained by a
 * DataAnnotations range or pattern.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {

        /// <summary>
        /// The property is not nullable even though it is optional. When unset it stays 0, which
        /// lies inside the 0 to 9999 range, and 9999 fits in a short.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, for
        /// example ABCD1234.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

    }
}
