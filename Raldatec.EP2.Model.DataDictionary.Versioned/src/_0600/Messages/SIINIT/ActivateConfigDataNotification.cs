/*
 * Models the actcfgdatantf container. It has the same shape as the activate acknowledgement: an
 * optional msgnum attribute, a mandatory acquirer identifier and a mandatory terminal identifier.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// The range of 0 to 9999 sits well inside a short. The default of 0 is accepted, so the
        /// range alone cannot show whether msgnum was set.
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
        /// Because the type is not nullable, a missing acquirer becomes 0, which the range of up to
        /// eleven digits accepts.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The pattern requires eight characters: four uppercase letters or digits followed by four
        /// digits. For example, X9Z10042 matches.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
