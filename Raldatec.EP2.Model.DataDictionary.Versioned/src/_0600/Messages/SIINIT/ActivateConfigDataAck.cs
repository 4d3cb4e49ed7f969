/*
 * Models the actcfgdataack container. It holds an optional msgnum attribute and two mandatory
 * identifiers: the acquirer and the terminal.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        /// <summary>
        /// A short can hold up to 32767, so the range of 0 to 9999 is the real limit. An unset
        /// value reads 0 and passes that range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Optional,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum",
                      NodeType = XmlNodeType.Attribute,
                      NamespaceString = "",
                      NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// This is a plain long, so a missing acquirer reads 0 and still satisfies the eleven-digit
        /// range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
        
        /// <summary>
        /// The value is eight characters: four uppercase letters or digits, then four digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }

}
