/*
 * Defines the "cfgdatarsp" container returned for a configuration data request. Only the acquirer
 * and SC identifiers are mandatory. The acquirer init server data, admin data, AID list and
 * terminal configuration data are each optional and may appear in any combination. Nested
 * containers are validated recursively when present.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Serialized as a "ListAID" element whose "AID" children each hold one byte array.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
