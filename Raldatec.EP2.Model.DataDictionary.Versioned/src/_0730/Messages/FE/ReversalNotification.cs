/*
 * Defines the revntf container for a reversal notification. Acquirer, terminal, date, time and
 * sequence counter carry plain Mandatory codes, while the reversal reason code decides between two
 * conditional fields. A private helper tests for reason code 2. Two nested IWhen checks built on
 * it tie OrignDE to every other code and TrxRefNum to code 2 alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using OriginalDataElements = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.OriginalDataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Up to two letters or digits. An empty string also passes the pattern.
        /// </summary>
        [MaxLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Tied to WhenNotCancelReservation, so this Mandatory code applies for reason codes 0, 1
        /// and 3 but not for 2.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Limited to 0–3. This value alone decides whether OrignDE or TrxRefNum has its condition
        /// apply.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RevReason")]
        public Int16 ReversalMessageReasonCode { get; set; }

        /// <summary>
        /// Has no empty alternative: exactly four of A–Z/0–9 followed by four digits.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Checked as text against the yyyyMMdd pattern, so it stays a string of year, month and
        /// day digits rather than a DateTimeOffset.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Nullable so an absent number stays null. WhenCancelReservation ties its Mandatory code
        /// to reason code 2.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public Int32 TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Accepts an empty string or HHmmss, with hour 00–23 and minute and second 00–59. For
        /// example, 235959 passes, while 240000 and 236000 fail.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Both checks below share this helper, so they stay exact complements for any
        /// ReversalNotification: reason 2 makes one true and the other false.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            return notification.ReversalMessageReasonCode == 2;
        }

        public class WhenNotCancelReservation :
            Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ReversalNotification && !IsCancelReservation((ReversalNotification)instance);
            }
        }

        public class WhenCancelReservation :
            Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ReversalNotification && IsCancelReservation((ReversalNotification)instance);
            }
        }
    }
}
