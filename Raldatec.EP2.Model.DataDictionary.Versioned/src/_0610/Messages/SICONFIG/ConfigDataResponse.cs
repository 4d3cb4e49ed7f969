using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    /// <summary>
    /// This message is the ADAPTER response of the terminal configuration request or terminal configuration
    /// updates.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// The message 
        /// number that may be used by the adapter to sequence 
        /// responses to unsolicited messages.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Schedule element (initializing terminal / acquirer).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Schedule element (Card configuration file.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// Schedule element (certification authority table).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// List of contact applications supported by the terminal.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<Byte[]> ListOfAids { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }


        /// <summary>
        /// Terminal application data element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Terminal application data element (ECommerce).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// Terminal contactless application configuration data element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Terminal configuration data.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }
    }
}
