using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG
{
    /// <summary>
    /// C06 Get configuration data response
    /// </summary>
    [Ep2XmlItem(Name = Ep2Items.ConfigDataResponse.CfgDataRsp)]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// 9.5.1 Sequence Number (msgnum)
        /// Sequence number of the data sent to the Terminal: message?s counter over all files for this Subscriber
        /// Sequence number starts at 0 for the first file sent to the Terminal
        /// Range: {0, 1, ?, (odometer position)}
        /// </summary>
        [Range(MinMaxValues.MessageNumberMin, MinMaxValues.MessageNumberMax)]
        [Ep2XmlItem(Name = Ep2Items.MessageNumber, NodeType = XmlNodeType.Attribute)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Contains all acquirer initialisation server data
        /// The Maximum amount of Acquirer is 10, when this element has datas
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Card Profile Table data stored as byte array, at least 5 Profiles are mandatory
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CardProfileTableData CardProfileTableData { get; set; }

        /// <summary>
        /// Certification Authority Key could be provided as an optional element in the host response
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// List of Aid?s, each Aid is a byte array
        /// At least one Aid should be provided. In combination with the customer extension of the AID ,it will be decided, which Aid hasa to be used in the transaction
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// Spplier contract id
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.ScId)]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal application information, consisting of a bitmap (contact and contactless) and information about supported currency codes
        /// Optional, when "rqsCfgDataList" does not contain a "procApplications" Tag.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// Terminal application ECommerce
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// 3.2.4.7 Terminal Contactless Application Data
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Terminal configuration request response data for: TAC configuration , Range Check Range configuration and Empty candidate applicaton list descriptor
        /// Optional, when no feature "takeActionCode" and ?checkRanges? are defined and ?candidateApplis ? should be empty
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// 3.2.1.8 Terminal ID
        /// Terminal ID of the calling Terminal
        /// Format: {AlphaNumeric, Length = 8, Configured on Terminal at InstallÂ­ation,
        /// pattern="[A-Z0-9]{4}[0-9]{4}"}
        /// </summary>
        [RegularExpression(ValidationConstrains.TerminalIdPattern)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = Ep2Items.TerminalId)]
        public string TerminalId { get; set; }
    }
}
