using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MIREC
{
    /// <summary>
    /// DE666: Request Reconciliation Advice File (RAF): Response.
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        /// <summary>
        /// DE74: Number that identifies the Request Reconciliation Advice File Notification message sent by the Acquirer to the PMS/IFM.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// Reconciliation Advice File Header.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        /// <summary>
        ///  Reconciliation Advice File Detail
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
