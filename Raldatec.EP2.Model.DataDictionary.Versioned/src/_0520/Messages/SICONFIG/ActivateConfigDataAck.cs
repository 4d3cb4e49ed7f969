/*
 * Declares the acknowledgement for activating configuration data. A MAC-encoded request message
 * wraps one mandatory container, and that container holds the field rules: ranges, a pattern and
 * the XML name of each field.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    /// <summary>
    /// Message: Activate Config Data Ack
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Enums.Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataAck ActivateConfigDataAck
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Activate Config Data Ack
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdataack")]
    public class ActivateConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Range allows 0 to 9999, but short goes up to 32767, so a value such as 12000 fits the
        /// type and still fails validation. An unset value stays 0 and passes.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The bound 99999999999 is too large for int, so it binds RangeAttribute's double
        /// overload. It allows up to eleven digits, e.g. 12345678901, which long holds easily.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId
        {
            get;
            set;
        }

        /// <summary>
        /// The pattern needs four uppercase letters or digits, then four digits. "AB120001"
        /// matches, while "ab120001" and "AB12001" do not. RegularExpressionAttribute treats null
        /// or empty as valid.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }
    }
}
