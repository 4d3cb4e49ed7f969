/*
 * "rafrsp" container holding an optional message number as an XML attribute, then a mandatory
 * header container and a mandatory detail container, both marked with ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        #region DataElement

        /// <summary>
        /// Uses the same attribute name and range as the request. An unset short reads as 0 and
        /// stays inside the range.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        #endregion // DataElement

        #region Data Container

        /// <summary>
        /// Carries no Ep2XmlItem name of its own, unlike the data elements; its type comes from the
        /// _0700 Container namespace.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        #endregion
        #region Data Container

        /// <summary>
        /// Also mandatory, so a complete response needs both the header and the detail set.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }

        #endregion

    }
}
