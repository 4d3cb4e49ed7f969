using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using System.Xml.Serialization;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MIREC
{
    /// <summary>
    /// The Ep2ContainerResponse for the Reconciliation Advice File.
    /// </summary>
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        /// <summary>
        /// The message number in reconciliation advice file response.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// The The Reconciliation Advice File Header.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }
        /// <summary>
        /// The The Reconciliation Advice File Detail.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
