using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC
{
    /// <summary>
    /// Reconciliation advice file response
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        #region Ep2Containers

        /// <summary>
        /// Reconciliation advice file header
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        /// <summary>
        /// Reconciliation advice file detail
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }

        #endregion

        #region Simple types

        /// <summary>
        /// Message number
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        #endregion
    }
}
