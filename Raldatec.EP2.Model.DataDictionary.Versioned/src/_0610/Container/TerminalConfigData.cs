using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using Attribs = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Coi = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    ///     This container holds the configuration data for this device.
    ///     <para></para>
    ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 317)</para>
    /// </summary>
    [Attribs.Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        ///     Terminal Capabilities – Additional
        ///     This is the value of Tag '9F40' (Additional Terminal Capabilities), to indicate the capabilities of the
        ///     terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 318)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(5)]
        [Attribs.Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        ///     Administrator remark
        ///     This data element contains an administrator remark about the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 342)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Attribs.Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        ///     Automatic decline of Referral
        ///     This data element is to indicate whether automatic decline of referrals is allowed or not.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 386)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Attribs.Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        /// <summary>
        ///     Card Reader Type
        ///     This data element indicates the device type. The device type is manufacturer dependent.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 441)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 30)]
        [Attribs.Ep2XmlItem(Name = "CrdRdType")]
        public short? CardReaderType { get; set; }

        /// <summary>
        ///     Cash Register Integration Type
        ///     This data element describes whether or not the terminal is integrated with the Cash Register,
        ///     and in which way.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 509)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Attribs.Ep2XmlItem(Name = "CashRegIntgT")]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        ///     Not Documented
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Attribs.Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        /// <summary>
        ///     Not Documented
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Attribs.Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        ///     Communication Type
        ///     This data element indicates how the device communicates with the terminal service.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 564)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        ///     Component Security
        ///     This is the component secret for this TCD, i.e. the data of tag ‘91’ from the SPDH request for this TCD.
        ///     The secret itself is clear-text which has encrypted within this data dictionary using
        ///     EP2-ComponentSecretEncryptionKey. To support future algorithms, the component secret is sent encrypted
        ///     using an Encrypted Data Element each time.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 787)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Attribs.Ep2EncryptedDataElement(
            XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Attribs.Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Attribs.Ep2XmlItem(Name = "CompSecret")]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        ///     Configuration Activation Date
        ///     This data element contains the time when the configuration became active.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 824)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset(format: "yyyyMMdd")]
        [Attribs.Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        ///     Contactless Indicator
        ///     This data element describes whether or not the terminal has stored contactless capabilities, if
        ///     applicable.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 948)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9)]
        [Attribs.Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        ///     Contract number
        ///     This data element identifies the unique contract partner number a terminal belongs to.
        ///     <para></para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 973)</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Attribs.Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        ///     Data Last Change Date
        ///     This element contains the timestamp of the Data Last Change.
        ///     Data Last Change events are defined in link 1164.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1019)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset(format: "yyyyMMdd")]
        [Attribs.Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        ///     Data Status
        ///     This data element indicates whether this data is under test or should be marked as official.
        ///     <para></para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1042)</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        [Attribs.Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        /// <summary>
        ///     Data Submission Max Retry
        ///     This data element describes the maximum number of retries allowed when the terminal submits data to the
        ///     SICOAPI.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1111)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        ///     Data Submission Mode
        ///     This data element describes the data submission mode of the terminal to the SICOAPI.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1157)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 4)]
        [Attribs.Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        ///     Data Submission Retry delay
        ///     This data element describes the number of milliseconds that must pass between data submission retries.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1179)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 999999)]
        [Attribs.Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        ///     Data Submission Time
        ///     This data element indicates the time when a terminal shall send data periodically to the SICOAPI.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1211)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Attribs.Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        /// <summary>
        ///     Data Submission Trigger
        ///     This data element describes the activation rule under which the terminal will perform immediate data
        ///     submission.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1246)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 3)]
        [Attribs.Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        ///     Data Transmission Max Retry
        ///     This data element describes the maximum number of retries allowed when the terminal submits data and the
        ///     network is not available.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1285)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        /// <summary>
        ///     Data transmission retry delay
        ///     This data element describes the number of milliseconds that must pass between data transmission retries.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1307)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Attribs.Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        ///     Data Transmission Time
        ///     This data element indicates the time when a terminal shall send data periodically to the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1337)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Attribs.Ep2XmlItem(Name = "DataTransTime")]
        public string DataTransmissionTime { get; set; }

        /// <summary>
        ///     Data transmission trigger
        ///     This data element describes the activation rule under which the terminal will perform a transmission to
        ///     the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1372)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 3)]
        [Attribs.Ep2XmlItem(Name = "DataTransTrigg")]
        public int? DataTransmissionTrigger { get; set; }

        /// <summary>
        ///     DCC Service Provider
        ///     This data element specifies whether a terminal supports Dynamic Currency Conversion (DCC) and the related
        ///     service provider.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1406)</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 8)]
        [Attribs.Ep2XmlItem(Name = "DCCProvider")]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        ///     List of Application Identifiers (AID)
        ///     This is a list of AIDs supported by the terminal.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1436)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Attribs.Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        ///     MaxStoragePercentage
        ///     This data element indicates the maximum available space in the message storage in % when a terminal may
        ///     send second and third transaction preceding messages to the acquirer service.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1465)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Attribs.Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        ///     Merchant identifier (MID)
        ///     This is the Merchant ID for host services depicted in fixed length of 15 chars that are partly “invisible”,
        ///     i.e. the MID is composed of a 8-char prefix, then zeros and the check sum, which takes 2 chars.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1508)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Attribs.Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        ///     Phone Prefix
        ///     This data element identifies the phone number prefix of the acquiring service a terminal communicates
        ///     with.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1542)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999999999)]
        [Attribs.Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        ///     PMS ID
        ///     This is the ID of the Payment Module Supplier (PMS).
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1568)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Range(0, 99999999999)]
        [Attribs.Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        ///     PMS public key
        ///     This is the PMS public key which is needed for RSA-based secure messages, e.g. between terminal and
        ///     the Secured Configuration Module (SCM), which this terminal is assigned to.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1599)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        [Attribs.Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        /// <summary>
        ///     Reversal message retry delay
        ///     This data element describes the number of milliseconds that must pass between reversal message retries
        ///     when the terminal tries to send the message to the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1626)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        ///     SCConfTime
        ///     This data element indicates the time when a terminal shall perform configuration update from the
        ///     corresponding SCM.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1661)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Attribs.Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        ///     Security Configuration ID
        ///     The data element indicates the ID of the SCM the terminal shall validate their configuration with.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1705)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        [Attribs.Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        /// <summary>
        ///     Security configuration Interval
        ///     This data element describes an SCM configuration update interval.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1733)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        ///     Service Type
        ///     This data element describes the service types for the SC.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1764)</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 5)]
        [Attribs.Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        /// <summary>
        ///     SCPubKey
        ///     This is the SC public key which is needed for RSA-based secure messages, e.g. between SCM and the
        ///     terminal, which this SCM protects.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1799)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        [Attribs.Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        ///     Not Documented
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Attribs.ValidateEp2Container]
        [Attribs.Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        ///     Submission Interval
        ///     This data element describes the submission interval value (in milliseconds) that the device shall use
        ///     for periodical data submission to the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1834)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Attribs.Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        ///     SuppPhone
        ///     This data element is to indicate the terminal helpdesk phone number.
        ///     <para></para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1855)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(64)]
        [RegularExpression("^[0-9]*$")]
        [Attribs.Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        ///     Terminal Capabilities
        ///     The data element describes the abilities a terminal can perform.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 1908)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(3)]
        [MaxLength(3)]
        [Attribs.Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        /// <summary>
        ///     Terminal Country code
        ///     Corresponds to the Country Code of a Terminal
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2094)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        [Attribs.Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        ///     Terminal Id
        ///     The data element denotes the unique ID of the terminal.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2130)</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Attribs.Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        ///     Terminal Language
        ///     This data element shows the language of the terminal that is used for communication with cardholder, i.e. Local
        ///     Language of OwnerComponent.It is expressed as primary language used by the terminal. It can be different from
        ///     the locale language configured at the terminal.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2162)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        [Attribs.Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        /// <summary>
        ///     Product
        ///     This Data Element identifies a terminal product.
        ///     It’s a free text only used for information purposes.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2186)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Attribs.Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        ///     Terminal Risk management capability
        ///     This is the value of Tag '9F33' (Terminal Capabilities), to indicate the capabilities of the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2259)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Attribs.Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        ///     TSU ID
        ///     This is the TSU ID of the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2289)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99999999999)]
        [Attribs.Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        /// <summary>
        ///     TSU Name
        ///     This is the name of the supplier of this device.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2316)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Attribs.Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        /// <summary>
        ///     Terminal Transaction Function Capabilities
        ///     This is the value of Tag '9F6E' (Terminal Transaction Function Capabilities), to indicate the transaction
        ///     functions capabilities of the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2358)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(6)]
        [Attribs.Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        ///     Terminal Type
        ///     This data element shows the actual terminal type, e.g. Unattended payment terminal or
        ///     Attended payment terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2406)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        ///     Timeout Acquirer Data Submission
        ///     This data element specifies the timeout when the terminal submits data to the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2443)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TODataSubSrv")]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        /// <summary>
        ///     Timeout Acquirer Init
        ///     This data element specifies the timeout value for the Init. For example, the acquirer server service may
        ///     return the payment terminal the terminal a list of applications supported for a certain card.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2469)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOInitSrv")]
        public short? TimeoutAcquirerInit { get; set; }

        /// <summary>
        ///     Timeout Acquirer Authorisation
        ///     This data element specifies the timeout value for the SICOAPI Authorisation Service.
        ///     The authorisation service handles requests from the terminal for general authorisation of a transaction. The
        ///     Online Authorisation Service request for authorisation includes information for example about the card type,
        ///     account, amount and the POI currency. The Authorisation Service may conduct authorisation locally, i.e. by
        ///     accessing the transaction to the payment network, or by passing the transaction request on to another
        ///     Authorisation Service.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2500)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOAuthSrv")]
        public short? TimeoutAuthorisation { get; set; }

        /// <summary>
        ///     Timeout Card Insertion
        ///     This data element specifies the timeout in case a card insertion should occur.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2525)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOCardIn")]
        public short? TimeoutCardInsertion { get; set; }

        /// <summary>
        ///     Timeout Card Remove
        ///     This data element specifies the timeout value for the Card Remove part of the Transaction.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2568)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOCardRem")]
        public short? TimeoutCardRemove { get; set; }

        /// <summary>
        ///     Timeout Confirmation Transaction Amount
        ///     This data element specifies the amount of time within which the terminal device has received the
        ///     confirmation from the cardholder for proceeding with the transaction processing.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2592)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOConfTrx")]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        /// <summary>
        ///     Timeout Data Entry
        ///     This data element specifies the amount of time an operator (Cardholder/Merchant) has to enter information
        ///     during a particular operation.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2613)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TODatEntry")]
        public short? TimeoutDataEntry { get; set; }

        /// <summary>
        ///     TimeoutFallback
        ///     This data element specifies the timeout value for the Fallback part of the transaction.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2634)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOFB")]
        public short? TimeoutFallback { get; set; }

        /// <summary>
        ///     Timeout ICC Command
        ///     This data element specifies the timeout value for command executions.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2657)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOICC")]
        public short? TimeoutIccCommand { get; set; }

        /// <summary>
        ///     Timeout SCM
        ///     This data element specifies the timeout value for the SCM.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2683)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOPMS")]
        public short? TimeoutPms { get; set; }

        /// <summary>
        ///     Timeout PosTransactionRequest
        ///     This data element specifies the amount of time within which the terminal device has to receive the
        ///     PosTransactionRequest from PosSystem.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2701)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOPosTrxRq")]
        public short? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        ///     Timeout Reminder
        ///     This data element specifies the timeout value after which a terminal may display the 'Please wait' message to
        ///     the Customer. During similar actions a reminder may be displayed to a merchant.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2736)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "TORmdr")]
        public short? TimeoutReminder { get; set; }

        /// <summary>
        ///     Timeout Security Configuration Request
        ///     This data element specifies the timeout value for a Security Configuration Request.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2765)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOSCReq")]
        public short? TimeoutSCConfig { get; set; }

        /// <summary>
        ///     Timeout Transmission transaction amount
        ///     This data element specifies the timeout value for the amount of time to communicate and complete an online
        ///     authorisation.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2788)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Attribs.Ep2XmlItem(Name = "TOTrxTrans")]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        ///     Immediate transaction limit for transmission
        ///     When the transaction amount is exceedingly high, the terminal sends notification to the SICOAPI.
        ///     This data element describes the limit of the transaction amount for notification.
        ///     The currency is specified in Acquirer owner component related to the terminal.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2818)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Attribs.Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        ///     Immediate transaction limit for data submission
        ///     This data element describes the amount limit of notification, if the transaction amount is higher to the limit
        ///     the
        ///     terminal immediately submits the transaction.
        ///     The currency is specified in Acquirer owner component related to the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2855)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Attribs.Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        /// <summary>
        ///     Transmission Interval
        ///     This data element describes the transmission interval value (in milliseconds) that the device shall use
        ///     for periodical transmission to the SICOAPI.
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2886)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        [Attribs.Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        /// <summary>
        ///     User entry retry count
        ///     This data element describes the maximum number of wrong user entries allowed before ending the sequence.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2908)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Attribs.Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        ///     Terminal Software Version
        ///     The software version related to the terminal.
        ///     <para></para>
        ///     <para>Note regarding conditionality: Not mandatory for COI with DataProcessingCommand=Delete.</para>
        ///     <para></para>
        ///     <para>Xsd: EP2_DataDictionary_v6_6.xsd (Line: 2936)</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        [Attribs.Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// Condition for fields that are required only inside a COI ConfigDataNotification whose
        /// DataProcessingCommand is not Delete. It answers false for every other case: another
        /// container type, a missing parent, or a parent of any other type. So in those cases a
        /// field guarded only by this rule is not made mandatory.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// The attribute machinery calls this for the container that holds the annotated
            /// property. The result decides whether the attached condition code applies to that
            /// instance.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // A soft cast, so that a foreign container yields false instead of throwing. It
                // lets the rule be evaluated against any Ep2Container without first checking its
                // type.
                var tcd = instance as TerminalConfigData;

                // Null here means the instance is not a TerminalConfigData, including a null
                // instance, because "as" on null also gives null.
                if (tcd == null)
                {
                    // False means "rule does not apply", not "validation failed". The field simply
                    // falls back to its other conditions.
                    return false;
                }

                // The rule depends on where the tcd sits. A tcd read on its own, with no parent
                // container set, never satisfies this rule.
                var parent = tcd.ParentContainer;
                // This is the COI variant of ConfigDataNotification, reached through the Coi
                // alias. It is a different type from the unqualified ConfigDataNotification tested
                // in WhenTerminalTcd, even though the names match.
                var coi = parent as Coi.ConfigDataNotification;

                // The tcd is inside some other message, such as a SICONFIG one, or has no parent.
                // Either way, the Delete exemption does not apply here.
                if (coi == null)
                {
                    // Returning false keeps COI-only requirements from leaking into other messages
                    // that reuse this container.
                    return false;
                }

                // The enum is converted to Int16 so that it can be compared numerically with the
                // message's command value. Any command other than Delete makes the rule apply, and
                // Delete alone switches it off. This matches the "Not mandatory for COI with
                // DataProcessingCommand=Delete" notes on the properties.
                return coi.DataProcessingCommand != Convert.ToInt16(DataProcessingCommand.Delete);
            }

            #endregion
        }

        /// <summary>
        /// Narrows WhenNotDeleteCoi: the field must also belong to a terminal that is not
        /// e-commerce. IWhen is listed again on purpose. Because the base method is not virtual and
        /// this one uses "new", re-implementing the interface here is what maps IWhen.DoesApply to
        /// this method. If the interface were dropped from this list, calls made through IWhen
        /// would reach the base method and ignore the e-commerce check.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// The method hides the base method instead of overriding it. A call through a variable
            /// typed WhenNotDeleteCoi runs the base logic. Only calls through this type or through
            /// IWhen run this one.
            /// </summary>
            public new bool DoesApply(Ep2Container instance)
            {
                // The COI and non-Delete checks run first. Every false case of the base therefore
                // stays false here, before ServiceType is looked at.
                if (!base.DoesApply(instance))
                {
                    // This covers a tcd outside a COI ConfigDataNotification, or inside one with
                    // Delete.
                    return false;
                }

                // The instance is cast again because the base method does not pass its cast result
                // along. When the base returned true, this cast cannot be null.
                var tcd = instance as TerminalConfigData;

                // This check is kept for symmetry with the base. After the base has returned true,
                // this branch is not reached.
                if (tcd == null)
                {
                    // Here false means the non-virtual-terminal rule does not apply.
                    return false;
                }
                // The property ServiceType holds a short? limited to 0..5 by its Range attribute.
                // The enum cast below turns it into the ServiceType enum type.
                var stype = tcd.ServiceType;
                // A missing ServiceType falls through to false. So a tcd without SCType is never
                // treated as a non-e-commerce terminal, and the fields guarded by this rule are
                // not mandatory for it.
                if (stype != null)
                {
                    // Inside the cast, ServiceType names the enum type, because lookup for a type
                    // name skips the property of the same name. A number outside the enum's
                    // defined members still casts without an error, and the result then depends
                    // only on IsECommerce.
                    return !((ServiceType) stype).IsECommerce();
                }

                // Reached only when ServiceType is null. As a result, the requirements are relaxed
                // rather than enforced when the terminal kind is unknown.
                return false;
            }

            #endregion
        }

        /// <summary>
        /// Condition for fields that are required whenever the tcd is carried in a
        /// ConfigDataNotification or ConfigDataResponse. Both names are resolved through the using
        /// directives, not through the Coi alias, so they are not the COI classes tested above. The
        /// properties attach it with Direction.Any, whereas the COI rules use Direction.In.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// Unlike the COI rules, this rule does not look at DataProcessingCommand or
            /// ServiceType. Only the type of the container and of its parent matter.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // An "is" test is used because no members of the tcd are read here. A null
                // instance also fails this test.
                if (!(instance is TerminalConfigData))
                {
                    // Any other container type yields false, so the attribute has no effect on it.
                    return false;
                }

                // If ParentContainer is null, both "is" tests are false, so a tcd without a parent
                // never meets this rule. Adding another message type that should carry a full
                // terminal configuration means extending this list.
                return instance.ParentContainer is ConfigDataNotification
                       || instance.ParentContainer is ConfigDataResponse;
            }

            #endregion
        }
    }
}
