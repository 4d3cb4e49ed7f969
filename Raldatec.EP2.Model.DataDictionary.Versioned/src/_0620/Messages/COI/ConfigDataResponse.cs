/*
 * Describes the cfgdatarsp container that answers a configuration data request. AcqID and SCID are
 * mandatory and msgnum is optional. Every data block is optional: acquirer init server data, admin
 * data, the AID list and terminal config data. So the condition codes allow any combination of
 * them, including none.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Serialized as a ListAID element with one AID child per byte array. Unlike the container
        /// properties it carries no ValidateEp2Container, and its entries have no length rule here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
