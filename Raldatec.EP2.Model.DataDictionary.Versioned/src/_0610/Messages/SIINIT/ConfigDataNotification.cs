/*
 * Models the notification body that delivers configuration data to a terminal. Besides the message
 * number and the mandatory acquirer and terminal identifiers, it holds up to six optional nested
 * containers. These cover acquirer settings, card profile tables, certification authority data,
 * and contact, e-commerce and contactless application settings. Each container is marked with
 * ValidateEp2Container.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT
{
    /// <summary>
    /// Maps to the "cfgdatantf" element. The scalar fields follow the same limits as the
    /// acknowledgement bodies: message number 0 to 9999, acquirer identifier up to eleven digits,
    /// and terminal identifier of four alphanumerics then four digits.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Message sequence number. Minimum integer 0 and maximum integer 9999.
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The acquirer-level configuration container is optional. Unlike the scalar fields, the
        /// property has no Ep2XmlItem attribute of its own.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerConfigData AcquirerConfigData { get; set; }

        /// <summary>
        /// Acquirer Identifier, asigned by the EPSO
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999999L)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The card profile table container is optional and marked with ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// The optional certification authority container, marked with ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// Terminal application settings are kept separate from the e-commerce and contactless
        /// variants below, and all three are optional.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// The optional e-commerce application configuration container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// The optional contactless application configuration container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Terminal Identifier, assigned by Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
