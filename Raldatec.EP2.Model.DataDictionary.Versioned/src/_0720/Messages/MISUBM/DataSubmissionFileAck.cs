using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MISUBM
{
    /// <summary>
    /// 1       msg <dsfack  -- NEW ELEMENT -->
    /// 2       AcqID                           M               // 0100      EP2 Acquirer ID as assigned by the PBS
    /// 3       msgnum                          M               // 0104      message number within same EP2 session
    /// 4       +             PMSID             C      BasicCIT
    /// 5       +             TrmID             C
    /// 6       +>     </dsfack>  -- NEW ELEMENT --
    /// </summary>
    [Ep2XmlItem(Name = "dsfack")]
    public class DataSubmissionFileAck : Ep2Container
    {
        /// <summary>
        /// AcqID
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// msgnum
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// PMSID
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        public long PmsId { get; set; }

        /// <summary>
        /// TrmID
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }


    }
}
