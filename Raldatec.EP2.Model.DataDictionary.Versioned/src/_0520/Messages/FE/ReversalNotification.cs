/*
 * Models a reversal notification request, sent as the first message of a session with
 * SecurityExtensionMac encoding. ReversalNotificationMessage wraps one validated
 * ReversalNotification, serialized as revntf. Two fields, AID and OrignDE, become mandatory only
 * when WhenNotCancelReservation applies. That condition reads ReversalMessageReasonCode through
 * the private IsCancelReservation helper, so the reason code drives which other elements are
 * required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using _Container = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE
{
    #pragma warning disable 1591

    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ReversalNotificationMessage : Message
    {
    	[ValidateEp2Container]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }

    [Ep2XmlItem(Name="revntf")]
    public class ReversalNotification : Ep2Container
    {
    	[Range(0, 9999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }
        
    	[Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AcqID")]
        public long AcquirerId { get; set; }

		/// <summary>
		/// Mandatory for reason codes 0 and 1; with reason 2 this field falls outside the mandatory
		/// condition.
		/// </summary>
		[MaxLength(16)]
    	[Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
    	[Ep2XmlItem(Name="AID")]
        public byte[] Aid { get; set; }

    	[MaxLength(2)]
    	[RegularExpression("^[A-Za-z0-9]*$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AuthRespC")]
    	public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nested container from the version-specific container namespace, validated recursively
        /// and required under the same condition as AID.
        /// </summary>
        [ValidateEp2Container]
    	[Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
    	[Ep2XmlItem(Name="OrignDE")]
        public _Container.OriginalDataElements OriginalDataElements { get; set; }

        /// <summary>
        /// Values 0–2. Only 2 is treated as a cancel reservation by IsCancelReservation.
        /// </summary>
        [Range(0, 2)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="RevReason")]
        public short ReversalMessageReasonCode { get; set; }

    	[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Kept as a string and checked against the eight-digit yyyyMMdd pattern.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxDate")]
        public string TransactionDate { get; set; }


        [Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Matches 24-hour HHmmss: "235959" passes and "240000" fails. The optional group also lets
        /// an empty string match.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Kept private and static; the nested WhenNotCancelReservation class can still call it.
        /// </summary>
        private static bool IsCancelReservation(ReversalNotification notification)
        {
            return notification.ReversalMessageReasonCode == 2;
        }

        public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for any container that is not a ReversalNotification. Otherwise reason
            /// 2 gives false, and 0 or 1 gives true.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ReversalNotification))
                    return false;
                return !IsCancelReservation((ReversalNotification) instance);
            }
        }
    }
    
    #pragma warning restore 1591
}
