/*
 * Defines the acknowledgement container serialised under the XML name cfgdataack. It carries an
 * optional message number, written as an XML attribute, and two mandatory identifiers, each
 * limited by a DataAnnotations range.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
    {
        /// <summary>
        /// MessageNumber is a non-nullable short, so an unset value is 0, which still lies inside
        /// the 0 to 9999 range.
        /// </summary>
        [Range((int) 0, (int) 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The inclusive range allows up to eleven decimal digits, so 99999999999 passes and
        /// 100000000000 fails; SCId below uses the same bound.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
    }
}
