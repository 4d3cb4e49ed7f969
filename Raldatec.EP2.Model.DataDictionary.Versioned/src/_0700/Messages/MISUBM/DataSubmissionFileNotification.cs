/*
 * "dsfntf" container holding an optional message number attribute, then acquirer ID, optional
 * PMSID and terminal ID, a mandatory DSFDetail container and a mandatory sequence counter. Numeric
 * fields carry Range bounds and the terminal ID carries a pattern.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM
{
    using Container;

    [Ep2XmlItem(Name = "dsfntf")]
    public class DataSubmissionFileNotification : Ep2Container
    {
        #region DataElement

        /// <summary>
        /// An unset short is 0, which the 0 to 9999 range accepts.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// The eleven-digit bound needs the double Range overload and a long property.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Nullable, so an unset PMSID stays null instead of reading as 0. Range treats null as
        /// valid, so leaving it out passes the range check.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }

        #endregion // DataElement

        #region DataElement

        /// <summary>
        /// Requires exactly four uppercase letters or digits followed by four digits, for example
        /// "AB121234". Unlike the acknowledgement's pattern, it has no empty alternative.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        #endregion // DataElement

        #region Data Container

        /// <summary>
        /// Mandatory, but null until it is assigned; ValidateEp2Container is applied to this nested
        /// container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public DSFDetail DSFDetail { get; set; }

        #endregion
        #region DataElement

        /// <summary>
        /// Range caps the counter at eight digits. Because it is nullable, an unset counter is
        /// null, which Range accepts, so the range check alone does not require a value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DSFSeqCnt")]
        [Range(0, 99999999)]
        public int? DSFSequenceCounter { get; set; }

        #endregion // DataElement

    }
}
