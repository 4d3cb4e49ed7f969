/*
 * Defines the revntf container, with bounds and presence rules declared through attributes. The
 * reason code drives the only conditional rules: a private predicate tests it for the value 2. Two
 * nested conditions use that test in opposite senses, so for any ReversalNotification exactly one
 * of OriginalDataElements and TransactionReferenceNumber is mandatory.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// AID is optional and at most 16 bytes.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Accepts 0 through 3; only 2 changes which other element is mandatory, while 0, 1 and 3
        /// all require OrignDE.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevReason")]
        public short ReversalMessageReasonCode { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Kept as a string and declared with the yyyyMMdd format: a four-digit year, then
        /// two-digit month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Up to eight digits, 0 through 99999999, which fits in an int.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Six digits, HHmmss, from 000000 to 235959, or empty; for example, 235959 matches, 240000
        /// fails because the hour group stops at 23, and 126000 fails on the minute.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// True only for reason code 2; both nested conditions call it, so their outcomes stay
        /// complementary.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification) 
            => notification.ReversalMessageReasonCode == 2;

        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A non-ReversalNotification instance yields false here and in the sibling condition,
            /// so neither property becomes mandatory for it.
            /// </summary>
            public bool DoesApply(Ep2Container instance) 
                => instance is ReversalNotification && !IsCancelReservation((ReversalNotification) instance);
        }

        public class WhenCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance) 
                => instance is ReversalNotification && IsCancelReservation((ReversalNotification) instance);
        }
    }
}
