/*
 * Terminal configuration is modelled here as an XML-mapped container named "tcd", holding scalar,
 * byte-array, list and encrypted fields that carry standard DataAnnotations limits plus
 * condition-code attributes. Three nested condition types implement IWhen and decide, from the
 * container and its ParentContainer, whether a conditional requirement applies. The container is
 * checked against two parent message types: the COI ConfigDataNotification, where the rules also
 * depend on its DataProcessingCommand and on this object's ServiceType, and the SICONFIG
 * notification and response. The class holds no state beyond its properties, and its condition
 * types read ParentContainer, DataProcessingCommand and ServiceType without changing them.
 */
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// Serialised under the element name "tcd", which is also the element that the XPath
    /// expressions on the encrypted fields below select.
    /// </summary>
    [Ep2XmlItem(Name = "tcd")]
    public class TerminalConfigData : Ep2Container
    {
        #region Nested type: WhenNotDeleteCoi

        /// <summary>
        /// Applies only while this container sits in a COI ConfigDataNotification whose command is
        /// anything other than Delete, so fields tied to it are not demanded when the configuration
        /// is being deleted.
        /// </summary>
        public class WhenNotDeleteCoi : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type is rejected first, so the condition cannot fire when
                // attached to a different class.
                if (!(instance is TerminalConfigData))
                {
                    return false;
                }

                // The "as" cast yields null for a missing parent or a parent of another type, and
                // both cases make the condition not apply.
                var container = instance.ParentContainer as Messages.COI.ConfigDataNotification;
                if (container == null)
                {
                    return false;
                }

                // The enum is converted to short before the comparison; for example, a parent
                // carrying the Delete value makes this return false and switches off every field
                // that names this condition.
                return container.DataProcessingCommand !=
                       Convert.ToInt16(DataProcessingCommand.Delete);
            }

            #endregion
        }

        #endregion

        #region Nested type: WhenNotDeleteCoiAndNotVirtualTerminal

        /// <summary>
        /// Listing IWhen again in the base list re-implements the interface, so calls made through
        /// IWhen reach the hiding DoesApply below rather than the base one; removing it from the
        /// list would silently fall back to the plain not-Delete check.
        /// </summary>
        public class WhenNotDeleteCoiAndNotVirtualTerminal : WhenNotDeleteCoi, Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public new bool DoesApply(Ep2Container instance)
            {
                // The base check already requires the COI parent and a non-Delete command; the
                // type test makes the cast on the next line sound.
                if (base.DoesApply(instance) && instance is TerminalConfigData)
                {
                    var serviceType = ((TerminalConfigData) instance).ServiceType;
                    // A missing ServiceType means the condition does not apply, so fields bound to
                    // it become non-mandatory rather than failing.
                    if (serviceType != null)
                    {
                        // The short is cast to the ServiceType enum; for example, a value that
                        // IsECommerce reports as e-commerce returns false here.
                        return !((ServiceType) serviceType).IsECommerce();
                    }
                }
                return false;
            }

            #endregion
        }

        #endregion

        #region Nested type: WhenTerminalTcd

        /// <summary>
        /// Applies when the container's parent is either the SICONFIG ConfigDataNotification or the
        /// SICONFIG ConfigDataResponse, independent of any command or service type.
        /// </summary>
        public class WhenTerminalTcd : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            public bool DoesApply(Ep2Container instance)
            {
                return instance is TerminalConfigData &&
                       (instance.ParentContainer is Messages.SICONFIG.ConfigDataNotification ||
                        instance.ParentContainer is Messages.SICONFIG.ConfigDataResponse);
            }

            #endregion
        }

        #endregion

        /// <summary>
        /// Many fields stack two condition attributes, one from each message family: the COI rule
        /// with Direction.In and the SICONFIG rule with Direction.Any. MaxLength counts array
        /// elements, so up to five bytes pass and null passes.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF; inside the brackets
        /// the "|" is a literal character that already lies in the first range. For example, "é"
        /// (U+00E9) passes while U+0080 fails.
        /// </summary>
        [StringLength(255)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "AdminRem")]
        public string AdminRemark { get; set; }

        /// <summary>
        /// RangeAttribute treats null as valid, so presence of these nullable numbers is enforced
        /// only through the condition codes, while the range limits values once present, here to 0
        /// or 1.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AutoDeclRef")]
        public short? AutoDeclineOfReferral { get; set; }

        [Range(0, 30)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CrdRdType")]
        public short? CardReaderType { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CashRegIntgT")]
        public short? CashRegisterIntegrationType { get; set; }

        /// <summary>
        /// Nested CommunicationAddress objects carry no range or length limits here and are
        /// required only under the SICONFIG condition.
        /// </summary>
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrPMS")]
        public CommunicationAddress CommunicationAddressPms { get; set; }

        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CommAddrSCConf")]
        public CommunicationAddress CommunicationAddressScConfig { get; set; }

        /// <summary>
        /// Required only for non-Delete COI input; it has no SICONFIG rule, unlike most
        /// neighbouring fields.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "CommType")]
        public short? CommunicationType { get; set; }

        /// <summary>
        /// The plaintext is capped at 16 bytes, and the element found at the given XPath is flagged
        /// for re-encryption with the component-secret key type.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:CompSecret",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.ComponentSecretEncryptionKey)]
        [Ep2XmlItem(Name = "CompSecret")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        public Ep2EncryptedDataElement<byte[]> ComponentSecret { get; set; }

        /// <summary>
        /// Kept as a string and checked against the eight-character year, month, day pattern by the
        /// custom attribute rather than parsed into a date type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "ConfActivDate")]
        public string ConfigurationActivationDate { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessInd")]
        public short? ContactlessIndicator { get; set; }

        /// <summary>
        /// Optional in every direction; when present it is limited to 20 ASCII letters or digits,
        /// and the empty string passes.
        /// </summary>
        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ContractPNo")]
        public string ContractPartnerNumber { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlItem(Name = "DataLastChDate")]
        public string DataLastChangeDate { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataStatus")]
        public short? DataStatus { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmMaxRetry")]
        public short? DataSubmissionMaxRetry { get; set; }

        /// <summary>
        /// Unlike the neighbouring submission fields, this one uses the plain not-Delete condition,
        /// so it is required for COI input regardless of ServiceType.
        /// </summary>
        [Range(0, 4)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DSub")]
        public short? DataSubmissionMode { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmRetryDel")]
        public int? DataSubmissionRetryDelay { get; set; }

        /// <summary>
        /// Accepts either the empty string or six digits as hours, minutes and seconds with hours
        /// 00 to 23; for example "235959" passes, while "240000" and "2359" fail.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTime")]
        public string DataSubmissionTime { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataSubmTrigg")]
        public short? DataSubmissionTrigger { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransMaxRetry")]
        public int? DataTransmissionMaxRetry { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransRetryDel")]
        public int? DataTransmissionRetryDelay { get; set; }

        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTime")]
        public string DataTransmissionTime { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataTransTrigg")]
        public int? DataTransmissionTrigger { get; set; }

        [Range(0, 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DCCProvider")]
        public short? DccServiceProvider { get; set; }

        /// <summary>
        /// Serialised as a "ListAID" element with one "AID" child per byte array in the list.
        /// </summary>
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MaxStor")]
        public int? MaxStoragePercentage { get; set; }

        /// <summary>
        /// Either empty, or one to eight uppercase letters or digits followed by seven digits, so a
        /// non-empty value is 8 to 15 characters; for example "12345678" passes and "1234567"
        /// fails. The COI rule here uses Direction.Any, not In.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// The double bound 9.99999999999E+11 equals 999,999,999,999, so up to twelve digits pass.
        /// </summary>
        [Range(0d, 9.99999999999E+11)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhonePrfx")]
        public long? PhoneNumberPrefix { get; set; }

        /// <summary>
        /// The bound 9.9999999999E+10 equals 99,999,999,999, allowing up to eleven digits; the COI
        /// rule uses TagMandatory while the SICONFIG rule uses Mandatory.
        /// </summary>
        [Range(0d, 9.9999999999E+10)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Up to 283 bytes; null passes the length check and is caught only by the SICONFIG
        /// condition.
        /// </summary>
        [MaxLength(283)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSPubKey")]
        public byte[] PmsPublicKey { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevRetryDel")]
        public int? ReversalMessageRetryDelay { get; set; }

        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.TagMandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCConfTime")]
        public string SCConfigTime { get; set; }

        /// <summary>
        /// Same eleven-digit bound as PmsId, but here both condition rules use Direction.Any.
        /// </summary>
        [Range(0d, 9.9999999999E+10)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCIntConf")]
        public short? SCIntervalConfig { get; set; }

        /// <summary>
        /// This optional value also drives WhenNotDeleteCoiAndNotVirtualTerminal, so leaving it
        /// null switches off every requirement bound to that condition.
        /// </summary>
        [Range(0, 5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCType")]
        public short? ServiceType { get; set; }

        [MaxLength(283)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCPubKey")]
        public byte[] SCPublicKey { get; set; }

        /// <summary>
        /// Handled like ComponentSecret, with the same 16-byte plaintext limit, but selected by its
        /// own XPath and re-encrypted with the static PAN-receipt key type.
        /// </summary>
        [Ep2EncryptedDataElementLength(PlaintextMaxLength = 16)]
        [Ep2EncryptedDataElement(XPath = "//ep2:tcd/ep2:StatKeyPANRct",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.StaticKeyPanReceiptEncryptionKey)]
        [Ep2XmlItem(Name = "StatKeyPANRct")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<byte[]> StaticKeyPanReceipt { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SubmInt")]
        public int? SubmissionInterval { get; set; }

        /// <summary>
        /// Digits only, up to 64 characters, with no separators or leading plus sign.
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SuppPhone")]
        public string SupportPhoneNumber { get; set; }

        /// <summary>
        /// MinLength and MaxLength together demand exactly three bytes once a value is present.
        /// </summary>
        [MinLength(3)]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCap")]
        public byte[] Capabilities { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCntryC")]
        public short? CountryCode { get; set; }

        /// <summary>
        ///     Length is 8, no lower case letters
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// At most two ASCII letters of either case; the empty string also passes both checks.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z]*$")]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmLng")]
        public string LocalLanguage { get; set; }

        /// <summary>
        /// Same character set as AdminRemark, capped at 128 characters.
        /// </summary>
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmProd")]
        public string Product { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmRMCap")]
        public byte[] RiskManagementCapability { get; set; }

        /// <summary>
        /// Required only for non-Delete COI input, within the same eleven-digit bound as PmsId.
        /// </summary>
        [Range(0d, 9.9999999999E+10)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUID")]
        public long? SupplierId { get; set; }

        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TSUName")]
        public string SupplierName { get; set; }

        [MaxLength(6)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmTrxFctCap")]
        public byte[] TrxFunctionsCapabilities { get; set; }

        /// <summary>
        /// Required only under the COI rule that also depends on ServiceType; it has no SICONFIG
        /// rule.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2XmlItem(Name = "TrmType")]
        public short? Type { get; set; }

        /// <summary>
        /// The timeout fields that follow all use the SICONFIG condition alone, mostly with a 0 to
        /// 9999 range; TimeoutReminder is limited to 0 to 99.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODataSubSrv")]
        public short? TimeoutAcquirerDataSubmission { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOInitSrv")]
        public short? TimeoutAcquirerInit { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOAuthSrv")]
        public short? TimeoutAuthorisation { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardIn")]
        public short? TimeoutCardInsertion { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOCardRem")]
        public short? TimeoutCardRemove { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOConfTrx")]
        public short? TimeoutConfirmationTrxAmount { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TODatEntry")]
        public short? TimeoutDataEntry { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOFB")]
        public short? TimeoutFallback { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOICC")]
        public short? TimeoutIccCommand { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPMS")]
        public short? TimeoutPms { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOPosTrxRq")]
        public short? TimeoutPosTransactionRequest { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TORmdr")]
        public short? TimeoutReminder { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOSCReq")]
        public short? TimeoutSCConfig { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TOTrxTrans")]
        public short? TimeoutTransmissionTrxAmount { get; set; }

        /// <summary>
        /// Range caps the value at 99,999,999, eight digits, although the type is long.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTransLim")]
        public long? TransactionLimitTransmission { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoiAndNotVirtualTerminal), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSubmLim")]
        public long? TransactionLimitSubmission { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TransInt")]
        public int? TransmissionInterval { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "UsrRetryCnt")]
        public short? UserEntryRetryCount { get; set; }

        /// <summary>
        /// Required under both conditions and capped at eight digits, like the transaction limits.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(typeof (WhenNotDeleteCoi), Ep2ConditionCode.Mandatory, Direction.In)]
        [Ep2ConditionCode(typeof (WhenTerminalTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "VersSW")]
        public long? VersionNumberSoftware { get; set; }
    }
}
