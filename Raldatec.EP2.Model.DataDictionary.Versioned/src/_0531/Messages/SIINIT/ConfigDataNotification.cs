using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The ConfigDataNotification contains the terminal configuration data, which has to be accepted
    /// by the Acquirer and the terminal. The configuration can be done automatically while the
    /// EP2 Host sends configuration data to a terminal even if no request by an interactive
    /// message has been made. The terminal contains the terminal configuration data.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Associates the request and response by exchanging the same value in both messages.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// Contains all data regarding the Acquirer configuration.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AcquirerConfigData AcquirerConfigData { get; set; }

        /// <summary>
        /// Provides the Acquirer ID.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Contains all terminal specific card profiles.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// Contains the Certification Authority (CA) public encryption key.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// Contains the terminal specific application configuration.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Contains the e-commerce terminal specific application configuration.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// Contains the terminal specific contactless application configuration.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Provides the actual Terminal ID.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
