using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    // ConfigDataDownload - CP SI START
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Number of the message
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The terminal ID.  Globally unique
        /// counter which is independent of vendor or
        /// hardware type.  IDs are unique for Data
        /// Sets #1 and #2.  Note : XML DB schema
        /// accommodates 12 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Shared Configuration ID designates
        /// which configuration set the CP should use.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long SCId { get; set; }

        /// <summary>
        /// Transaction requirements and config data
        /// required by terminals that are compliance
        /// with the Spec version indicated.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// List of Card Product Statement Tables that
        /// has been updated since the last
        /// communication with this Terminal.  These Tables
        /// include the local risk management
        /// processing including amounts and checks.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// include information required for amounts
        /// and checks for payment systems risk
        /// tables
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// List of AID Applets available for terminal
        /// emulation
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// RF or Contact config data to download to
        /// the terminal.  This would include
        /// terminal operating parameters for the various
        /// payment system applications.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Config data for the e-commerce channel, kept apart from TerminalApplicationConfigData.
        /// Like the other blocks here it is optional and is validated only through
        /// ValidateEp2Container. The short MessageNumber holds the full 0 to 9999 range without
        /// overflow. SCID is a long because the Range upper bound of 99999999999 has eleven digits,
        /// which is more than an int can hold. TerminalId must be four uppercase letters or digits
        /// followed by four digits, for example AB120042. That gives eight characters, fewer than
        /// the twelve the schema allows.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// CP to update any necessary
        /// configuration data files for the terminal.
        /// Information at on the terminal may
        /// include vendor and hardware, location
        /// data, and pinpad credentials.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalConfigData TerminalConfigData { get; set; }


    }
}
