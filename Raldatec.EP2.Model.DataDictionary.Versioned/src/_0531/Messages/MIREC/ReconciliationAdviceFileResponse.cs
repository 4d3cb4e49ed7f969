/*
 * Defines the rafrsp container returned for a reconciliation advice file request. It holds an
 * optional msgnum attribute and two mandatory nested containers, a header and a detail, whose
 * types come from the _0531 Container namespace.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        #region Properties

        /// <summary>
        /// Serialized as an XML attribute without a namespace; left unset it stays 0, which is
        /// inside the 0 to 9999 range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
        #endregion
    }
}
