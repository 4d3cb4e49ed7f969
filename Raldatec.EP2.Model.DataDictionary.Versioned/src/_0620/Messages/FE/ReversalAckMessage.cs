using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE {
 
  /// <summary>
  /// EP2 Version 0620, Message Type ReversalAckMessage (REVERSALACKN)
  ///  <para>EP2 specifies 'FE' as the message type for ReversalAckMessage.</para>
  ///  <para>Use the FE prefix to call messages implementing this class.</para>
  /// </summary>
  [Ep2ResponseMessage]
  public class ReversalAckMessage : Message {
    #region implementation of Message
    /// <summary>
    ///  Element 'revack'
    /// <para>Expected Occurrence #210 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public ReversalAck ReversalAck { get; set; }
    #endregion implementation of Message
  }



  /// <summary>
  /// Container 'ReversalAck' (revack)
  /// </summary>
  [Ep2XmlItem(Name = "revack")]
  public class ReversalAck : Ep2Container {

    /// <summary>
    ///  Element 'msgnum'
    /// <para>Expected Occurrence #212 '[1:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short MessageNumber { get; set; }

    /// <summary>
    ///  Element 'AcqID'
    /// <para>Expected Occurrence #213 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "AcqID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public long AcquirerId { get; set; }

    /// <summary>
    ///  Element 'AmtAuth'
    /// <para>Expected Occurrence #214 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999999999999999)]
    [Ep2XmlItem(Name = "AmtAuth")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public long? AmountAuthorised { get; set; }

    /// <summary>
    ///  Element 'AuthReslt'
    /// <para>Expected Occurrence #216 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 999)]
    [Ep2XmlItem(Name = "AuthReslt")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public short AuthorisationResult { get; set; }

    /// <summary>
    ///  Element 'TrxCurrC'
    /// <para>Expected Occurrence #224 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 999)]
    [Ep2XmlItem(Name = "TrxCurrC")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short? TransactionCurrencyCode { get; set; }

    /// <summary>
    ///  Element 'TrmID'
    /// <para>Expected Occurrence #225 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2XmlItem(Name = "TrmID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string TerminalId { get; set; }
  }

  /// <summary>
  /// the client/application is to send an Reversal Acknowledge (REVERSALACKN) message, 
  /// containing the same Transaction Reference Number as in the Reversal Notification message.  
  /// </summary>
  [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)] // EP2 v6.8 03.2015, Chapter 2 : Security Data Elements, 'MAC/SIG'
  public class ReversalNotificationMessage : Message {
    #region implementation of Message
    /// <summary>
    ///  Element 'revntf'
    /// <para>Expected Occurrence #227 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public ReversalNotification ReversalNotification { get; set; }
    #endregion implementation of Message
  }



  /// <summary>
  /// Container 'ReversalNotification' (revntf)
  /// </summary>
  [Ep2XmlItem(Name = "revntf")]
  public class ReversalNotification : Ep2Container {

    /// <summary>
    ///  Element 'msgnum'
    /// <para>Expected Occurrence #229 '[1:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short MessageNumber { get; set; }

    /// <summary>
    ///  Element 'AcqID'
    /// <para>Expected Occurrence #230 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "AcqID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public long AcquirerId { get; set; }

    /// <summary>
    /// only to be present when Reversal Message Reason Code is set to reservation made in error and message in already processed. 
    /// </summary>
    [MaxLength(16)]
    [Ep2XmlItem(Name = "AID")]
    [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
    public byte[] Aid { get; set; }

    /// <summary>
    ///  Element 'AuthRespC'
    /// <para>Expected Occurrence #236 '[0:1]' 'Optional'</para>
    /// </summary>
    [MaxLength(2)]
    [RegularExpression(@"^[A-Za-z0-9]*$")]
    [Ep2XmlItem(Name = "AuthRespC")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public string AuthorisationResponseCode { get; set; }

    /// <summary>
    ///  Element 'OrignDE'
    /// <para>Expected Occurrence #237 '[0:1]' 'Mandatory'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2XmlItem(Name = "OrignDE")]
    [Ep2ConditionCode(typeof(WhenNotCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
    public OriginalDataElements OriginalDataElements { get; set; }

    /// <summary>
    ///  Element 'RevReason'
    /// <para>Expected Occurrence #240 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 2)]
    [Ep2XmlItem(Name = "RevReason")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public short ReversalMessageReasonCode { get; set; }

    /// <summary>
    ///  Element 'TrmID'
    /// <para>Expected Occurrence #246 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2XmlItem(Name = "TrmID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string TerminalId { get; set; }

    /// <summary>
    ///  Element 'TrxDate'
    /// <para>Expected Occurrence #248 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2XmlItem(Name = "TrxDate")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string TransactionDate { get; set; }

    /// <summary>
    /// only to be present when Reversal Message Reason Code is set to response not received (timeout) or reservation made in error and message is not already processed. 
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "TrxRefNum")]
    [Ep2ConditionCode(typeof(WhenCancelReservation), Ep2ConditionCode.Mandatory, Direction.Any)]
    public long? TransactionReferenceNumber { get; set; }

    /// <summary>
    ///  Element 'TrxSeqCnt'
    /// <para>Expected Occurrence #249 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999)]
    [Ep2XmlItem(Name = "TrxSeqCnt")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public int TransactionSequenceCounter { get; set; }

    /// <summary>
    ///  Element 'TrxTime'
    /// <para>Expected Occurrence #250 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
    [Ep2XmlItem(Name = "TrxTime")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string TransactionTime { get; set; }

    /// <summary>
    /// A RevReason of 2 is the only value that counts as cancel-reservation; Range limits RevReason
    /// to 0, 1 or 2, so 0 and 1 both fall on the other side. Both nested conditions route through
    /// this single test, which keeps them exact complements: for any ReversalNotification, one of
    /// them applies and the other does not. If the test is changed here, AID, OrignDE and TrxRefNum
    /// all move together. Because ReversalMessageReasonCode is a non-nullable short, a notification
    /// that never set it reads as 0 and so counts as not cancel-reservation.
    /// </summary>
    private static bool IsCancelReservation(ReversalNotification notification) {
      return notification.ReversalMessageReasonCode == 2;
    }

    /// <summary>
    /// context instance to be used when the FE REVERSALNTF has no RevReason of 2
    /// </summary>
    public class WhenNotCancelReservation : Ep2ConditionCodeAttribute.IWhen {

      /// <summary>
      /// Indicates if this 'when' expression applies to an instance of <see cref="Ep2Container"/>.
      /// </summary>
      /// <param name="instance">the instance param.</param>
      /// <returns>Returns true if this context should apply the check to this container.</returns>
      public bool DoesApply(Ep2Container instance) {
        // For containers other than ReversalNotification this returns false, so AID and OrignDE
        // are not made mandatory by this condition. That keeps the condition from firing if it is
        // ever attached to a property of another container type.
        if (!(instance is ReversalNotification)) {
          return false;
        }
        // For RevReason 0 or 1, this makes AID and the OrignDE container mandatory, and for 2 it
        // leaves them unenforced. This is the inverse of WhenCancelReservation, so at any reason
        // code exactly one of the two groups (AID plus OrignDE, or TrxRefNum) is required.
        return !IsCancelReservation((ReversalNotification) instance);
      }
    }

    /// <summary>
    /// context instance to be used when the FE REVERSALNTF has a RevReason of 2
    /// </summary>
    public class WhenCancelReservation : Ep2ConditionCodeAttribute.IWhen {

      /// <summary>
      /// Indicates if this 'when' expression applies to an instance of <see cref="Ep2Container"/>.
      /// </summary>
      /// <param name="instance">the instance param.</param>
      /// <returns>Returns true if this context should apply the check to this container.</returns>
      public bool DoesApply(Ep2Container instance) {
        // Containers other than ReversalNotification never have TrxRefNum made mandatory through
        // this condition. The false return means only that the condition does not apply.
        if (!(instance is ReversalNotification)) {
          return false;
        }
        // Only RevReason 2 makes TrxRefNum mandatory; for 0 and 1 the nullable
        // TransactionReferenceNumber may stay null without failing the mandatory check. The
        // property is long? rather than long so that "absent" can be told apart from a reference
        // number of 0.
        return IsCancelReservation((ReversalNotification) instance);
      }
    }
  }


}
