using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// XML element "tcd". Each property maps to one child element through Ep2XmlItem.
    /// Ep2ConditionCode attributes decide when a property is Mandatory, TagMandatory or Optional,
    /// by message direction and by the nested When classes below, which inspect the parent
    /// container. Range, StringLength, MaxLength and RegularExpression attributes restrict the
    /// value whenever one is present. A null nullable value or a null reference means the element
    /// is absent. The time-of-day patterns (hhmmss, 000000 to 235959) also accept an empty string.
    /// MctID accepts an empty string, or 8 to 15 characters whose last 7 are digits: for example
    /// "ABCD1234567" matches, as 4 letters followed by 7 digits. TrmID must be exactly 8
    /// characters, the first 4 upper-case letters or digits and the last 4 digits, such as
    /// "ABCD1234". CompSecret is carried encrypted, with at most 16 plaintext bytes, and is
    /// re-encrypted under the component secret encryption key at the given XPath.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        #region Fields
        #region TerminalConfigData Data

        /// <summary>
        ///     TcD/AddTrmCap
        ///     TcD.AddTrmCap <n,10,5> [M] Additional Terminal Capabilities
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        [MaxLength(5)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        ///     AdminRem <n,ans,0..255>[TM] Administrative Remark
        ///     TcD.AdminRem = "<![CDATA[ans]]>"
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        [StringLength(255)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string AdminRemark { get; set; }

        /// <summary>
        ///     TcD/AutoDeclRef
        ///     TcD.AutoDeclRef <n,1,1> [M] Auto decline of referral responses
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        [Range(0, 1)]
        public Int16? AutoDeclineOfReferral { get; set; }

        /// <summary>
        ///     CrdRdType
        ///     TcD.CrdRdType <n,2,2Min:0Max:9> [M] Card Reader Type
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdRdType")]
        [Range(0, 30)]
        public Int16? CardReaderType { get; set; }

        /// <summary>
        ///     CashRegIntgT
        ///     TcD.CashRegIntgT <n, 1,1> [M] Cash Register Integration Type
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CashRegIntgT")]
        [Range(0, 1)]
        public Int16? CashRegisterIntegrationType { get; set; }

        /// <summary>
        ///     CommAddrPMS
        ///     TcD.CommAddrPMS <<a href="DataTypes.html#T_UNC50Type">UNC50Type</a>> [M] PMS Communication Address.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        /// <summary>
        ///     CommAddrSCConf
        ///     TcD.CommAddrSCConf <<a href="DataTypes.html#T_UNC50Type">UNC50Type</a>> [M] Configuration Server Communication Address.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        ///     CommType
        ///     TcD.CommType <n,2,2Min:0Max:99> [M] Communication Type.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        [Range(0, 99)]
        public Int16? CommunicationType { get; set; }

        /// <summary>
        ///     CompSecret
        ///     TcD.CompSecret <b, 8, 8..16> [M] The concatenated clear text (PIN | 0x0F) shall be encrypted
        ///     along with a correct HMAC/check method using the component secret key. 
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        ///     ConfActivDate
        ///     TcD.ConfActivDate <d,8,8> [TM] Configuration Activation Date
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        ///     CtlessInd
        ///     TcD.CtlessInd <n,1,1> [M] Contactless Indicator
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessInd")]
        [Range(0, 9)]
        public Int16? ContactlessIndicator { get; set; }

        /// <summary>
        ///     TcD/ContractPNo
        ///     TcD.ContractPNo <an,0..20> [O] Contract partner number.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        ///     DataLastChDate
        ///     TcD.DataLastChDate <d,8,8> [TM] Data Last Change Date
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        ///     DataStatus
        ///     TcD.DataStatus <n,1,1Min:0Max:2> [O] DataStatus
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        [Range(0, 2)]
        public Int16? DataStatus { get; set; }

        /// <summary>
        ///     DataSubmMaxRetry
        ///     TcD.DataSubmMaxRetry <n,2,2> [M] Data Submission Maximum Reload Attempts.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        [Range(0, 99)]
        public Int16? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        ///     TcD/DSub
        ///     TcD.DSub <n,1,1> [M] Data Submission Mode
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DSub")]
        [Range(0, 4)]
        public Int16? DataSubmissionMode { get; set; }

        /// <summary>
        ///     DataSubmRetryDel
        ///     TcD.DataSubmRetryDel <n,6,6> [M] Data Submission Retry Delay (in seconds).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        [Range(0, 999999)]
        public Int32? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        ///     DataSubmTime
        ///     TcD.DataSubmTime <n,6,6 Min:000000Max:235959> [M] Data Submission Time.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string DataSubmissionTime { get; set; }

        /// <summary>
        ///     TcD/DataSubmTrigg
        ///     TcD.DataSubmTrigg <n,1,1> [M] Data Submission Trigger
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        [Range(0, 3)]
        public Int16? DataSubmissionTrigger { get; set; }

        /// <summary>
        ///     DataTransMaxRetry
        ///     TcD.DataTransMaxRetry <n,2,2> [M] Data Transmission Maximum Reload Attempts.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        [Range(0, 99)]
        public Int32? DataTransmissionMaxRetry { get; set; }

        /// <summary>
        ///     DataTransRetryDel
        ///     TcD.DataTransRetryDel <n,6,6Min:0Max:999999> [M] Data Transmission Retry Delay (in seconds).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        [Range(0, 999999)]
        public Int32? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        ///     DataTransTime
        ///     TcD.DataTransTime <n,6,6 Min:000000Max:235959> [M] Data Transmission Time.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string DataTransmissionTime { get; set; }

        /// <summary>
        ///     TcD/DataTransTrigg
        ///     TcD.DataTransTrigg <n,1,1> [M] Data Transmission Trigger
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTrigg")]
        [Range(0, 3)]
        public Int32? DataTransmissionTrigger { get; set; }

        /// <summary>
        ///     TcD/DCCProvider
        ///     TcD.DCCProvider <n,1,1> [O] DCC Service Provider
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DCCProvider")]
        [Range(0, 8)]
        public Int16? DccServiceProvider { get; set; }

        /// <summary>
        ///     TcD/ListAID/AID
        ///     TcD.ListAID.AID <b,1,5..16> [M] A list of fixed length byte arrays containing AIDs.
        ///     AIDs represent chip data within the 'DF Name' data element that is part of the File Control
        ///     Information (FCI) Issuer Discretionary Data within the Select response. AIDs enable the support
        ///     of different card company brands and applications with a single Chip Card.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        ///     TcD/MaxStor
        ///     TcD.MaxStor <n,3,3> [M] Transaction Storage Percentage (0 - 100)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        [Range(0, 999)]
        public Int32? MaxStoragePercentage { get; set; }

        /// <summary>
        ///     TcD/MctID
        ///     TcD.MctID  <an,1,15> [C] Contractor Merchant ID.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        public string MerchantId { get; set; }

        /// <summary>
        ///     PMSID
        ///     TcD.PMSID <n,10,10 Min:0000000001> [M] PMS Identifier.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0d, 9.9999999999E+10)]
        public Int64? PmsId { get; set; }

        /// <summary>
        ///     TcD/PartialApprovalCap
        ///     TcD/PartialApprovalCap <n,1,1> [M] Partial Approval Capability
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        [Range(0, 1)]
        public Int16? PartialApprovalCapability { get; set; }

        /// <summary>
        ///     PMSPubKey
        ///     TcD.PMSPubKey <b,0,283> [M] PMS Public Key.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        [MaxLength(283)]
        public byte[] PmsPublicKey { get; set; }

        /// <summary>
        ///     TcD/PhonePrfx
        ///     TcD.PhonePrfx  <n, 8, 11 Min:0000000000 Max:99999999999> [M] Phone Number Prefix for the terminal
        ///     (prepended to the ServiceConfiguration AccessTelephoneNumber setting).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        [Range(0d, 9.99999999999E+11)]
        public Int64? PhoneNumberPrefix { get; set; }

        /// <summary>
        ///     RevRetryDel
        ///     TcD.RevRetryDel <n,4,6 Min:0000 Max:999999> [M] Reversal Retry Delay (in seconds).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        [Range(0, 9999)]
        public Int32? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        ///     TcD/SCConfTime
        ///     TcD.SCConfTime <n,6,6 Min:000000Max:235959> [TM] SC Configuration Time.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string SCConfigTime { get; set; }

        /// <summary>
        ///     SCID
        ///     TcD.SCID <n,10,10 Min:0000000001> [M] Service Center Identifier.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0d, 9.9999999999E+10)]
        public Int64? SCId { get; set; }

        /// <summary>
        ///     SCIntConf
        ///     TcD.SCIntConf <n,4,4Min:0000Max:9999> [M] SC Interval Config - Configuration Interval (in hours)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCIntConf")]
        [Range(0, 9999)]
        public Int16? SCIntervalConfig { get; set; }

        /// <summary>
        ///     TcD/SCType
        ///     TcD.SCType <n, 1,1> [O] Service Center Type
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        [Range(0, 5)]
        public Int16? ServiceType { get; set; }

        /// <summary>
        ///     SCPubKey
        ///     TcD.SCPubKey <b, 0, 283> [M] Service Center Public Key.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCPubKey")]
        [MaxLength(283)]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        ///     <para>
        ///         SetCtlessTrmCap
        ///     </para>
        ///     TcD.SetCtlessTrmCap <<a href="DataTypes.htm#T_ERC16Type">ERC16Type</a>> [C]
        ///     Set of Terminal Capabilities Per Kernel
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        [ValidateEp2Container]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        ///     TcD/SubmInt
        ///     TcD.SubmInt <n,6,6Min:0Max:999999> [M] Submission Interval (in seconds).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        [Range(0, 999999)]
        public Int32? SubmissionInterval { get; set; }

        /// <summary>
        ///     TcD/SuppPhone
        ///     TcD.SuppPhone <an,1,64> [M] Technical Support Phone number.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        [StringLength(64)]
        [RegularExpression("^[0-9]*$")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        ///     TcD/TrmCap
        ///     TcD.TrmCap <n,3,3> [M] Integrated/Separate PIN pad capability
        ///     The TrmCap value is a concatenation of the 'Card data input capability',
        ///     the 'Cardholder authentication capability' and the 'Terminal data input capability'.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCap")]
        [MinLength(3)]
        [MaxLength(3)]
        public byte[] Capabilities { get; set; }

        /// <summary>
        ///     TcD/TrmCntryC
        ///     TcD.TrmCntryC <n,3,3> [M] Country Code
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        [Range(0, 999)]
        public Int16? CountryCode { get; set; }

        /// <summary>
        ///     TcD/TrmID
        ///     TcD.TrmID <an,8,8> [M] Terminal ID.
        ///     The first 4 characters are always letters. The letters indicate the acquirer.
        ///     The next 4 characters are always digits that ensure the uniqueness of the ID within the acquirer.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        ///     TcD/TrmLng
        ///     TcD.TrmLng <an,2,2> [M] Country Language
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        public string LocalLanguage { get; set; }

        /// <summary>
        ///     TcD.Product <ans,1,128> [M] Terminal product
        ///     TcD.Product  = "<![CDATA[ans]]>"
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        [StringLength(128)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Product { get; set; }

        /// <summary>
        ///     TcD/TrmRMCap
        ///     TcD.TrmRMCap <n,1,1> [M] Risk Management Capability
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        [MaxLength(1)]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        ///     TcD/TSUID
        ///     TcD.TSUID <n,20,20 Min:0000000000000000001> [M] Terminal supplier ID.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        [Range(0d, 9.9999999999E+10)]
        public Int64? SupplierId { get; set; }

        /// <summary>
        ///     TcD/TSUName
        ///     TcD.TSUName <ans,1,128> [M] Terminal Supplier Name
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUName")]
        [StringLength(128)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string SupplierName { get; set; }

        /// <summary>
        ///     TcD/TrmTrxFctCap
        ///     TcD.TrmTrxFctCap <n,6,6> [M] Transaction functions supported
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        [MaxLength(6)]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        ///     TcD/TrmType
        ///     TcD.TrmType <n,2,2> [M] Terminal Type.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmType")]
        [Range(0, 99)]
        public Int16? Type { get; set; }

        /// <summary>
        ///     TcD/TODataSubSrv
        ///     TcD.TODataSubSrv <n,4,4> [M] Timeout Data Submission Service
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODataSubSrv")]
        [Range(0, 9999)]
        public Int16? TimeoutAcquirerDataSubmission { get; set; }

        /// <summary>
        ///     TcD/TOInitSrv
        ///     TcD.TOInitSrv <n,4,4> [M] Acquirer Timeout Init Service (seconds)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOInitSrv")]
        [Range(0, 9999)]
        public Int16? TimeoutAcquirerInit { get; set; }

        /// <summary>
        ///     TcD/TOAuthSrv
        ///     TcD.TOAuthSrv <n,4,4> [M] Timeout Authorization Service (seconds)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOAuthSrv")]
        [Range(0, 9999)]
        public Int16? TimeoutAuthorisation { get; set; }

        /// <summary>
        ///     TcD.TOCardIn <n,4,4> [M] Timeout Card Insertion
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardIn")]
        [Range(0, 9999)]
        public Int16? TimeoutCardInsertion { get; set; }

        /// <summary>
        ///     TcD/TOCardRem
        ///     TcD.TOCardRem <n,4,4> [M] Timeout Card Remove
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardRem")]
        [Range(0, 9999)]
        public Int16? TimeoutCardRemove { get; set; }

        /// <summary>
        ///     TcD/TOConfTrx
        ///     TcD.TOConfTrx <n,4,4> [M] Timeout User Confirmation Timeout
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOConfTrx")]
        [Range(0, 9999)]
        public Int16? TimeoutConfirmationTrxAmount { get; set; }

        /// <summary>
        ///     TcD/TODatEntry
        ///     TcD.TODatEntry <n,4,4> [M] Timeout Data Entry
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODatEntry")]
        [Range(0, 9999)]
        public Int16? TimeoutDataEntry { get; set; }

        /// <summary>
        ///     TcD/TOFB
        ///     TcD.TOFB <n,4,4> [M] Timeout Fallback
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOFB")]
        [Range(0, 9999)]
        public Int16? TimeoutFallback { get; set; }

        /// <summary>
        ///     TcD/TOICC
        ///     TcD.TOICC <n,4,4> [M] Timeout  ICC Command (seconds)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOICC")]
        [Range(0, 9999)]
        public Int16? TimeoutIccCommand { get; set; }

        /// <summary>
        ///     TcD/TOPMS
        ///     TcD.TOPMS <n,4,4> [M] Timeout PMS (seconds)
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPMS")]
        [Range(0, 9999)]
        public Int16? TimeoutPms { get; set; }

        /// <summary>
        ///     TcD/TOPosTrxRq
        ///     TcD.TOPosTrxRq <n,4,4> [M] Timeout POS Transaction Request
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        [Range(0, 9999)]
        public Int16? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        ///     TcD/TORmdr
        ///     TcD.TORmdr <n,2,2> [M] Timeout Reminder
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TORmdr")]
        [Range(0, 99)]
        public Int16? TimeoutReminder { get; set; }

        /// <summary>
        ///     TcD/TOSCReq
        ///     TcD.TOSCReq <n,4,4> [M] Timeout Service Center Request
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOSCReq")]
        [Range(0, 9999)]
        public Int16? TimeoutSCConfig { get; set; }

        /// <summary>
        ///     TcD/TOTrxTrans
        ///     TcD.TOTrxTrans <n,4,4> [M] Timeout Transaction Transmission
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOTrxTrans")]
        [Range(0, 9999)]
        public Int16? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        ///     TcD/TrxTransLim
        ///     TcD.TrxTransLim <n,8,8Min:0Max:99999999> [M] Online amount limit
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        [Range(0, 99999999)]
        public Int64? TransactionLimitTransmission { get; set; }

        /// <summary>
        ///     TcD/TrxSubmLim
        ///     TcD.TrxSubmLim <n,8,8Min:0Max:99999999> [M] Submit amount limit
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        [Range(0, 99999999)]
        public Int64? TransactionLimitSubmission { get; set; }

        /// <summary>
        ///     TcD/TransInt
        ///     TcD.TransInt <n,6,6Min:0Max:999999> [M] Transmission Interval (in seconds).
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TransInt")]
        [Range(0, 999999)]
        public Int32? TransmissionInterval { get; set; }

        /// <summary>
        ///     TcD/UsrRetryCnt
        ///     TcD.UsrRetryCnt <n,2,3Max:99> [M] User Retry Count
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        [Range(0, 99)]
        public Int16? UserEntryRetryCount { get; set; }

        /// <summary>
        ///     TcD/VersSW
        ///     TcD.VersSW <n,8,8> [M] Version Number Software
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VersSW")]
        [Range(0, 99999999)]
        public Int64? VersionNumberSoftware { get; set; }
        #endregion
        #endregion

        /// <summary>
        /// Condition that applies to a TerminalConfigData carried in a COI ConfigDataNotification
        /// whose command is anything but Delete. For a delete, the descriptive fields are not
        /// demanded.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false rather than throwing for every context it does not recognise.
            /// Validation therefore treats unknown contexts as "condition not met".
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // Guards against the condition being attached to a different container type. The
                // check returns false instead of throwing, so a misattached condition simply never
                // fires.
                if (!(instance is TerminalConfigData))
                    return false;

                // Only a COI ConfigDataNotification parent counts. The type is namespace-qualified
                // because the SICONFIG namespace has a class with the same name, and that one is
                // handled by WhenTerminalTcd instead. Any other parent, or no parent at all,
                // yields null here.
                var parentNotification = instance.ParentContainer as _0620.Messages.COI.ConfigDataNotification;

                // With no matching COI parent the rule never applies. In that case the attributes
                // that use this condition add no requirement, and only other conditions on the
                // same property decide.
                if (parentNotification == null)
                    return false;

                // The command is compared against the Delete member cast to short, so
                // DataProcessingCommand is treated as a raw numeric code. Every command other than
                // Delete makes the condition apply.
                return parentNotification.DataProcessingCommand != (short)Unversioned.DataElements.DataProcessingCommand.Delete;
            }
        }

        /// <summary>
        /// Condition for COI non-delete messages about terminals whose service type is known and
        /// not e-commerce. Fields such as reader type, capabilities and submission limits are
        /// required only for those terminals.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// The new modifier hides the base DoesApply rather than overriding it. Because this
            /// class lists IWhen again in its own base list, a call through the IWhen interface
            /// reaches this method and not the base one. A call made through a reference typed as
            /// WhenNotDeleteCoi would still run the base check only. Keep the interface in the base
            /// list, or switch to a virtual/override pair, before changing how these conditions are
            /// invoked.
            /// </summary>
            public new bool DoesApply(Ep2Container instance)
            {
                // Applies only when all of the following hold: the base rule holds (a COI
                // ConfigDataNotification parent that is not a Delete), ServiceType has a value,
                // and that value, cast to the unversioned ServiceType enum, is not reported as
                // e-commerce by IsECommerce. A null ServiceType makes the condition not apply.
                // Fields guarded only by this rule are therefore not forced to be mandatory when
                // SCType is absent. ServiceType is validated separately as Range(0, 5), so the
                // cast can receive a number outside the enum's named members if range validation
                // has not run yet.
                return base.DoesApply(instance)
                       && instance is TerminalConfigData
                       && ((instance as TerminalConfigData).ServiceType.HasValue &&
                           !((Unversioned.DataElements.ServiceType) (instance as TerminalConfigData).ServiceType.Value).IsECommerce());
            }
        }

        /// <summary>
        /// Condition for the SICONFIG exchange, where most TcD fields are mandatory. It is
        /// independent of WhenNotDeleteCoi, so a property carrying both attributes is required
        /// whenever either parent context matches.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// This rule is paired with Direction.Any on the properties, while most COI rules use
            /// Direction.In. This makes the SICONFIG fields required in both the notification and
            /// the response.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // True only for a TerminalConfigData nested directly in a SICONFIG
                // ConfigDataNotification or ConfigDataResponse. Those two SICONFIG types are named
                // explicitly because COI has a ConfigDataNotification with the same simple name.
                // There is no check on the data processing command here, so Delete does not switch
                // this rule off. A null ParentContainer makes both "is" tests false.
                return instance is TerminalConfigData
                    && (instance.ParentContainer is _0620.Messages.SICONFIG.ConfigDataNotification
                        || instance.ParentContainer is _0620.Messages.SICONFIG.ConfigDataResponse);
            }
        }
    }
}
