/*
 * Defines the status form of the config data response. It uses the same "cfgdatarsp" element name
 * as ConfigDataResponse, so the element name alone does not tell the two apart. It carries status
 * containers in place of data containers, and each of them is optional and validated when present.
 * Acquirer and SC identifiers stay mandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse : Ep2Container
    {
        #region Part 18 Table_8_4_37

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }

        /// <summary>
        /// The property name is AdminData, but its type is AdminDataStatus, so mapping and
        /// serialization follow the status type.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AdminDataStatus AdminData { get; set; }

        /// <summary>
        /// Raw AID byte arrays, written as "ListAID" with one "AID" child per entry.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        /// <summary>
        /// The 11-digit upper bound exceeds int, so the value is held as a long.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
        #endregion
    }
}
