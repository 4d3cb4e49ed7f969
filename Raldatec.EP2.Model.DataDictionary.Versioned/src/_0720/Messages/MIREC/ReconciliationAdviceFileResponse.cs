using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC
{
    /// <summary>
    /// 1       msg <rafrsp  -- NEW ELEMENT -->
    /// 2       msgnum                          C               // 0104      message number within same EP2 session
    /// 3       +             ReconciliationAdviceFileHeader
    /// 4       +             ReconciliationAdviceFileDetail
    /// 5       +>     </rafrsp>  -- NEW ELEMENT --
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        /// <summary>
        /// msgnum
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// ReconciliationAdviceFileHeader
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        /// <summary>
        /// ReconciliationAdviceFileDetail
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }



    }
}
