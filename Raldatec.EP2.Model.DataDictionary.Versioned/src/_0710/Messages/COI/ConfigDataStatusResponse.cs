namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI
{
    using Common;
    using Common.Attributes;
    using Common.Enums;
    using Container;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    /// <summary>
    ///<para>Message wrapping a ConfigDataStatusResponse.</para>
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        /// <summary>
        /// The ConfigDataStatusResponse.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }

    /// <summary>
    /// Config Data Status Response message
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse : Ep2Container
    {
        /// <summary>
        /// SequenceNumber is incremented with one upon a transaction or communication with the terminal.
        /// <para>Number is restarting from one after the maximum.</para>
        /// <para>Needed to be able to match up transactions with its receipt.</para>
        /// <para>Will also be used to identify an advice sent by the host.</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }
        /// <summary>
        /// Acquirer id.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
        /// <summary>
        /// AcquirerInitServerData container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }
        /// <summary>
        /// AdminData container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        public AdminDataStatus AdminData { get; set; }
        /// <summary>
        /// List of AID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }
        /// <summary>
        /// Unique identifies of a Scheme operator.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
        /// <summary>
        /// TerminalConfigData container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
    }
}
