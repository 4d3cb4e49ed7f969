namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// EP=>HOST
    /// When the terminal had booted up or is in operation, and configuration data are needed, the terminal shall send the <cfgdatarsp> message to the Host. This message is used to request terminal configuration and/or configuration for the local session(s).
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// EP=>HOST
        /// The message number within the same session. Incremented per each message sent in session, starting from 1. One sequence per communication channel.
        /// NOTE: Optional in 0720.
        /// NOTE: Network authentication messages are not included in the message numbering scheme.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Acrquirer identification. Information in the <Entry postfix="ep2"><AcqId/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Acquirer specific configuration data. Information in the <Entry postfix="ep2"><AcquirerInitServerData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Administration password. Information in the <Entry postfix="ep2"><AdminData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Information in the <Entry postfix="ep2"><ListAID/></Entry> data element per the Config Data section in the <AXiS/>. C interface ByteArrayCollection.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Severgoal definitions. Information in the <Entry postfix="ep2"><SCID/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// EP=>HOST
        /// Terminal specific configuration data. Information in the <Entry postfix="ep2"><TerminalConfigData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
