using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI
{
    /// <summary>
    /// Sent as the opening message of a session with a security-extension MAC; request and response
    /// are each processed whole, not as a stream.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// Configuration Data Request (Request) - processing code: 570000
        /// </summary>
        /// <value>The configuration data request.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    /// <summary>
    /// Serialized as the "cfgdatareq" element. MerchantId and TerminalId become mandatory depending
    /// on which object ConfigDataObject names.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        /// <value>The message number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }


        /// <summary>
        /// Acquirer Identifier
        /// </summary>
        /// <value>The acquirer identifier or acquirer number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Communication Type
        /// </summary>
        /// <value>The communication type.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// Configuration Data Object
        /// </summary>
        /// <value>The name of the file to be transmitted.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(8)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// Data request type
        /// </summary>
        /// <value>The data request type.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "DataReqType")]
        public short? DataRequestType { get; set; }

        /// <summary>
        /// Merchant identifier for administration data (MID)
        /// </summary>
        /// <value>The application management merchant identifier.</value>
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory)]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// System or Configuration identifier
        /// </summary>
        /// <value>The SC identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal Identifier
        /// </summary>
        /// <value>The terminal identifier.</value>
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory)]
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Makes MerchantId mandatory only when the requested object is administration data. The
        /// comparison upper-cases ConfigDataObject first, so "ad" and "AD" both match.
        /// </summary>
        public class WhenAdminDataRequest : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false when ConfigDataObject is null, leaving the missing value to the
            /// mandatory check.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The type check keeps the condition false for any other container, so it cannot
                // apply by mistake if the attribute is reused elsewhere.
                return (instance is ConfigDataRequest) && ((ConfigDataRequest)instance).ConfigDataObject != null && ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        /// <summary>
        /// Makes TerminalId mandatory only when the requested object is terminal configuration
        /// data, matched case-insensitively against the TCD name.
        /// </summary>
        public class WhenTrmCnfData : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Like WhenAdminDataRequest, this returns false if ConfigDataObject is null, before
            /// ToUpper is called.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // AD and TCD are mutually exclusive values, so at most one of MerchantId and
                // TerminalId is required for a given request.
                return (instance is ConfigDataRequest) && ((ConfigDataRequest)instance).ConfigDataObject != null && ((ConfigDataRequest)instance).ConfigDataObject.ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

    }

    /// <summary>
    /// Response counterpart of ConfigDataRequestMessage; it carries no session or encoding flags of
    /// its own.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        /// <summary>
        /// Configuration Data Response (Response) - processing code: 570000
        /// </summary>
        /// <value>The configuration data response.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }

    /// <summary>
    /// Only the containers for the requested object are expected to be present, which is why every
    /// data block is optional.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        /// <value>The message number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Identifier
        /// </summary>
        /// <value>The acquirer identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Acquirer Initialization and Service Data (AIS)
        /// </summary>
        /// <value>The acquirer initialization server data.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Administration Data (AD)
        /// </summary>
        /// <value>The administration data.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// List of AIDs
        /// </summary>
        /// <value>The list of application identifirs.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// System or Configuration identifier
        /// </summary>
        /// <value>The SC identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal Configuration Data (TCD) 
        /// </summary>
        /// <value>The terminal configuration data.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

    }

    /// <summary>
    /// Sent by the terminal to report configuration data. Like the request, it opens a session and
    /// is MAC-protected.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Configuration Data Notification (Request) - processing code: 570000
        /// </summary>
        /// <value>The configuration data notification.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Either AdminData or TerminalConfigData must be present. The WhenNot conditions require one
    /// of them whenever the other is null.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        /// <value>The message number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Identifier
        /// </summary>
        /// <value>The acquirer identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Administration Data (AD. Only if no TCD is transferred) (AdminData)
        /// </summary>
        /// <value>The administration data.</value>
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Data Processing Command
        /// </summary>
        /// <value>The data processing command.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public short DataProcessingCommand { get; set; }

        /// <summary>
        /// System or Configuration identifier
        /// </summary>
        /// <value>The SC identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal Configuration Data (TCD. Only if no AD is transferred) (TerminalConfigData)
        /// </summary>
        /// <value>The terminal configuration data.</value>
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Makes AdminData mandatory when no TerminalConfigData is present, so a notification with
        /// neither block fails validation.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// This and WhenNotAd only test for null, so a notification carrying both blocks
            /// satisfies both conditions.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return (instance is ConfigDataNotification) && ((ConfigDataNotification)instance).TerminalConfigData == null;
            }
        }

        /// <summary>
        /// Mirrors WhenNotTcd: TerminalConfigData becomes mandatory when AdminData is absent.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return (instance is ConfigDataNotification) && ((ConfigDataNotification)instance).AdminData == null;
            }
        }
    }

    /// <summary>
    /// Response to a ConfigDataNotificationMessage, returning per-object status rather than the
    /// data itself.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        /// <summary>
        /// Configuration Data Status Response (Response) - processing code: 570000
        /// </summary>
        /// <value>The configuration data status response.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }

    /// <summary>
    /// Uses the same "cfgdatarsp" element name as ConfigDataResponse, so the XML name alone does
    /// not tell the two apart; the message type does.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        /// <value>The message number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Identifier
        /// </summary>
        /// <value>The acquirer identifier or acquirer number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Acquirer Initialization and Service Data (AIS) status
        /// </summary>
        /// <value>The acquirer initialization server data status.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }

        /// <summary>
        /// Administration Data status (AD)
        /// </summary>
        /// <value>The administration data status.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AdminDataStatus AdminData { get; set; }

        /// <summary>
        /// Identifiers (AID) for all card payment applications (EMV only) that are agreed upon by the terminal owner and the acquirer in the ListAID.
        /// List of AIDs
        /// </summary>
        /// <value>The list of application identifirs.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// System or Configuration identifier (SCID)
        /// </summary>
        /// <value>The SC identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal Configuration Data (TCD) status
        /// </summary>
        /// <value>The terminal configuration data status.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }

    }

    /// <summary>
    /// Acknowledges a configuration exchange by echoing only the message number, acquirer and SCID.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        /// <value>The message number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Identifier
        /// </summary>
        /// <value>The acquirer identifier or acquirer number.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// System or Configuration identifier
        /// </summary>
        /// <value>The SC identifier.</value>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999999)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
    }
}
