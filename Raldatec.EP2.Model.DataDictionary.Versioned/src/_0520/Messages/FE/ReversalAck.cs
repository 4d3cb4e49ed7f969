/*
 * Models the acknowledgement returned for a reversal. ReversalAckMessage wraps one mandatory,
 * validated ReversalAck container, serialized as revack. The container echoes the acquirer,
 * terminal and authorisation result, and carries an optional msgnum attribute. No conditional
 * rules apply; every field is simply mandatory or optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE
{
    #pragma warning disable 1591

    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {        
        [ValidateEp2Container]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ReversalAck ReversalAck { get; set; }
    }

    [Ep2XmlItem(Name="revack")]
    public class ReversalAck : Ep2Container
    {
    	[Range(0, 9999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }
        
    	[Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AcqID")]
        public long AcquirerId { get; set; }

    	[Range(0, 999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AuthReslt")]
    	public short AuthorisationResult { get; set; }

    	/// <summary>
    	/// The pattern requires four uppercase alphanumerics followed by four digits, the same rule
    	/// AuthorisationResponse uses.
    	/// </summary>
    	[RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="TrmID")]
        public string TerminalId { get; set; }        
    }

    #pragma warning restore 1591
}
