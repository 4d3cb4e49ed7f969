/*
 * Models an authorisation response as a message wrapping one AuthorisationResponse container,
 * serialized as the authrsp element. Most fields are fixed as mandatory or optional.
 * AuthorisationCode is the exception: its condition depends on another field through WhenApproved,
 * which reads AuthorisationResult. Optional numeric fields are nullable so that a missing value
 * stays distinct from zero. MessageNumber is the exception, since its default of 0 is also valid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE
{
    #pragma warning disable 1591

    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
    	[ValidateEp2Container]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }

    [Ep2XmlItem(Name="authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
    	[Range(0, 9999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="msgnum", NodeType = XmlNodeType.Attribute, NamespaceString="", NamespacePrefix="")]
        public short MessageNumber { get; set; }
        
    	[Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Nullable, so an absent AmtAuth is null rather than 0; the upper bound allows sixteen
        /// digits.
        /// </summary>
        [Range(0, 9999999999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 9999999999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <summary>
        /// The pattern allows alphanumerics followed only by trailing spaces: "AB12  " matches, "A
        /// B" does not. StringLength(6) caps the total. The WhenApproved condition makes the code
        /// mandatory only when AuthorisationResult is 99 or below.
        /// </summary>
        [StringLength(6)]
    	[RegularExpression("^[A-Za-z0-9]*[ ]*$")]
    	[Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
    	[Ep2XmlItem(Name="AuthC")]
        public string AuthorisationCode { get; set; }

        [StringLength(2)]
    	[RegularExpression("^[A-Za-z0-9]*$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Values 0–99 count as approved for WhenApproved; 100–999 do not.
        /// </summary>
        [Range(0, 999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AuthReslt")]
        public short AuthorisationResult { get; set; }

    	/// <summary>
    	/// MaxLength on a byte array limits the element count, here 16 bytes.
    	/// </summary>
    	[MaxLength(16)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        [MaxLength(256)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="IssScrpt")]
        public byte[] IssuerScript { get; set; }
        
        [Range(0, 9)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="PINRetryCnt")]
        public short? PinRetryCounter { get; set; }
        
    	/// <summary>
    	/// Exactly eight characters: four uppercase letters or digits, then four digits; "AB123456"
    	/// matches, "ab123456" does not.
    	/// </summary>
    	[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrmID")]
        public string TerminalId { get; set; }

        [Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 9999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// Returns false for any other container type, so the condition never applies outside
        /// AuthorisationResponse. A result of 0 gives true; 100 gives false.
        /// </summary>
        public bool DoesApply(Ep2Container instance)
        {
            if (!(instance is AuthorisationResponse))
                return false;
            return ((AuthorisationResponse) instance).AuthorisationResult <= 99;
        }
    }

    #pragma warning restore 1591
}
