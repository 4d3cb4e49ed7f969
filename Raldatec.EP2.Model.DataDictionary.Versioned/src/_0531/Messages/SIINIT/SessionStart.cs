using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// EP2 XML-Session-Start-Msg element
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// Message number as defined by the initiator. Must be non-zero.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer ID assigned by the EP2 Nexus Central System. Unique in the EP2 Nexus system. Doesn't change during a session. Is used for acquirer identification at EP2
        /// Nexus Central System.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Configuration Download Mode indicates how to handle the EMV TAC in the terminal. Indicates the Download Mode of the P2PE Terminal Configuration. It defines the handling of the EMV
        /// TAC in the Terminal Profile of the P2PE Terminal Configuration sent in the HostConfiguration, operationEnabled BitMap in the IsoEmvTerminalInfo and in the
        /// EmvApplicationForTerminal in IsoEmv- ApplicationInfo.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode { get; set; }

        /// <summary>
        /// Terminal ID assigned by the acquirer. Unique within the acquirer system. Doesn't change
        /// during session.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
