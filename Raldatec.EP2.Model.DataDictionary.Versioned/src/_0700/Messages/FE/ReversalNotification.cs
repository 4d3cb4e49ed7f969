/*
 * Models a reversal notification container, written as the element revntf. Through
 * IsCancelReservation, ReversalMessageReasonCode drives two complementary IWhen classes. When the
 * code is 2, TransactionReferenceNumber is mandatory; otherwise OriginalDataElements is. The other
 * attributes fix the formats of date, time, terminal ID, AID and authorisation response code, and
 * make the sequence counter, reason code, date, time, terminal and acquirer identifiers mandatory.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    [Ep2XmlItem(Name = "revntf")]
    public class ReversalNotification : Ep2Container
    {
        /// <summary>
        /// True for a ReversalNotification whose reason code is anything but 2, and false for any
        /// other container type.
        /// </summary>
        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ReversalNotification
                       && !IsCancelReservation((ReversalNotification) instance);
            }
        }

        /// <summary>
        /// The exact complement of WhenNotCancelReservation for ReversalNotification instances, so
        /// exactly one of the two conditional members is mandatory at a time.
        /// </summary>
        public class WhenCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ReversalNotification
                       && IsCancelReservation((ReversalNotification) instance);
            }
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "OrignDE")]
        public OriginalDataElements OriginalDataElements { get; set; }

        [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        public long? TransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RevReason")]
        [Range(0, 2)]
        public short ReversalMessageReasonCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "AuthRespC")]
        [MaxLength(2)]
        public string AuthorisationResponseCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The single place where the reason-code test is made, so the two IWhen classes always
        /// stay exact opposites.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            return notification.ReversalMessageReasonCode == 2;
        }
    }
}
