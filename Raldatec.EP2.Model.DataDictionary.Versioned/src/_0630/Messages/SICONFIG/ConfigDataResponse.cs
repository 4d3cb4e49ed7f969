using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    /// <summary>
    /// This message is sent by the acquirer to the terminal to transmit one or more of the selected configuration data.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// [Optional, sender]
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long SCId { get; set; }
        
        /// <summary>
        /// [Optional, sender]
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }
        
        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }
        
        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public CertificationAuthData CertificationAuthData { get; set; }
        
        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Optional, sender
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
