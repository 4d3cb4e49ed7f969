/*
 * Declares the containers that open and close a session in the 0620 data dictionary, with
 * SessionStartMessage as the only Message wrapper in this file. Both containers identify the
 * acquirer and terminal using the same XML names and validation rules as the configuration
 * messages. SessionStart also selects a configuration download mode, and SessionEnd can report a
 * transaction sequence counter.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Common;
using Ep2ConditionCodeEnum = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT
{
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Not nullable here, unlike the conditional AcquirerId of ConfigDataRequest; the bound is
        /// written as a double because eleven nines exceed int.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999D)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Same terminal-id pattern: four uppercase letters or digits, then four digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Optional counter limited to eight digits, 0 to 99999999, which fits in int.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }
    }

    /// <summary>
    /// FirstMessageOfSession marks this as the message that opens a session, and it uses
    /// SecurityExtensionMac instead of the plain Mac encoding of the configuration requests.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        public SessionStart SessionStart { get; set; }
    }

    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]        
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999D)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Only 0 and 1 pass Range validation.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        [Range(0, 1)]
        public short ConfigDownloadMode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCodeEnum.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
