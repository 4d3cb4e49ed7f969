/*
 * Models the acknowledgement response for configuration data. ConfigDataAckMessage wraps a single
 * ConfigDataAck container, which is marked for container validation and as mandatory. The
 * container maps to the XML element cfgdataack, with an optional msgnum attribute and mandatory
 * AcqID and SCID elements. The classes hold no logic; every constraint is carried by
 * DataAnnotations and Ep2 attributes on the properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
    #pragma warning disable 1591

    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
    	[ValidateEp2Container]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    [Ep2XmlItem(Name="cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
    	/// <summary>
    	/// A non-nullable short holds 0 when msgnum is absent, and 0 lies inside the 0–9999 range.
    	/// </summary>
    	[Range(0, 9999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }
        
    	/// <summary>
    	/// 99999999999 does not fit an int, so RangeAttribute's double overload is chosen here and
    	/// for SCID.
    	/// </summary>
    	[Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="AcqID")]
        public long AcquirerId { get; set; }

    	[Range(0, 99999999999)]
    	[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    	[Ep2XmlItem(Name="SCID")]
        public long SCId { get; set; }
    }

    #pragma warning restore 1591
}
