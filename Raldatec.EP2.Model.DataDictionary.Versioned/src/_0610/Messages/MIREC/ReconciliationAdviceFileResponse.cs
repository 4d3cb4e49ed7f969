/*
 * Models the rafrsp container returned for a reconciliation advice file: an optional message
 * number plus a header and a detail, both nested containers from the _0610.Container namespace
 * that carry their own validation.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MIREC
{
    [Ep2XmlItem(Name = "rafrsp")]
    public class ReconciliationAdviceFileResponse : Ep2Container
    {
        /// <summary>
        /// Non-nullable short, so an absent value reads as 0 and still satisfies the 0–9999 range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Header and detail are both Mandatory and marked for container validation, so their inner
        /// fields are checked too.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
    }
}
