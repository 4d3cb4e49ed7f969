/*
 * Models the remcfgdataack container. It has an optional msgnum attribute and mandatory acquirer
 * and terminal identifiers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
    {
        /// <summary>
        /// The range of 0 to 9999 is narrower than a short's limit of 32767. The default value 0
        /// passes.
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
        /// This is a non-nullable long, so a missing value is 0, which the range of at most eleven
        /// digits accepts.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
        
        /// <summary>
        /// The value is eight characters: four uppercase letters or digits, then four digits, as in
        /// AB121234.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
