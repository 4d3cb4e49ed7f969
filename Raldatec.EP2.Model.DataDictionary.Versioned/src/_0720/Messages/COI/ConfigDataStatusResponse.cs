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
    /// EP<=HOST
    /// ConfigDataStatusResponse message
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse : Ep2Container
    {

        /// <summary>
        /// The message number within the same session. Incremented per each message sent in session, starting from 1. One sequence per communication channel.
        /// NOTE: Optional in 0720
        /// NOTE: Network authentication messages are not included in the message numbering scheme.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }


        /// <summary>
        /// Settlement entity identification. Information in the <Entry postfix="ep2"><AcqId/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }


        /// <summary>
        /// Acquirer specific configuration data status. Information in the <Entry postfix="ep2"><AcquirerInitServerData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }


        /// <summary>
        /// Administration password status. Information in the <Entry postfix="ep2"><AdminData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AdminDataStatus AdminData { get; set; }


        /// <summary>
        /// Information in the <Entry postfix="ep2"><ListAID/></Entry> data element per the Config Data section in the <AXiS/>. C interface ByteArrayCollection.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }



        /// <summary>
        /// Severgoal definitions. Information in the <Entry postfix="ep2"><SCID/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }



        /// <summary>
        /// Terminal specific configuration data status. Information in the <Entry postfix="ep2"><TerminalConfigData/></Entry> data element per the Config Data section in the <AXiS/>.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }

    }
}
