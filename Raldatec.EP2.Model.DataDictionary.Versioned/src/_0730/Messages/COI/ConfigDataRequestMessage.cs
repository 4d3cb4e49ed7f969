/*
 * Declares the config data request that opens a session with a MAC security extension.
 * ConfigDataRequestMessage wraps one cfgdatareq container. The letters in ConfDataObj select which
 * further fields become mandatory. Three nested IWhen checks upper-case it and compare it with the
 * AD, TCD and TCACD members of ConfigDataObject, tying MctID, TrmID and CtlessKnlID to it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatareq")]
    public class ConfigDataRequest : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CommType")]
        public Int16? CommunicationType { get; set; }

        /// <summary>
        /// Holds up to eight letters of either case. The checks below upper-case it, so "tcd" and
        /// "TCD" pick the same branch.
        /// </summary>
        [StringLength(8)]
        [RegularExpression(@"^[A-Za-z]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "ConfDataObj")]
        public string ConfigDataObject { get; set; }

        /// <summary>
        /// At most three bytes. Its Mandatory code depends on WhenTcacd, so it is tied to
        /// ConfDataObj matching TCACD.
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenTcacd), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Nullable even though Mandatory, so an unset value stays null instead of reading as 0.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataReqType")]
        public Int16? DataRequestType { get; set; }

        /// <summary>
        /// Either empty or 8 to 15 characters: one to eight of A–Z or 0–9 followed by exactly seven
        /// digits. For example, "AB1234567" is two characters plus seven digits.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(typeof(WhenAdminDataRequest), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }

        /// <summary>
        /// Either empty, or four of A–Z/0–9 followed by four digits. "AB120034" passes, while
        /// "ab120034" fails because lowercase is not allowed.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(typeof(WhenTrmCnfData), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Ties MctID's Mandatory code to ConfDataObj matching AD after upper-casing.
        /// </summary>
        public class WhenAdminDataRequest :
            Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null ConfigDataObject reads as empty, so the conditions return false and its
                // own Mandatory condition reports it.
                return instance is ConfigDataRequest && (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.AD.ToString());
            }
        }

        public class WhenTrmCnfData :
            Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Ties TrmID's Mandatory code to ConfDataObj matching TCD. The type test keeps the
            /// cast from running on other containers.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataRequest && (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCD.ToString());
            }
        }

        public class WhenTcacd :
            Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Ties CtlessKnlID's Mandatory code to ConfDataObj matching TCACD. Equals is exact, so
            /// "TCA" or "TCACDX" match nothing.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataRequest && (((ConfigDataRequest)instance).ConfigDataObject ?? string.Empty).ToUpper().Equals(Unversioned.DataElements.ConfigDataObject.TCACD.ToString());
            }
        }
    }
}
