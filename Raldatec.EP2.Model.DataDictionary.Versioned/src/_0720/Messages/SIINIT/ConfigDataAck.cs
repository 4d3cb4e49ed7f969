/*
 * Defines the cfgdataack container, with a mandatory acquirer ID and terminal ID plus an optional
 * message number attribute.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    /// <summary>
    /// TerminalId's pattern requires eight characters: ABC1234 (seven) fails and ABCD1234 passes.
    /// AcquirerId, being a long, is never null, so its Mandatory tag is met by the default 0.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck
        : Ep2Container
    {
        #region Properties

        /// <summary>
        ///     Acquirer ID.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The value is checked against 0–9999. A short can reach 32767, so values from 10000
        /// upward fail validation.
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        /// <summary>
        ///     Terminal ID.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        #endregion
    }
}
