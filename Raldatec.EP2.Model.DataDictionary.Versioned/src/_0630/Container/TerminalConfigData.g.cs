//
// This file is generated. Any changes will be overwritten the next time protocol definitions change.
//

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// <para>Business-> Developer notes</para>
    /// <para><b>ATTENTION: Start generate attributes</b></para>
    /// <para>Tag -Min/max length: x/y</para>
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/5</para>
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/255</para>
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Marks whether Referral shall be automatically declined. 0=Use normal Referral switch processing. 1=Decline Referral with 05 = Do not Honor</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 30)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdRdType")]
        public short? CardReaderType { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Distinguishing between different cash register vendors.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CashRegIntgT")]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/304</para>
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", Reencrypt = true, ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 8/8</para>
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Default amount for debit transactions. No default authorization amount and no automatic CVM selection shall be used if TCD indicates a value of zero.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/12</para>
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessDefAuthAmt", DefaultValue = "150")]
        public long? ContactlessDefaultAuthorisationAmount { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Indicator for ICC cardholder authentication interface issues (quick notification to traditional chip) for contactless cards</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/20</para>
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/3</para>
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CtlessDefCurrC", DefaultValue = "756")]
        public short? ContactlessDefaultCurrencyCode { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 8/8</para>
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Indicates for everyone who might receive a channel messages whether terminal has received data related to satisfying the reference in the terminal&apos;s initialization.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [Range(0, 4)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>See Retry Message Logic</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTime")]
        public string DataTransmissionTime { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>See Data Transmission Logic</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTrigg")]
        public int? DataTransmissionTrigger { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Shall ONLY be inserted, if transaction is routed via Visa DCC</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DCCProvider")]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/110<br />Nested list AID -Min/max length: 5/16</para>
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/3</para>
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Merchants/Chains are identified by code, Acquirer assigns corresponding merchant ID and includes this in TCD.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/15</para>
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MultipleRevFlag")]
        public short? MultipleReversalFlag { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/3</para>
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MultipleRevLim")]
        public short? MultipleReversalLimit { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Certain acquirer implementations do not allow for partial authorization and this switch can be used to control for such cases on a per terminal configuration base. Even if TCD prohibits the terminal of performing partial approvals networks might at their own responsibility decide to support partial approval transactions.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 1)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? PartialApprovalCapability { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/12</para>
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Unique PMS identifier</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/11</para>
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/304</para>
        /// </summary>
        [MaxLength(304)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Time to be waited for the second attempt</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>SAP might support more than 1 service center if this use case applies. E.g.: testing and production systems</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/11</para>
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/1</para>
        /// </summary>
        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/304</para>
        /// </summary>
        [MaxLength(304)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>multiple amount entries for different contactless cards can be included or multiple CVM limits can be supported per individua</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/432</para>
        /// </summary>
        [ValidateEp2ContainerAttribute]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/64</para>
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Capabilities shall be built based on single terminal&apos;s capabilities (bit combination be done by the SAP.) See EMV343 Specification Action TRM Merchant Terminals attributes for terminal capabilities.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 3/3<br />Nested list -Min/max length: 3/3</para>
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/3</para>
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>SAP must ensure that a unique ID is used for each terminal.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 8/8</para>
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Actual terminal supplier information. Requested by Terminal Specification Team to identify terminals in problem analysis incidents</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/128</para>
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Capabilities shall be built based on single terminal&apos;s capabilities (bit combination be done by the SAP.) See EMV343 Specification Action TRM Merchant Terminals attributes for terminal capabilities.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 1/1</para>
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/11</para>
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Actual terminal supplier information. Requested by Terminal Specification Team to identify terminals in problem analysis incidents</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/128</para>
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para>Capabilities shall be built based on single terminal&apos;s capabilities (bit combination be done by the SAP.) See EMV343 Specification Action TRM Merchant Terminals attributes for terminal capabilities.</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODataSubSrv")]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOInitSrv")]
        public short? TimeoutAcquirerInit { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOAuthSrv")]
        public short? TimeoutAuthorisation { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardIn")]
        public short? TimeoutCardInsertion { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardRem")]
        public short? TimeoutCardRemove { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOConfTrx")]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODatEntry")]
        public short? TimeoutDataEntry { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOFB")]
        public short? TimeoutFallback { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOICC")]
        public short? TimeoutIccCommand { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPMS")]
        public short? TimeoutPms { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        public short? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TORmdr")]
        public short? TimeoutReminder { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOSCReq")]
        public short? TimeoutSCConfig { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/4</para>
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOTrxTrans")]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/8</para>
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/8</para>
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/6</para>
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/2</para>
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        /// <para>Business-> Developer notes</para><para><b> ATTENTION: Start generate attributes</b></para><para>Tag -Min/max length: 0/8</para>
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        /// <para>ATTENTION: End generate attributes</para>
        /// </summary>
        public TerminalConfigData()
        {
        }

        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is TerminalConfigData)) return false;
                var parentContainer = instance.ParentContainer;
                if (!(parentContainer is Messages.COI.ConfigDataNotification)) return false;

                var confActMsg = (Messages.COI.ConfigDataNotification)parentContainer;
                return confActMsg.DataProcessingCommand != Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
            }
        }

        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            public new bool DoesApply(Ep2Container instance)
            {
                if (!base.DoesApply(instance)) return false;
                if (!(instance is TerminalConfigData)) return false;

                var tcd = (TerminalConfigData)instance;
                var serviceType = tcd.ServiceType;
                if (serviceType == null) return false;

                return !Unversioned.DataElements.ServiceTypeExtensionMethods.IsECommerce((Unversioned.DataElements.ServiceType)serviceType.Value);
            }
        }

        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalConfigData && (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification || instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
            }
        }
    }
}

#pragma warning restore 1591
