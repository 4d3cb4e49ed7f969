/*
 * Declares the configuration record for a single terminal and the rules that decide when each of
 * its fields must be present. Each property is bound to an XML element or attribute through
 * Ep2XmlItem, and its value limits come from standard DataAnnotations such as Range,
 * RegularExpression, StringLength, MinLength and MaxLength. Presence rules are written as
 * Ep2ConditionCode attributes. Each one pairs a requirement level and a Direction, optionally with
 * one of the nested condition classes. Those classes look only at the enclosing message, so a
 * single field can carry different rules inside COI and SICONFIG messages. The class itself holds
 * no logic beyond these condition checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    /// <summary>
    /// Maps to the tcd element and holds only auto-properties, so any change to serialization or
    /// validation happens through the attributes on each member. Standard Range and
    /// RegularExpression checks treat a null value as valid, so they never force a field to exist;
    /// presence depends entirely on the Ep2ConditionCode entries. Worked checks: TrmID "AB120001"
    /// matches ^[A-Z0-9]{4}[0-9]{4}$, but "ab120001" fails because of the lowercase letters. The
    /// hhmmss patterns accept "235959" and the empty string, and reject "240000" because the first
    /// two digits may only reach 23.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        #region Conditions

        /// <summary>
        /// A condition that is true only for a terminal record whose direct parent is a COI
        /// ConfigDataNotification whose processing command is not Delete. Properties name this type
        /// in Ep2ConditionCode to become mandatory or tag-mandatory in that case. It is also the
        /// base of the virtual-terminal variant below, which reuses its parent and command test
        /// through base.DoesApply before adding its own check.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Receives the container under evaluation rather than a typed record, so the same
            /// signature serves every IWhen implementation. The method therefore has to confirm the
            /// runtime type itself before it reads any TerminalConfigData member.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // All three tests must hold, and && stops at the first one that fails, so the
                // parent is only inspected once the instance has been matched. An instance of
                // another container type, a null parent, or a parent from any other message
                // (including the SICONFIG messages) yields false. A COI notification carrying the
                // Delete command also yields false. The enum is converted with Convert.ToInt16, so
                // the comparison is made against its numeric value in the short type used for the
                // command. Example: a COI notification carrying Delete makes every
                // WhenNotDeleteCoi rule inapplicable, which is why fields such as MctID and TSUID
                // need not be sent on a delete.
                return instance is TerminalConfigData terminalConfigData
                       && terminalConfigData.ParentContainer is Messages.COI.ConfigDataNotification configDataNotification
                       && configDataNotification.DataProcessingCommand != Convert.ToInt16(Unversioned.DataElements.DataProcessingCommand.Delete);
            }
        }

        /// <summary>
        /// Narrows WhenNotDeleteCoi by also requiring a service type that is present and does not
        /// count as e-commerce. The interface is listed again on purpose. Under C# interface
        /// re-implementation, a call through IWhen then reaches this class's DoesApply instead of
        /// the inherited one. If the interface were dropped from this declaration, interface calls
        /// would bind to the base method and silently skip the service-type test. The public
        /// DoesApply here hides the base method rather than overriding it, so calling it through a
        /// WhenNotDeleteCoi-typed reference would also run only the base logic.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Applies the parent-and-command test first and then inspects the record's SCType
            /// value. The result only says whether the rule applies; which fields become required,
            /// and in which direction, is decided by the attributes that name this class.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // base.DoesApply already confirms the type and parent, but the second pattern
                // match is needed to obtain a typed variable for ServiceType. A record without
                // SCType yields false, so the fields tied to this condition (TrmCap, AddTrmCap,
                // DSub trigger, card reader type and others) are not demanded when SCType is
                // absent. Otherwise the short is cast to the unversioned ServiceType enum and
                // passed to IsECommerce. Example: a non-delete COI notification whose SCType is
                // set to a value IsECommerce accepts gives false, so those terminal-hardware
                // fields become optional for it.
                return base.DoesApply(instance)
                    && instance is TerminalConfigData terminalConfigData
                    && terminalConfigData.ServiceType.HasValue
                    && !((Unversioned.DataElements.ServiceType)terminalConfigData.ServiceType.Value).IsECommerce();
            }
        }

        /// <summary>
        /// A condition that holds whenever a terminal record sits directly inside either a SICONFIG
        /// ConfigDataNotification or a SICONFIG ConfigDataResponse. Most properties list it with
        /// Mandatory and Direction.Any, so in those two messages nearly every field is required
        /// regardless of direction. The fields it leaves out, such as DataStatus, SCType,
        /// DCCProvider, TSUID and TSUName, keep only their optional or COI-specific rules there.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Unlike the COI condition, this one never reads any property of the record. Its
            /// result depends only on the type of the record and the type of its parent.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // No processing command is checked here, so a SICONFIG message is treated the same
                // whatever it asks for. Either parent type is enough. A null parent or any other
                // parent type, including COI messages, returns false. Because the COI and SICONFIG
                // message types are distinct, this condition and WhenNotDeleteCoi never both hold
                // for the same record. As a result, a property carrying both attributes, such as
                // SCID, follows exactly one of its two rules, or neither.
                return instance is TerminalConfigData && (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification || instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Schema: /ep2:tcd/@DataStatus
        /// </summary>
        [Ep2XmlItem(Name = "DataStatus")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 2)]
        public short? DataStatus { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmID
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:MctID
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        public string MerchantId { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmLng
        /// </summary>
        [Ep2XmlItem(Name = "TrmLng")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Za-z]*$")]
        [StringLength(2)]
        public string LocalLanguage { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmCntryC
        /// </summary>
        [Ep2XmlItem(Name = "TrmCntryC")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        public short? CountryCode { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CommAddrSCConf
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CommAddrPMS
        /// </summary>
        [Ep2XmlItem(Name = "CommAddrPMS")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SCID
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long? SCId { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:PMSID
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:ListAID/ep2:AID
        /// </summary>
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmCap
        /// </summary>
        [Ep2XmlItem(Name = "TrmCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(3)]
        [MaxLength(3)]
        public byte[] Capabilities { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:AddTrmCap
        /// </summary>
        [Ep2XmlItem(Name = "AddTrmCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(5)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DSub
        /// </summary>
        [Ep2XmlItem(Name = "DSub")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 4)]
        public short? DataSubmissionMode { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataSubmTime
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmTime")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string DataSubmissionTime { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataSubmTrigg
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 3)]
        public short? DataSubmissionTrigger { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataTransTime
        /// </summary>
        [Ep2XmlItem(Name = "DataTransTime")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string DataTransmissionTime { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataTransTrigg
        /// </summary>
        [Ep2XmlItem(Name = "DataTransTrigg")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 3)]
        public int? DataTransmissionTrigger { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TransInt
        /// </summary>
        [Ep2XmlItem(Name = "TransInt")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        public int? TransmissionInterval { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SubmInt
        /// </summary>
        [Ep2XmlItem(Name = "SubmInt")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrxTransLim
        /// </summary>
        [Ep2XmlItem(Name = "TrxTransLim")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        public long? TransactionLimitTransmission { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrxSubmLim
        /// </summary>
        [Ep2XmlItem(Name = "TrxSubmLim")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        public long? TransactionLimitSubmission { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataTransRetryDel
        /// </summary>
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        public int? DataTransmissionRetryDelay { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataTransMaxRetry
        /// </summary>
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public int? DataTransmissionMaxRetry { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataSubmRetryDel
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999)]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataSubmMaxRetry
        /// </summary>
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:MaxStor
        /// </summary>
        [Ep2XmlItem(Name = "MaxStor")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999)]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TODataSubSrv
        /// </summary>
        [Ep2XmlItem(Name = "TODataSubSrv")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOInitSrv
        /// </summary>
        [Ep2XmlItem(Name = "TOInitSrv")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutAcquirerInit { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOAuthSrv
        /// </summary>
        [Ep2XmlItem(Name = "TOAuthSrv")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutAuthorisation { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOCardIn
        /// </summary>
        [Ep2XmlItem(Name = "TOCardIn")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutCardInsertion { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOCardRem
        /// </summary>
        [Ep2XmlItem(Name = "TOCardRem")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutCardRemove { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOConfTrx
        /// </summary>
        [Ep2XmlItem(Name = "TOConfTrx")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TODatEntry
        /// </summary>
        [Ep2XmlItem(Name = "TODatEntry")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutDataEntry { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOFB
        /// </summary>
        [Ep2XmlItem(Name = "TOFB")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutFallback { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOICC
        /// </summary>
        [Ep2XmlItem(Name = "TOICC")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutIccCommand { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOPMS
        /// </summary>
        [Ep2XmlItem(Name = "TOPMS")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutPms { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOPosTrxRq
        /// </summary>
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutPosTransactionRequest { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TORmdr
        /// </summary>
        [Ep2XmlItem(Name = "TORmdr")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public short? TimeoutReminder { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOSCReq
        /// </summary>
        [Ep2XmlItem(Name = "TOSCReq")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutSCConfig { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TOTrxTrans
        /// </summary>
        [Ep2XmlItem(Name = "TOTrxTrans")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SCType
        /// </summary>
        [Ep2XmlItem(Name = "SCType")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 5)]
        public short? ServiceType { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:VersSW
        /// </summary>
        [Ep2XmlItem(Name = "VersSW")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99999999)]
        public long? VersionNumberSoftware { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CommType
        /// </summary>
        [Ep2XmlItem(Name = "CommType")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99)]
        public short? CommunicationType { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DCCProvider
        /// </summary>
        [Ep2XmlItem(Name = "DCCProvider")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 8)]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:UsrRetryCnt
        /// </summary>
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:PhonePrfx
        /// </summary>
        [Ep2XmlItem(Name = "PhonePrfx")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 999999999999)]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:RevRetryDel
        /// </summary>
        [Ep2XmlItem(Name = "RevRetryDel")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public int? ReversalMessageRetryDelay { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:StatKeyPANRct
        /// </summary>
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:StatKeyPANRct", ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey, Reencrypt = true)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        /// <summary>
        ///     SCPubKey
        /// </summary>
        [Ep2XmlItem(Name = "SCPubKey")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        ///     PMSPubKey
        /// </summary>
        [Ep2XmlItem(Name = "PMSPubKey")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(283)]
        public byte[] PmsPublicKey { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TSUID
        /// </summary>
        [Ep2XmlItem(Name = "TSUID")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Range(0, 99999999999)]
        public long? SupplierId { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TSUName
        /// </summary>
        [Ep2XmlItem(Name = "TSUName")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(128)]
        public string SupplierName { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmProd
        /// </summary>
        [Ep2XmlItem(Name = "TrmProd")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(128)]
        public string Product { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmRMCap
        /// </summary>
        [Ep2XmlItem(Name = "TrmRMCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmTrxFctCap
        /// </summary>
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(6)]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:TrmType
        /// </summary>
        [Ep2XmlItem(Name = "TrmType")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        public short? Type { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SCIntConf
        /// </summary>
        [Ep2XmlItem(Name = "SCIntConf")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SCConfTime
        /// </summary>
        [Ep2XmlItem(Name = "SCConfTime")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string SCConfigTime { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:ConfActivDate
        /// </summary>
        [Ep2XmlItem(Name = "ConfActivDate")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ConfigurationActivationDate { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:DataLastChDate
        /// </summary>
        [Ep2XmlItem(Name = "DataLastChDate")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string DataLastChangeDate { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:ContractPNo
        /// </summary>
        [Ep2XmlItem(Name = "ContractPNo")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(20)]
        public string ContractPartnerNumber { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CompSecret
        /// </summary>
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret", ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey, Reencrypt = true)]
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SuppPhone
        /// </summary>
        [Ep2XmlItem(Name = "SuppPhone")]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[0-9]*$")]
        [StringLength(64)]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:AdminRem
        /// </summary>
        [Ep2XmlItem(Name = "AdminRem")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(255)]
        public string AdminRemark { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CrdRdType
        /// </summary>
        [Ep2XmlItem(Name = "CrdRdType")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 30)]
        public short? CardReaderType { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CtlessInd
        /// </summary>
        [Ep2XmlItem(Name = "CtlessInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Range(0, 9)]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:CashRegIntgT
        /// </summary>
        [Ep2XmlItem(Name = "CashRegIntgT")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:AutoDeclRef
        /// </summary>
        [Ep2XmlItem(Name = "AutoDeclRef")]
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        public short? AutoDeclineOfReferral { get; set; }

        /// <summary>
        ///     Schema: /ep2:tcd/ep2:SetCtlessTrmCap
        /// </summary>
        [Ep2ConditionCode(typeof(WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2ConditionCode(typeof(WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCtlessTrmCap")]
        [ValidateEp2Container]
        public List<ContactlessTerminalCapabilitiesPerKernel> ContactlessTerminalCapabilities { get; set; }

        #endregion
    }
}
